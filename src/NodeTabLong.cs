/*
 * Drives a hold note, which owns a separate bar object sized to its hold time. Start spawns and
 * sizes the bar, hands it the note info, and sets its position and alpha tweens to match the
 * note's travel. FixedUpdate arms the collider near the bottom and scores a miss if the fade ends
 * while the note is not held. On press the note records its fade value, spawns effects, and
 * registers itself and the effects with the bar, which moves them. On release it judges the hold
 * and destroys the note, the effects and the bar together.
 */
using UnityEngine;

public class NodeTabLong : NodeBase {

	//--------------------------
	[SerializeField]
	public GameObject m_effectSparkPrefab; 
	[SerializeField]
	public GameObject m_effectSparkFeverPrefab; 

	[SerializeField]
	public GameObject m_nodeTabLongLinePrefab; 
	[SerializeField]
	public GameObject m_nodeTabLongLineUpPrefab; 

	// 縦バー
	protected GameObject m_nodeTabLongLineObj;
	/// <summary>
	/// Bar objects; the main bar is created in Start and destroyed along with the note.
	/// </summary>
	protected GameObject m_nodeTabLongLineUpObj;

	// ホールドをスタートした時の差分値
	private float m_saveClicktwAlp;

	// 出したエフェクトのゲットのエフェクト
	private GameObject m_effectSparkObj;

	//--------------------------
	// Use this for initialization
	void Start() {

		// Node初期化 ロングモード
		nodeStart( 1 );
		
		
		// ロングバー生成
		m_nodeTabLongLineObj = NGUITools.AddChild( getNodeStartParentObject() , m_nodeTabLongLinePrefab );
		NodeLongLine _NodeLongLine = m_nodeTabLongLineObj.GetComponent( "NodeLongLine" ) as NodeLongLine;

		// スクリプト受け渡し
		_NodeLongLine.setNodeInfo( m_nodeInfo );

		// UISprite
		UISprite _lineSpriteBar 	= m_nodeTabLongLineObj.GetComponent( "UISprite" ) as UISprite;
		// Bar length is m_spriteHeight × pushTime, and its centre is raised by half of that so its
		// lower end starts at the note. For example, height 100 and pushTime 1.5 give a bar 150
		// tall, raised by 75.
		m_nodeTabLongLineObj.transform.localPosition = new Vector3( 0.0f, m_nodeTabLongLineObj.transform.localPosition.y + ( ( m_spriteHeight * m_nodeInfo.pushTime ) / 2.0f ), 100.0f );
		_lineSpriteBar.SetDimensions( _lineSpriteBar.width, (int)( m_spriteHeight * m_nodeInfo.pushTime ) );

		// TweenPosition
		_NodeLongLine.m_twPos = m_nodeTabLongLineObj.GetComponent( "TweenPosition" ) as TweenPosition;
		// The target keeps the same half-length offset above m_nodeDownScreenPosY, so the bar's
		// lower end stops on that line after m_nodeInfo.speed seconds.
		Vector3 _posTo = new Vector3( 0.0f, m_nodeDownScreenPosY + ( ( m_spriteHeight * m_nodeInfo.pushTime ) / 2.0f ) , 100.0f );
		_NodeLongLine.m_twPos.eventReceiver 		= m_nodeTabLongLineObj.gameObject;
		_NodeLongLine.m_twPos.callWhenFinished  	= "TwPosFinish";
		_NodeLongLine.m_twPos.duration 				= m_nodeInfo.speed;
		_NodeLongLine.m_twPos.from 					= m_nodeTabLongLineObj.transform.localPosition;
		_NodeLongLine.m_twPos.to 					= _posTo;


		// TweenAlpha
		_NodeLongLine.m_twAlp = m_nodeTabLongLineObj.GetComponent( "TweenAlpha" ) as TweenAlpha;

		// nodeAlpha 1 fades the bar with its own tween; 2 instead runs this note's own alpha tween
		// from 1 down to 0; other values enable neither here.
		if( 1 == m_nodeInfo.nodeAlpha  ){
			_NodeLongLine.m_twAlp.enabled = true;
		}else if( 2 == m_nodeInfo.nodeAlpha  ){
			m_twAlp.enabled = true;
			m_twAlp.from = 1.0f;
			m_twAlp.to = 0.0f;
		}
		_NodeLongLine.m_twAlp.eventReceiver = m_nodeTabLongLineUpObj;
		_NodeLongLine.m_twAlp.duration = m_nodeInfo.speed;
		_lineSpriteBar.depth = 2;
		
	}

	//--------------------------
	// Update is called once per frame
	void Update () {

		
	}


	//--------------------------
	// Fixed timestep update
	void FixedUpdate () {


		// ノートが生成画面下から、colBoxの上部まできたら
		if( transform.localPosition.y < m_nodeDownScreenPosY + m_boxColHeight && !m_isNodeStop ){

			// NodeColliderを有効
			m_boxCollider.enabled = true;

			// ノートが生成画面下から、colBoxの半分を探索したら (判定開始)
			if( transform.localPosition.y < m_nodeDownScreenPosY + ( m_boxColHeight / 2.0f ) ){
				
				// ロードした時間から設置場所をみて時間でフェードしきれなかった時
				if( transform.localPosition.y > m_nodeDownScreenPosY ){

					// フェード時間を短くする
					m_twAlp.value = 1.0f;
					m_twAlp.enabled = false;
				}


			}
			
			// デバッグ状態ならノートナンバーを表示
			if( Debug.isDebugBuild ){
				
				UILabel _debugNode_Num_NowLabel 	= m_nodeControllerScript.m_debugNodeNum[ m_nodeInfo.pos_no ].GetComponent( "UILabel" ) as UILabel;
				_debugNode_Num_NowLabel.text = m_nodeInfo.no.ToString();
				
			}
		}
		
		// オートでフェード完了したら
		if( m_isTwAlpFinish && !m_isButtonPress ){
			missNodeRenderText();
			enabled = false;
			Destroy( this.gameObject );
			Destroy( m_nodeTabLongLineObj );
		}
	}
	

	//--------------------------
	// Click処理
	private void OnPress(bool isDown) {

		// Follows both press and release, so this flag is true only while the note is held, and
		// the bar is told the same state.
		m_isButtonPress = isDown;

		// ロングバーのボタンプレスフラグ
		if( m_nodeTabLongLineObj != null ){
			NodeLongLine _NodeLongLine 	= m_nodeTabLongLineObj.GetComponent( "NodeLongLine" ) as NodeLongLine;
			_NodeLongLine.setButtonPress( m_isButtonPress );
		}
		
		// ボタンを押したら
		if( m_isButtonPress ){

			// ノートスピーカーを流す
			m_nodeControllerScript.pushNodeBaseSpeaker(  m_nodeInfo.pos_no, 0 );

			// フェードアニメausをストップして1にする
			m_saveClicktwAlp = m_twAlp.value;
			m_twAlp.enabled = false;
			// Alpha is frozen at 1 during the hold so the fade cannot run out and end the note as
			// a miss.
			m_twAlp.value = 1.0f;

			//----------------------
			// ボタンをタッチしてなかったら消す
			if( ConcertController.m_cf_gudgeLimitAlpha > m_saveClicktwAlp ){
				missNodeRenderText();
				Destroy( this.gameObject );
				Destroy( m_nodeTabLongLineObj );
				Destroy( m_nodeTabLongLineUpObj );
				return;
			}

			//----------------------
			// ボタンを押した時のエフェクト
			m_effectObj = AddChildeffectPrefab();
			
			m_effectObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
			
			
			// ロングバーをタッチしたら、線エフェクトを送る
			if( !m_nodeControllerScript.m_isFeverMode ){
				m_effectSparkObj = NGUITools.AddChild( getNodeSpeakerParentObject(), m_effectSparkPrefab );
			}else{
				m_effectSparkObj = NGUITools.AddChild( getNodeSpeakerParentObject(), m_effectSparkFeverPrefab );
			}
			m_effectSparkObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );

			NodeLongLine _NodeLongLine 	= m_nodeTabLongLineObj.GetComponent( "NodeLongLine" ) as NodeLongLine;
			// ロングバーのほうで、座標変えながらエフェクトを送るのでこのゲームオブジェクトをセットする
			_NodeLongLine.setNodeTabLongObj( gameObject );
			_NodeLongLine.setNodeTabLongEffectObj( m_effectObj );
			_NodeLongLine.setNodeTabLongEffectSparkObj( m_effectSparkObj );

		// ボタンを押すのをやめたら
		}else{

			NodeLongLine _NodeLongLine 	= m_nodeTabLongLineObj.GetComponent( "NodeLongLine" ) as NodeLongLine;
			
			// (1 - バーの現在の値÷250 で0~1) - 押したときの値を足して2で割る
			float _nowScale = 1.0f - ( _NodeLongLine.getPushBarScaleY() / 250.0f );
			float _addAlp = ( _nowScale + m_saveClicktwAlp ) / 2.0f;
			// 成功判定処理
			gudgeNodeRenderTextAlp( _addAlp );
			
			Destroy( this.gameObject );
			Destroy( m_effectObj );
			Destroy( m_effectSparkObj );
			Destroy( m_nodeTabLongLineObj );
			Destroy( m_nodeTabLongLineUpObj );

		}
		
	}


	//--------------------------
	// ロングバーオブジェクトゲットセット用
	public GameObject getNodeTabLongLineObj(){
		return m_nodeTabLongLineObj;
	}
	public GameObject getNodeTabLongLineUpObj(){
		return m_nodeTabLongLineUpObj;
	}
	
	
	
	//--------------------------
	// OnDestroy
	void OnDestroy()
	{
		// Clears this note's playing flag in the controller, indexed by note number, and destroys
		// the bar even when the note is removed by other code; this is skipped if the controller
		// reference was never set.
		if( m_nodeControllerScript != null ){
			m_nodeControllerScript.m_isNodePlaying[ m_nodeInfo.no ] = false;
			Destroy( m_nodeTabLongLineObj );
		}
	}
	
} // class
