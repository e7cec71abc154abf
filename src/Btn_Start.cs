/*
 * On click, picks the next scene: the tutorial scene when the Initializer reports its tutorial
 * flag as true, otherwise a practice scene chosen by platform.
 */
using UnityEngine;

public class Btn_Start : MonoBehaviour {
	/*==============================
	変数広場
	==============================*/
	#region MemberVariation
	/* private変数 */
	private Initializer m_initScript;		//起動時スクリプト
	private bool m_isShowTutorial;			//チュートリアルを見ているか否か
	#endregion
	
	/*==============================
	初期化メソッド
	==============================*/
	#region Init
	private void Start(){
		m_initScript = GameObject.FindWithTag("Initializer").GetComponent<Initializer>();
	}
	#endregion
	
	/*==============================
	 クリックイベント
	==============================*/
	#region CallEvent
	private void OnClick(){
		// The collider is switched off first so this button takes no further hits before the level
		// change; this throws if no BoxCollider is attached.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		m_isShowTutorial = m_initScript.GetNowTutorialBool();
		if(m_isShowTutorial == true){
			m_initScript.SetTutorialBool();
			Application.LoadLevel("Practice_Tutorial");
		}else{
			// The Windows editor shares the Android scene; every other platform, the macOS editor
			// included, gets Practice_iOS.
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android){
				Application.LoadLevel("Practice_Android");
			}else{
				Application.LoadLevel("Practice_iOS");
			}
			
		}
	}
	#endregion
}
