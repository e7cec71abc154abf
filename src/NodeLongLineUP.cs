/*
 * Hold-note variant whose FixedUpdate, while held, holds alpha at 1, stops the tweens and moves
 * the bar down by the full speed·deltaTime each step, without resizing or judging.
 */
using UnityEngine;

public class NodeLongLineUP : NodeLongLine {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void FixedUpdate () {
		
		if(m_isButtonPress) {
			if(m_twAlp.value < 1.0f) {
				m_twAlp.enabled = false;
				m_twAlp.ResetToBeginning();
				m_twAlp.value = 1.0f;
			}
			
			// Stop Tween
			m_twPos.StopAllCoroutines();
			m_twAlp.StopAllCoroutines();
			
			// 推桿往下縮在畫面內
			transform.localPosition = new Vector3(0.0f, Mathf.Round(transform.localPosition.y - (Time.deltaTime * ConcertController.m_cfPushBarSpeed)), 0.0f);
		}
	}
	
	// 完成位移
	protected override void TwPosFinish() {
		// 完成平移後,如果沒有壓住就開始漸層動畫
		if(!m_isButtonPress) {
			m_twAlp = TweenAlpha.Begin(gameObject, 1.0f, 0.0f);
	        m_twAlp.eventReceiver = this.gameObject;
	        m_twAlp.callWhenFinished = "TwAlpFinish";
		}
    }	
}
