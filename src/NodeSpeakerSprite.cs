/*
 * Makes a short press pulse: the sprite scales from full to half size over 0.1 s, then
 * MakePixelPerfect is called on it.
 */
using UnityEngine;

// 壓按鈕後,Animation控制
public class NodeSpeakerSprite : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {
	
	}
	
	public void setNodeBaseSpeakerProc() {
		// The zero target given to Begin is replaced by the from and to values set next.
		TweenScale twScale = TweenScale.Begin(gameObject, 0.1f, Vector3.zero);
		twScale.from = new Vector3(1.0f, 1.0f, 1.0f);
		twScale.to = new Vector3(0.5f, 0.5f, 1.0f);
		
		twScale.eventReceiver = this.gameObject;
        twScale.callWhenFinished = "twScaleFinish";
	}
	
	private void twScaleFinish() {
		UISprite sprite = GetComponent<UISprite>();
		sprite.MakePixelPerfect();
	}
}
