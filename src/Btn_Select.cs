/*
 * Confirms the room or hall that a Btn_Room card picked, through PracticeController. If nothing
 * was picked since enabling, it shows an error popup chosen by m_whereRoom.
 */
using UnityEngine;

public class Btn_Select : MonoBehaviour {

	public string m_whereRoom;
	
	private string m_roomID;
	private PracticeController m_script;

	// Use this for initialization
	void Start (){
		m_script = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
	}

	void OnEnable(){
		m_roomID = null;
	}

	void OnClick(){
		if(m_roomID != null){
			m_script.SetNowPlaceByRoomID(m_roomID);
		}else{
			if(m_whereRoom == "255") m_script.ShowErrorPopBx("selectCon");
			else m_script.ShowErrorPopBx("selectRoom");
		}
	}

	public void SetRoomID(string roomID){
		m_roomID = roomID;
	}
}
