/*
 * Shared base for swipe notes. Start caches the effect panel's offset and calls nodeStart(2).
 * FixedUpdate turns on the collider as the node nears the bottom line and destroys the node as a
 * miss once its fade ends. A press records the node's alpha as the timing score and stores the
 * touch as an offset position. Subclasses grade the swipe by the sign of x at press, during the
 * drag and at release.
 */
using UnityEngine;

public class NodeDragBase : NodeBase {

	protected float m_saveClicktwAlp;
	protected Vector2 m_saveClickPos;
	protected Vector2 m_lastTouchPos;
	protected Vector2 m_panelEffectOffset;
	
	void Start () {
		GameObject effectOffset = GameObject.Find("/UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset");
		// Offset anchor position with its y lowered by 116 and 118; touch coordinates are shifted
		// by this value.
		m_panelEffectOffset = new Vector2(effectOffset.transform.localPosition.x, effectOffset.transform.localPosition.y - 116.0f - 118.0f);
		
		nodeStart(2);
	}

	void Update () {
		
	}
	
	void FixedUpdate () {
		// The collider turns on once the node is less than half its collider height above the
		// bottom line.
		if(transform.localPosition.y < (m_nodeDownScreenPosY + m_boxColHeight/2) && !m_isNodeStop) {
			m_boxCollider.enabled = true;
			
			// Within a quarter height and still above the line, alpha is fixed at 1 and its tween
			// stops.
			if(transform.localPosition.y < (m_nodeDownScreenPosY + m_boxColHeight/4)) {
				if(transform.localPosition.y > m_nodeDownScreenPosY) {
					m_twAlp.value = 1.0f;
				    m_twAlp.enabled = false;
				}
			}
			
			if(Debug.isDebugBuild) {
				UILabel labelScript = (UILabel) m_nodeControllerScript.m_debugNodeNum[m_nodeInfo.pos_no].GetComponent("UILabel");
				labelScript.text = m_nodeInfo.no.ToString();
			}
		}
		
		// 完全漸層到 0 後, 
		if(m_isTwAlpFinish) {
			missNodeRenderText();
			enabled = false;
			Destroy(gameObject);
		}
	}
	
	// 滑動
	virtual protected void OnDrag(Vector2 delta) {
		// Nodes with node_no below 3 subtract the offset; the others add it and subtract the base
		// screen width, so both sides use their own origin.
		if(m_nodeInfo.node_no < 3) { // 左邊的
			m_lastTouchPos = new Vector2((UICamera.lastTouchPosition.x * m_baseAndNowScreenRatioX) - m_panelEffectOffset.x, (UICamera.lastTouchPosition.y * m_baseAndNowScreenRatioY) - m_panelEffectOffset.y);
		}
		else {
			m_lastTouchPos = new Vector2((UICamera.lastTouchPosition.x * m_baseAndNowScreenRatioX) + m_panelEffectOffset.x - ViewController.m_baseScreenSizeX, (UICamera.lastTouchPosition.y * m_baseAndNowScreenRatioY) - m_panelEffectOffset.y);
		}
	}
	
	protected void pressTrueProc() {
		// 牆壁 受擊後的 Render Sprite 背景
		m_nodeControllerScript.pushNodeBaseSpeaker(m_nodeInfo.pos_no, m_nodeInfo.node_no);
		
		// A press while alpha is under the judge limit counts as a miss.
		if(m_twAlp.value < ConcertController.m_cf_gudgeLimitAlpha) {// 為 MISS
			missNodeRenderText();
			enabled = false;
			Destroy(gameObject);
		}
		else {// 為 NICE 以上
			m_saveClicktwAlp = m_twAlp.value;
			
			if(m_nodeInfo.node_no < 3) { // 左邊的
				m_saveClickPos = new Vector2((UICamera.lastTouchPosition.x * m_baseAndNowScreenRatioX) - m_panelEffectOffset.x, (UICamera.lastTouchPosition.y * m_baseAndNowScreenRatioY) - m_panelEffectOffset.y);
				
				m_effectObj = AddChildeffectPrefab();
		        m_effectObj.transform.localPosition = new Vector3(6.0f, -98.0f, 0);
			}
			else {
				m_saveClickPos = new Vector2((UICamera.lastTouchPosition.x * m_baseAndNowScreenRatioX) + m_panelEffectOffset.x - ViewController.m_baseScreenSizeX, (UICamera.lastTouchPosition.y * m_baseAndNowScreenRatioY) - m_panelEffectOffset.y);
				
				m_effectObj = AddChildeffectPrefab();
		        m_effectObj.transform.localPosition = new Vector3(-6.0f, -98.0f, 0);
				// Turned 180° about y to mirror the effect for right-side nodes.
				m_effectObj.transform.localRotation = Quaternion.Euler(0, 180.0f, 0);
			}
		}
	}
	
	protected override void TwPosFinish() {
		// After the move ends, the node fades to 0 over 1 s, and TwAlpFinish is called when the
		// fade finishes.
		m_twAlp = TweenAlpha.Begin(gameObject, 1.0f, 0.0f);
        m_twAlp.eventReceiver = this.gameObject;
        m_twAlp.callWhenFinished = "TwAlpFinish";
	}
}
