using UnityEngine;
using System.Collections;

public class PracticeController : Initializer {
	/*==============================
	Member variables
	==============================*/
	#region MemberVariable
	/* public variables (set in the scene) */
	public GameObject m_selectMusic;			//song list of the play list
	public GameObject m_spriteCharName;			//name plate of the centred character
	public GameObject m_charNameLabel;
	public GameObject m_btnDifficult;
	public GameObject m_goalSlider;
	public GameObject m_charNameC;
	public GameObject m_charNameR;
	public GameObject m_instIcon;
	public GameObject m_charInfo;
	public GameObject m_charMsgBox;				//speech bubble of the walking characters
	public GameObject m_playList;				//play list window
	public GameObject m_errorPopBx;				//error pop-up (offset/6_Label_ConfirmText)
	
	/* private variables */
	private int m_nowPlaylistCharIndex = -1;	//character whose songs are listed
	#endregion
	
	/*==============================
	Initialize
	==============================*/
	#region Initialize
	protected override void Start(){
		m_nowSceneName = "Practice";
		if(m_updateChar == null){
			LoadAllData();
		}
		SetFacebookNotice();
	}
	
	/*
	 * Started by AddChar once the character cards are added: shows the play list after they are laid out.
	 */
	public IEnumerator ShowPlayList(){
		yield return null;
		m_playList.SetActive(true);
	}
	#endregion
	
	/*==============================
	Every frame
	==============================*/
	#region EveryFrame
	/*
	 * A touch on a walking character makes it speak or send a heart.
	 */
	protected override void Update(){
		if(Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began){
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.CompareTag("MovingChar")){
				hit.collider.GetComponent<CharMove>().TouchChar(true);
			}
		}
	}
	#endregion
	
	/*==============================
	Data for the lists
	==============================*/
	#region Data
	public CharUpdateData[] GetUpdateChar(){
		if(m_updateChar == null){
			LoadAllData();
		}
		return m_updateChar;
	}
	
	public RoomUpdateData[] GetUpdateRoom(){
		return m_updateRoom;
	}
	
	public RoomUpdateData[] GetUpdateCon(){
		return m_updateCon;
	}
	
	public int GetCharIndex(){
		return m_updateChar.Length;
	}
	
	public string GetNowRoomID(){
		return m_nowRoomID;
	}
	
	public string GetNowConcertHallID(){
		return m_nowConcertID;
	}
	
	/*
	 * Keeps a room (254_) or hall (255_) as the one in use and closes its selection window.
	 */
	public void SetNowPlaceByRoomID(string roomID){
		if(roomID.Contains("254_")){
			m_nowRoomID = roomID;
			GameObject.Find("UI Root (2D)/Panel/AnchorSelectRoom").SetActive(false);
		}else{
			m_nowConcertID = roomID;
			GameObject.Find("UI Root (2D)/Panel/AnchorSelectConcert").SetActive(false);
		}
		SaveAllData();
	}
	
	public void SetNowPlaylistCharIndex(int idx){
		m_nowPlaylistCharIndex = idx;
	}
	
	public void SetShareItem(string shareItem){
		m_nowShareItem = shareItem;
	}
	#endregion
	
	/*==============================
	Play
	==============================*/
	#region Play
	public void SetNowPlayCharID(string charID){
		m_nowPlayCharID = (charID == null) ? string.Empty : charID;
	}
	
	public void SetNowPlayGlobalID(string globalID){
		m_nowPlayGlobalID = (globalID == null) ? string.Empty : globalID;
	}
	
	public void SetNowPlayMusicID(string musicID){
		m_nowPlayMusicID = (musicID == null) ? string.Empty : musicID;
	}
	
	/*
	 * Keeps the song and goes through the loading page to the concert.
	 */
	public void PlayMusic(string charID, string globalID, string musicID){
		SetNowPlayCharID(charID);
		SetNowPlayGlobalID(globalID);
		SetNowPlayMusicID(musicID);
		Application.LoadLevel("LoadingPage");
	}
	
	public void ShowErrorPopBx(string where){
		m_errorPopBx.transform.FindChild("offset/6_Label_ConfirmText").GetComponent<UILabel>().text = m_subtitle.SetErrorMsg(where);
		m_errorPopBx.SetActive(true);
	}
	#endregion
	
	/*==============================
	Options
	==============================*/
	#region Option
	public int GetNowSyncValue(){
		return m_nowSyncValue;
	}
	
	/*
	 * The slider's 0 to 1 in seven steps gives -300 to +300 ms.
	 */
	public void SyncValueChange(float value){
		m_nowSyncValue = Mathf.RoundToInt(value * 6f) * 100 - 300;
		SaveAllData();
	}
	
	public bool GetNowVibeValue(){
		return m_vibrationMode;
	}
	
	public void SetNowVibeValue(bool vibe){
		m_vibrationMode = vibe;
		SaveAllData();
	}
	#endregion
}
