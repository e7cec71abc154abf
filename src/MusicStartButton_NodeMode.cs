/*
 * This works like MusicStartButton, but it calls NodeController_NodeMode on the same tagged
 * object. If that component is absent, the cast yields null and the call fails.
 */
using UnityEngine;

public class MusicStartButton_NodeMode : MonoBehaviour {
	public int m_index = -1;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	//
	// NGUIメソッド
	// Btn_White_0が押された時の処理
	//
	void OnClick() {
		GameObject m_nodeControllerObj = GameObject.FindWithTag("NodeController");
		NodeController_NodeMode m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController_NodeMode") as NodeController_NodeMode;
		m_nodeControllerScript.musicStart(m_index);
	}

}
