/*
 * Handles taps on the four lane buttons. Start looks up the NodeController and loads a touch
 * sound, and OnClick plays that lane's speaker and spawns an effect on the tapped button.
 */
using UnityEngine;
public class NodeTabSpeaker : MonoBehaviour {

	//--------------------------
	// エフェクトプレファブ
	[SerializeField]
	public GameObject m_effectPrefab; 

	// タッチサウンド
	private AudioClip m_nodeTouchSound;  

	// NodeColtrollerスクリプト 
	private NodeController m_nodeController;

	void Start () {

		// 色々初期化		
		GameObject _nodeControllerObj 	= GameObject.FindWithTag( "NodeController" );
		m_nodeController = _nodeControllerObj.GetComponent( "NodeController" ) as NodeController;
		
		// サウンド
		string sound_path = "102";
		// The sound name is "102" followed by the current music ID from its fourth character on;
		// an ID shorter than three characters throws here.
		sound_path += m_nodeController.GetNowPlayMusicID().Substring( 3 );
		m_nodeTouchSound = Resources.Load( "Sound/" + sound_path ) as AudioClip;
		if( m_nodeTouchSound == null ){
			// 念のためサウンドがない場合は102_001_00001を鳴らす
			m_nodeTouchSound = Resources.Load( "Sound/102_001_00001" ) as AudioClip; 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Fixed timestep update
	void FixedUpdate () {
	}

	//--------------------------
	// Click処理
	public void OnClick() {

		// カウントダウン中 か 終了後はスルー
		if( !m_nodeController.isStartCountEnd() ){
			return;
		}

		// タッチされた場所のゲームオブジェクトを探す
		GameObject _touchObj 	= null;
		int _touchNumber = 0;
		// The button's own GameObject name picks the lane index 0 to 3 passed to the controller;
		// any other name leaves the index at 0 and finds no button.
		switch( name ){
			
		case "ButtonLeft1":
			_touchObj 	 	= GameObject.Find( "UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonLeft1" );
				_touchNumber 	= 0;
			break;
		case "ButtonRight1":
			_touchObj 	 	= GameObject.Find( "UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonRight1" );
				_touchNumber 	= 1;
			break;
		case "ButtonLeft2":
			_touchObj 	 	= GameObject.Find( "UI Root (2D)/Panel_Effect/Anchor_NodeBaseRight/Offset/ButtonLeft2" );
				_touchNumber 	= 2;
			break;
		case "ButtonRight2":
			_touchObj 	 	= GameObject.Find( "UI Root (2D)/Panel_Effect/Anchor_NodeBaseRight/Offset/ButtonRight2" );
				_touchNumber 	= 3;
			break;
		}

		// タッチされた時の処理 音・レーンエフェクト
		m_nodeController.pushNodeBaseSpeaker(  _touchNumber, 0 );

		// 生成
		GameObject _effectObj = NGUITools.AddChild( _touchObj, m_effectPrefab );
		_effectObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );

	}
	
} // class
