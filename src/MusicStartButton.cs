/*
 * NGUI calls OnClick when the button is pressed. Each click finds NodeController by tag and starts
 * the song at m_index, which stays -1 unless it is set in the Inspector.
 */
using UnityEngine;

public class MusicStartButton : MonoBehaviour {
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
		NodeController m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController") as NodeController;
		m_nodeControllerScript.musicStart(m_index);
	}

}
