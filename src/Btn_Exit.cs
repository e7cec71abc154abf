using UnityEngine;

public class Btn_Exit : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick()
	{
        Application.Quit();
        }
}
