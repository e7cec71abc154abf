/*
 * On click, shows targetObj and replays its scale tween from the start.
 */
using UnityEngine;

public class Btn_Open : MonoBehaviour {

	public GameObject targetObj;

	private TweenScale m_twSca;

	// Use this for initialization
	void Start (){
		// The target is activated briefly because GetComponentInChildren skips inactive objects by
		// default.
		targetObj.SetActive(true);
		m_twSca = targetObj.GetComponentInChildren<TweenScale>();
		targetObj.SetActive(false);
	}

	void OnClick(){
		m_twSca.ResetToBeginning();
		m_twSca.enabled = true;
		targetObj.SetActive(true);
	}
}
