/*
 * Sets the UILabel on this same object to the in-game intro string from TutorialData at Start.
 */
using UnityEngine;

public class COA_TutorialIntro_Game : MonoBehaviour {
	[SerializeField]private UILabel introLabel;

	void Start () {
		introLabel = this.gameObject.GetComponent<UILabel>();
		introLabel.text = TutorialData.SetTutorialMsg_IntroGame();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
