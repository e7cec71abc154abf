/*
 * Fills one share card from a comma-separated record and, when the card is selected, hands
 * PracticeController a re-encoded share string. SetData reads the first field as the kind: 1 new
 * character, 2 character completion, 3 music completion, 4 best score, and "none" hides the card.
 * It passes the remaining fields to a setter, which shows the matching item, writes labels and
 * reward text and builds m_shareData. Awake must run before SetData, because it finds every child
 * and hides all items and the outline.
 */
using UnityEngine;

public class Btn_ShareContent : MonoBehaviour {
	
	private string m_shareData = string.Empty;
	private GameObject m_outline;
	private GameObject[] m_shareItem;
	
	private UILabel m_bestMusicName;
	private UILabel m_bestScore;

	private UISprite m_musicCompTrophy;
	private UILabel m_musicCompName;
	private UILabel m_musicComplete;
	
	private UISprite m_charCompTrophy;
	private UILabel m_charCompName;
	private UILabel m_charComplete;
	
	private UISprite m_newCharPic;
	private UILabel m_newCharName;
	private UILabel m_newCharMsg;

	private PracticeController m_pracScript;
	private UILabel m_rewardLabel;
	private Subtitle m_subtitle;
	private string[] m_splitString;

	void Awake(){
		
		// Slots 0 to 3 hold the best-score, music-complete, character-complete and new-character
		// items.
		m_shareItem = new GameObject[4];
		
		m_pracScript = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		m_subtitle = GameObject.FindWithTag("Initializer").GetComponent<Subtitle>();

		// Set Outline
		m_outline = gameObject.transform.FindChild("0_outline").gameObject;

		// Set BestMusic
		m_shareItem[0] = gameObject.transform.FindChild("1_MusicBest").gameObject;
		m_bestMusicName = gameObject.transform.FindChild("1_MusicBest/1_Label_title").GetComponent<UILabel>();
		m_bestScore = gameObject.transform.FindChild("1_MusicBest/2_Label_score").GetComponent<UILabel>();

		// Set MusicComplete
		m_shareItem[1] = gameObject.transform.FindChild("2_MusicComp").gameObject;
		m_musicCompTrophy = gameObject.transform.FindChild("2_MusicComp/0_Sprite_trophy").GetComponent<UISprite>();
		m_musicCompName = gameObject.transform.FindChild("2_MusicComp/1_Label_title").GetComponent<UILabel>();
		m_musicComplete = gameObject.transform.FindChild("2_MusicComp/2_Label_complete").GetComponent<UILabel>();

		// Set CharComplete
		m_shareItem[2] = gameObject.transform.FindChild("3_CharComp").gameObject;
		m_charCompTrophy = gameObject.transform.FindChild("3_CharComp/0_Sprite_trophy").GetComponent<UISprite>();
		m_charCompName = gameObject.transform.FindChild("3_CharComp/1_Label_title").GetComponent<UILabel>();
		m_charComplete = gameObject.transform.FindChild("3_CharComp/2_Label_complete").GetComponent<UILabel>();

		// Set NewChar
		m_shareItem[3] = gameObject.transform.FindChild("4_NewChar").gameObject;
		m_newCharPic = gameObject.transform.FindChild("4_NewChar/0_Sprite_charPicture").GetComponent<UISprite>();
		m_newCharName = gameObject.transform.FindChild("4_NewChar/1_Label_title").GetComponent<UILabel>();
		m_newCharMsg = gameObject.transform.FindChild("4_NewChar/2_Label_getChar").GetComponent<UILabel>();

		// Set Reward
		m_rewardLabel = gameObject.transform.FindChild("5_Label_reward").GetComponent<UILabel>();

		m_outline.SetActive(false);

		for(int i=0;i<m_shareItem.Length;i++){
			m_shareItem[i].SetActive(false);
		}
	}

	/// <summary>
	/// Selecting the card shows the outline and sends m_shareData, which stays empty if SetData
	/// never matched a known kind.
	/// </summary>
	void OnSelect (bool selected)
	{
		if(selected){
			m_outline.SetActive(true);
			m_pracScript.SetShareItem(m_shareData);
		}else{
			m_outline.SetActive(false);
		}
	}
	
	public void SetData(string _data){
		// Kinds 2 to 4 read fields 1 to 3 and kind 1 reads field 1, so shorter records throw an
		// index error. An unknown kind leaves the card unchanged.
		m_splitString = _data.Split(',');
		
		switch(m_splitString[0]){
		case "1":
			SetNewChar(m_splitString[1]);
			break;
		case "2":
			SetCharComp(m_splitString[1], m_splitString[2], m_splitString[3]);
			break;
		case "3":
			SetMusicComp(m_splitString[1], m_splitString[2], m_splitString[3]);
			break;
		case "4":
			SetMusicBest(m_splitString[1], m_splitString[2], m_splitString[3]);
			break;
		case "none":
			gameObject.SetActive(false);
			break;
		}
	}

	void SetMusicBest(string musicID, string score, string globalID){
		m_shareItem[0].SetActive(true);

		string rew = "0.3";
		// The output fields are kind 4, music ID, score, the fixed reward and global ID.
		m_shareData = "4," + musicID + "," + score + "," + rew + "," + globalID;
		
		m_bestMusicName.text = "[" + Subtitle.SetSongName(musicID) + "]";
		
		string tempScore = string.Empty;
		// Walks the score from its last digit, adding a comma after every third digit except the
		// final one, then reverses the result. Example: "1234567" builds "765,432,1", which
		// reverses to "1,234,567".
		for(int i=0; i<score.Length ;i++){
			tempScore += score[score.Length-i-1];
			if(i%3 == 2 && i != score.Length-1) tempScore += ",";
		}
		char[] tempArray = tempScore.ToCharArray();
		System.Array.Reverse(tempArray);
		tempScore = new string( tempArray );
		
		m_bestScore.text = "Best Score\n" + tempScore;

		m_rewardLabel.text = "+ Complete " + rew + "%";
	}

	void SetMusicComp(string type, string musicID, string where){
		m_shareItem[1].SetActive(true);

		string rew = string.Empty;
		string score = string.Empty;

		// Types 1, 2 and 3 pick bronze, silver and gold, with thresholds 90, 95 and 100 and
		// rewards 0.2, 0.5 and 1. Any other type leaves the trophy, reward label and m_shareData
		// as they were and shows an empty score.
		switch(type){
		case "1":
			m_musicCompTrophy.spriteName = "FB_Trophy_Bronze";
			rew = "0.2";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			// The output is kind 3, type, music ID, threshold, reward, then the caller's third
			// field.
			m_shareData = "3,1," + musicID + ",90," + rew + "," + where;
			score = "90";
			break;
		case "2":
			m_musicCompTrophy.spriteName = "FB_Trophy_Silver";
			rew = "0.5";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			m_shareData = "3,2," + musicID + ",95," + rew + "," + where;
			score = "95";
			break;
		case "3":
			m_musicCompTrophy.spriteName = "FB_Trophy_Gold";
			rew = "1";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			m_shareData = "3,3," + musicID + ",100," + rew + "," + where;
			score = "100";
			break;
		}
		
		m_musicCompName.text = "[" + Subtitle.SetSongName(musicID) + "]";
		m_musicComplete.text = m_subtitle.SetShareMsg("complete") + score + "%";
	}
	
	void SetCharComp(string type, string charID, string where){
		m_shareItem[2].SetActive(true);

		string rew = string.Empty;
		string score = string.Empty;

		// Uses the same scheme as music completion, with thresholds 70, 85 and 95 and rewards 2, 3
		// and 4; the trophy sprite name includes the character ID.
		switch(type){
		case "1":
			m_charCompTrophy.spriteName = "FB_Bronze_" + charID;
			rew = "2";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			m_shareData = "2,1," + charID + ",70," + rew + "," + where;
			score = "70";
			break;
		case "2":
			m_charCompTrophy.spriteName = "FB_Silver_" + charID;
			rew = "3";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			m_shareData = "2,2," + charID + ",85," + rew + "," + where;
			score = "85";
			break;
		case "3":
			m_charCompTrophy.spriteName = "FB_Gold_" + charID;
			rew = "4";
			m_rewardLabel.text = "+ Complete " + rew + "%";
			m_shareData = "2,3," + charID + ",95," + rew + "," + where;
			score = "95";
			break;
		}

		m_charCompName.text = Subtitle.SetCharName(charID);
		m_charComplete.text = m_subtitle.SetShareMsg("complete") + score + "%";
	}
	
	void SetNewChar(string charID){
		m_shareItem[3].SetActive(true);

		string rew = "1.5";

		m_newCharPic.spriteName = "FB_" + charID;
		m_newCharName.text = Subtitle.SetCharName(charID);
		m_newCharMsg.text = m_subtitle.SetShareMsg("newChar");
		m_rewardLabel.text = "+ Complete " + rew + "%";
		// A new-character share carries only kind 1, the character ID and the fixed 1.5 reward.
		m_shareData = "1," + charID + "," + rew;
	}
}
