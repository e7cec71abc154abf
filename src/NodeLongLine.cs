/*
 * Bar of a long hold note. Start finds the NodeController by tag and sets the fade from nodeAlpha:
 * 1 turns the tween on as set up, 2 fades from 1 to 0. Another object calls setButtonPress; while
 * the note is held, FixedUpdate holds alpha at 1, stops the tweens and shrinks the bar each step.
 * If the bar's height drops below the push limit, the note is a miss and is destroyed together
 * with the three objects handed in through the setters.
 */
using UnityEngine;

public class NodeLongLine : NodeTabLong {
	
	private GameObject m_nodeTabLongObj;
	private GameObject m_nodeTabLongEffectObj;
	private GameObject m_nodeTabLongEffectSparkObj;
	
	private float m_fPushBarScaleY;
	
	// Use this for initialization
	void Start () {
		
		m_nodeControllerObj = GameObject.FindWithTag("NodeController");
		m_nodeControllerScript = (NodeController) m_nodeControllerObj.GetComponent("NodeController");
		
		if(m_nodeInfo.nodeAlpha == 1) {
			m_twAlp.enabled = true;
		}
		else if(m_nodeInfo.nodeAlpha == 2) {
			m_twAlp.enabled = true;
			m_twAlp.from = 1.0f;
			m_twAlp.to = 0.0f;
		}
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
			UISprite pushBar = (UISprite) GetComponent("UISprite");
			
			// Each step the height drops by speed·deltaTime and the position drops by half of
			// that.
			transform.localPosition = new Vector3(0.0f, Mathf.Round(transform.localPosition.y - (Time.deltaTime * ConcertController.m_cfPushBarSpeed)/2), 0.0f);
			pushBar.SetDimensions(pushBar.width, Mathf.RoundToInt(pushBar.height - (int) (Time.deltaTime * ConcertController.m_cfPushBarSpeed)));
		
			m_fPushBarScaleY = pushBar.height;
			
			// A height between the negative limit and 0 is stored as a positive amount, and the
			// sprite is hidden once that amount is above 0.
			if(m_fPushBarScaleY <= 0 && m_fPushBarScaleY >= ConcertController.m_cfPushBarLimit) {
				// 級距在有效範圍內
				m_fPushBarScaleY = (-1) * m_fPushBarScaleY;
				
				if(m_fPushBarScaleY > 0) {
					pushBar.enabled = false;
				}
			}
			else if(m_fPushBarScaleY < ConcertController.m_cfPushBarLimit) {
				// 超過級距 : Miss
				if(Debug.isDebugBuild) {
					Debug.Log("_________________________________________________________________ : " + m_fPushBarScaleY);
				}
				
				missNodeRenderText();
				enabled = false;
				Destroy(gameObject);
				Destroy(m_nodeTabLongObj);
				Destroy(m_nodeTabLongEffectObj);
				Destroy(m_nodeTabLongEffectSparkObj);
			}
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
	
	// 設定是否壓下按鈕
	public void setButtonPress(bool buttonPress) {
		m_isButtonPress = buttonPress;
	}
	
	// 設定 NodeTabLong Object
	public void setNodeTabLongObj(GameObject obj) {
		m_nodeTabLongObj = obj;
	}
	
	// 設定 NodeTabLong 特效 object
	public void setNodeTabLongEffectObj(GameObject obj) {
		m_nodeTabLongEffectObj = obj;
	}
	
	public void setNodeTabLongEffectSparkObj(GameObject obj) {
		m_nodeTabLongEffectSparkObj = obj;
	}
	
	/// <summary>
	/// Returns the last height read, negated when it fell inside the valid range.
	/// </summary>
	public float getPushBarScaleY() {
		return m_fPushBarScaleY;
	}
}
