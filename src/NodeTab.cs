/*
 * Drives a single tap note. FixedUpdate arms its collider as it nears the bottom of the lane, and
 * snaps its fade to full once it is inside the lower half of the collider box. If the fade
 * finishes untouched, it scores a miss and removes itself. OnPress scores the note by its current
 * fade value, spawns hit effects, and destroys the note.
 */
using UnityEngine;

public class NodeTab : NodeBase {

	//--------------------------


	//--------------------------
	// Use this for initialization
	void Start() {

		// Node初期化
		nodeStart( 0 );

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
					// Inside the lower half but still above the bottom line, the alpha is forced
					// to 1 and the tween is stopped, so a note whose fade lags behind its position
					// is judged as fully visible.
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
		if( m_isTwAlpFinish ){
			missNodeRenderText();
			enabled = false;
			Destroy( gameObject );
		}
	}
	


	//--------------------------
	// Click処理
	private void OnPress(bool isDown) {

		// ノートスピーカーを流す	m_nodeInfo
		if( m_isButtonPress ){
			return;
		}
		// Latches on the first press event, so later press or release events for the same note
		// return at once.
		m_isButtonPress = true;

		// ノートスピーカー処理追加
		m_nodeControllerScript.pushNodeBaseSpeaker(  m_nodeInfo.pos_no, 0 );
			
		//----------------------
		// ボタンをタッチしてなかったら消す 
		if( ConcertController.m_cf_gudgeLimitAlpha > m_twAlp.value ){
			missNodeRenderText();
			Destroy( gameObject );
			return;
		}
		
		//----------------------
		// 成功判定処理
		// 普通のパフォーマンス
		if( m_twAlp.value >= 0.5 ){
			
			// ボタン押した時のエフェクト
			m_effectObj = AddChildeffectPrefab();

			m_effectObj.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );

			
			// ボタン押した時のエフェクト
			m_effectObj_New = AddChildeffectPrefab_New();
			m_effectObj_New.transform.localPosition = new Vector3( 0.0f, -116.0f, 0.0f );
		}

		// Full alpha is judged by position and anything less by alpha. For example, a value of 0.7
		// that passed the limit spawns both effects and is judged by alpha 0.7.
		if( m_twAlp.value >= 1.0f ){
			
			// 成功判定処理
			gudgeNodeRenderTextPos( transform.localPosition.y , m_spriteWidth, m_boxColHeight );
			
		
		// ほんの少しパフォーマンススレを超えた 
		}else{
			
			// 成功判定処理
			gudgeNodeRenderTextAlp( m_twAlp.value );
			
		}
		
		// 消す
		Destroy( gameObject );

	}

} // class
