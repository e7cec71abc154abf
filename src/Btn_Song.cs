/*
 * Builds one row of the song list from public fields that must be filled before Start runs. The
 * row shows up to four instrument icons, a rank badge, a completion bar with its label, the song
 * name and, for playable songs, a goal bar. Locked songs (songState false) get an overlay and have
 * their button scripts disabled. Selecting a playable row highlights it and passes its IDs to the
 * shared Btn_Play, which starts the song on its own click.
 */
using UnityEngine;

public class Btn_Song : MonoBehaviour {

	[HideInInspector] public string instIcon1;
	[HideInInspector] public string instIcon2;
	[HideInInspector] public string instIcon3;
	[HideInInspector] public string instIcon4;
	[HideInInspector] public int m_nowRank;
	[HideInInspector] public string musicID;
	[HideInInspector] public float completeValue;
	[HideInInspector] public float goalComplete;
	[HideInInspector] public bool songState;
	[HideInInspector] public string globalID;

	private UISprite m_instIcon1;
	private UISprite m_instIcon2;
	private UISprite m_instIcon3;
	private UISprite m_instIcon4;
	private UISprite m_instBG2;
	private UISprite m_instBG3;
	private UISprite m_instBG4;
	private UISprite m_rank;
	private UISlider m_songComplete;
	private UISlider m_songGoal;
	private UILabel m_labelComplete;
	private GameObject m_goalSlider;
	private GameObject m_selectOutline;
	private GameObject m_selectMusicName;
	private GameObject m_spriteEnable;
	private UILabel m_labelName;
	private Btn_Play playBtn;

	// Use this for initialization
	void Start (){
		m_instIcon1 = gameObject.transform.FindChild("2_Sprite_instIcon1").GetComponent<UISprite>();
		m_instIcon2 = gameObject.transform.FindChild("2_Sprite_instIcon2").GetComponent<UISprite>();
		m_instIcon3 = gameObject.transform.FindChild("2_Sprite_instIcon3").GetComponent<UISprite>();
		m_instIcon4 = gameObject.transform.FindChild("2_Sprite_instIcon4").GetComponent<UISprite>();
		m_instBG2 = gameObject.transform.FindChild("8_Sprite_instBG2").GetComponent<UISprite>();
		m_instBG3 = gameObject.transform.FindChild("8_Sprite_instBG3").GetComponent<UISprite>();
		m_instBG4 = gameObject.transform.FindChild("8_Sprite_instBG4").GetComponent<UISprite>();
		m_rank = gameObject.transform.FindChild("9_Sprite_rank").GetComponent<UISprite>();
		m_songComplete = gameObject.transform.FindChild("3_Progress Bar").GetComponent<UISlider>();
		m_labelComplete = gameObject.transform.FindChild("3_Progress Bar/Label").GetComponent<UILabel>();
		m_selectOutline = gameObject.transform.FindChild("4_Sprite_select").gameObject;
		m_selectMusicName = gameObject.transform.FindChild("5_Sprite_select2").gameObject;
		m_labelName = gameObject.transform.FindChild("6_Label_songName").GetComponent<UILabel>();
		m_spriteEnable = gameObject.transform.FindChild("7_Sprite_enable").gameObject;
		m_goalSlider = gameObject.transform.FindChild("10_ProgressBar").gameObject;
		m_songGoal = m_goalSlider.GetComponent<UISlider>();

		playBtn = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/2_SelectMusic/2_Btn_Play").GetComponent<Btn_Play>();

		// The first icon is always set; icons 2 to 4 and their backgrounds are hidden when their
		// name is an empty string.
		m_instIcon1.spriteName = instIcon1;
		
		if(instIcon2 != string.Empty)   { m_instIcon2.spriteName = instIcon2; }
		else{ m_instIcon2.enabled = false; m_instBG2.enabled = false; }

		if(instIcon3 != string.Empty)   { m_instIcon3.spriteName = instIcon3; }
		else{ m_instIcon3.enabled = false; m_instBG3.enabled = false; }

		if(instIcon4 != string.Empty)   { m_instIcon4.spriteName = instIcon4; }
		else{ m_instIcon4.enabled = false; m_instBG4.enabled = false; }

		// m_nowRank values 1 to 5 map to D, C, B, A and S; 0 clears the badge, and any other value
		// leaves the sprite as placed.
		switch(m_nowRank){
		case 0:
			m_rank.spriteName = string.Empty;
			break;
		case 1:
			m_rank.spriteName = "result_rankMark_D";
			break;
		case 2:
			m_rank.spriteName = "result_rankMark_C";
			break;
		case 3:
			m_rank.spriteName = "result_rankMark_B";
			break;
		case 4:
			m_rank.spriteName = "result_rankMark_A";
			break;
		case 5:
			m_rank.spriteName = "result_rankMark_S";
			break;
		}
		
		m_songComplete.value = completeValue;
		// completeValue is a fraction from 0 to 1, and the label shows it as a percentage with one
		// decimal; for example, 0.456 gives "45.6%".
		m_labelComplete.text = (completeValue*100).ToString("N1") + "%";

		m_labelName.text = Subtitle.SetSongName(musicID);

		if(!songState) {
			m_goalSlider.SetActive(false);
			gameObject.GetComponent<UIButton>().enabled = false;
			gameObject.GetComponent<UIButtonOffset>().enabled = false;
			m_spriteEnable.SetActive(true);
		}else{
			m_goalSlider.SetActive(true);
			// goalComplete is a percentage, so it is divided by 100 to fit the slider's 0 to 1
			// range.
			m_songGoal.value = goalComplete / 100f;
			m_spriteEnable.SetActive(false);
		}
		
		// Both highlights stay hidden until the row is selected.
		m_selectOutline.SetActive(false);
		m_selectMusicName.SetActive(false);
	}

	void OnSelect (bool selected)
	{
		// Locked rows never highlight or update Btn_Play. The first icon's sprite name is passed
		// as the character ID.
		if(selected && songState){
			m_selectOutline.SetActive(true);
			m_selectMusicName.SetActive(true);
			playBtn.SetMusicID(m_instIcon1.spriteName, globalID, musicID);
		}else{
			m_selectOutline.SetActive(false);
			m_selectMusicName.SetActive(false);
		}
	}
}
