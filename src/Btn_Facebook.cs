/*
 * Opens the game's Facebook page in a browser when clicked.
 */
using UnityEngine;

public class Btn_Facebook : MonoBehaviour {

	void OnClick(){
		Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}
}
