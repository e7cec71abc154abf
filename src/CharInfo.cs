using UnityEngine;

public class CharInfo : MonoBehaviour {
	
	// キャラGO
	[HideInInspector]
	public GameObject charObj			= null; 

	// キャラのID
	[HideInInspector]
	public string	charID				= "unknown"; 


	//--------------------------
	// Use this for initialization
	void Start () {

	}

	//--------------------------
	// Update is called once per frame
	void Update () {

	}

} // class
