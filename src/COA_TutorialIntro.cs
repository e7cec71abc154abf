/*
 * Reads the UILabel on this same object, not on a child, and sets its text once at Start.
 */
using UnityEngine;

public class COA_TutorialIntro : MonoBehaviour {
	[SerializeField]private UILabel introLabel;

	void Start () {
		introLabel = this.gameObject.GetComponent<UILabel>();
		introLabel.text = TutorialData.SetTutorialMsg_Intro();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
