/*
 * Remembers the song picked in the playlist and starts it through PracticeController on click. If
 * nothing is picked, it shows the "playList" error popup instead.
 */
using UnityEngine;

public class Btn_Play : MonoBehaviour {
	
	private PracticeController m_practiceCtrl;
	private string m_charID;
	private string m_globalID;
	private string m_musicID;
	
	void Awake(){
		m_practiceCtrl = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
	}

	void OnEnable(){
		m_globalID = null;
		
		m_practiceCtrl.SetNowPlayCharID(null);
		m_practiceCtrl.SetNowPlayGlobalID(null);
		m_practiceCtrl.SetNowPlayMusicID(null);
	}

	void OnClick(){

		// A null m_globalID marks "no song selected"; OnEnable and ResetGlobalID clear it, and
		// SetMusicID sets it.
		if(m_globalID != null){
			m_practiceCtrl.PlayMusic(m_charID, m_globalID, m_musicID);
		}else{
			m_practiceCtrl.ShowErrorPopBx("playList");
		}
	}
	
	public void SetMusicID(string nowCharID, string nowGlobalID, string musicID){
		m_charID = nowCharID;
		m_globalID = nowGlobalID;
		m_musicID = musicID;
	}

	public void ResetGlobalID(){
		m_globalID = null;
		
		m_practiceCtrl.SetNowPlayCharID(null);
		m_practiceCtrl.SetNowPlayGlobalID(null);
		m_practiceCtrl.SetNowPlayMusicID(null);
	}
}
