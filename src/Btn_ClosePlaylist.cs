using UnityEngine;


public class Btn_ClosePlaylist : MonoBehaviour {

	public GameObject playlist;
	public GameObject musiclist;

	// Use this for initialization
	void Start () {}
	 
	// Update is called once per frame
	void Update () {}

	void OnClick(){
		musiclist.SetActive(false);
		playlist.SetActive(false);
	}
}
