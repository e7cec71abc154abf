/*
 * Click handler that hides m_targetObj and then calls CallFBFeed on the tagged Initializer
 * component cached in Start.
 */
using UnityEngine;

public class Btn_FBShare : MonoBehaviour {
	/*==============================
	変数広場
	==============================*/
	#region MemberVariation
	/* public変数 */
	public GameObject m_targetObj;			//フェイスブックページを閉じる時のターゲット
	
	/* private変数 */
	private Initializer m_initScript;		//起動時スクリプト
	
	#endregion
	
	/*==============================
	初期化メソッド
	==============================*/
	#region Init
	private void Start(){
		// FindWithTag returns null when no object has the tag, and the chained GetComponent then
		// throws.
		m_initScript = GameObject.FindWithTag("Initializer").GetComponent<Initializer>();
	}
	#endregion
	
	private void Update () {
	
	}
	
	/*==============================
	 クリックイベント
	==============================*/
	#region Event
	private void OnClick(){
		m_targetObj.SetActive(false);
		m_initScript.CallFBFeed();
	}
	#endregion
	
}
