/*
 * Cycles a song's difficulty from Easy to Normal to Hard and back to Easy on each click. It
 * updates the label and button sprite and asks AddSong to rebuild the list for the stored index
 * with level "1", "2" or "3". Every click first clears Btn_Play's selection and stops the
 * highlight tween.
 */
using UnityEngine;

public class Btn_Difficult : MonoBehaviour {

	public Btn_Play m_btnPlay;
	public AddSong m_addSong;
	public UISprite m_back;
	public UILabel m_label;
	
	[HideInInspector]
	public int m_cnt;
	
	private int m_idx;
	private TweenAlpha m_twAlp;
	private UISprite m_bgSprite;

	private Color32 defaultCol = new Color32(255, 255, 255, 255);

	void Start(){
		m_twAlp = gameObject.GetComponent<TweenAlpha>();
		m_bgSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>();
	}

	void OnClick(){
		m_btnPlay.ResetGlobalID();
		m_twAlp.enabled = false;
		m_bgSprite.color = defaultCol;
		// m_cnt holds the level now shown (0 Easy, 1 Normal, 2 Hard); any other value makes a
		// click only clear state.
		if(m_cnt == 0){
			m_label.text = "Normal";
			m_back.spriteName = "playlist_button_B";
			m_addSong.MakeCharSong(m_idx, "2");
			m_cnt = 1;
		}else if(m_cnt == 1){
			m_label.text = "Hard";
			m_back.spriteName = "playlist_button_R";
			m_addSong.MakeCharSong(m_idx, "3");
			m_cnt = 2;
		}else if(m_cnt == 2){
			InitLabel();
		}
	}

	public void InitLabel(){
		m_label.text = "Easy";
		m_back.spriteName = "playlist_button_G";
		m_addSong.MakeCharSong(m_idx, "1");
		m_cnt = 0;
	}

	public void SetIdx(int idx){
		m_idx = idx;
	}

	void OnDisable(){
		m_twAlp.enabled = false;
		m_bgSprite.color = defaultCol;
	}
}
