/*
 * Drives one room card in a horizontally scrolling carousel. Each LateUpdate adds the card's local
 * position to the scroll panel's to find where it sits. Inside the centre band the card enlarges,
 * plays the drag sound once, lights its indicator circle and accepts clicks; outside, it shrinks
 * and dims. SetID must be called before Start, because Start reads the room ID to choose between
 * the room screen and the concert-hall screen. Clicking a centred, unlocked card passes its ID to
 * that screen's Btn_Select.
 */
using UnityEngine;

public class Btn_Room : MonoBehaviour {

	public AudioClip dragSnd;

	private string m_roomID;
	private string m_nowRoomID;
	private int m_idx;
	private bool m_roomEnable;
	private bool m_isEnable;
	private bool m_isTouched;
	private bool m_isPaused;
	private bool m_swh;

	private GameObject m_spriteSet;
	private GameObject[] m_linkedCircle;

	private Transform m_tr;
	private Transform m_panel;
	private Transform m_outlineTr;

	private UISprite m_spriteRoom;
	private UISprite m_spriteLock;
	private UISprite m_spriteRoomName;
	private UILabel m_labelRoomName;

	private Subtitle m_subtitle;
	private Vector3 m_pos;
	private Vector3 m_oriSca = new Vector3(1f, 1f, 1f);
	private Vector3 m_largePos = new Vector3(-300f, 250f, 0);
	private Vector3 m_largeSize = new Vector3(630f, 430f, 1f);
	private Vector3 m_largeCenter = new Vector3(-5f, 60f, -3f);
	private Vector3 m_smallPos = new Vector3(-195f, 185f, 0);
	private Vector3 m_smallSize = new Vector3(450f, 270f, 1f);
	private Vector3 m_smallCenter = new Vector3(-5f, 85f, -3f);

	private Color32 m_enableCol = new Color32(255, 255, 255, 255);
	private Color32 m_screenCol = new Color32(80, 80, 80, 255);
	private Color32 m_disableCol = new Color32(0, 0, 0, 255);

	private UIButton m_button;
	private Btn_Select m_btnSelect;
	private AudioSource m_audio;
	private BoxCollider m_bxCol;
	private TweenScale m_twSca;
	private PracticeController m_pracCtrl;
	private Sprite_MainWndSize m_wndScript;

	void Awake(){
		m_pracCtrl = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
	}

	// Use this for initialization
	void Start (){
		// IDs containing "254_" use the room screen and the current room; any other ID uses the
		// concert-hall screen and hall.
		if(m_roomID.Contains("254_")){ 
			m_nowRoomID = m_pracCtrl.GetNowRoomID();
			m_spriteSet = GameObject.Find("UI Root (2D)/Panel/AnchorSelectRoom/offset/2_Sprite_Index"); 
			m_btnSelect = GameObject.Find("UI Root (2D)/Panel/AnchorSelectRoom/offset/3_BtnSet/3_Btn_Select").GetComponent<Btn_Select>();
		}else{
			m_nowRoomID = m_pracCtrl.GetNowConcertHallID();
			m_spriteSet = GameObject.Find("UI Root (2D)/Panel/AnchorSelectConcert/offset/2_Sprite_Index"); 
			m_btnSelect = GameObject.Find("UI Root (2D)/Panel/AnchorSelectConcert/offset/3_BtnSet/3_Btn_Select").GetComponent<Btn_Select>();
			
		}
		
		m_subtitle = GameObject.FindWithTag("Initializer").GetComponent<Subtitle>();

		m_outlineTr = gameObject.transform.FindChild("0_RoomOutline").transform;
		m_wndScript = gameObject.transform.FindChild("0_RoomOutline").GetComponent<Sprite_MainWndSize>();
		m_spriteRoom = gameObject.transform.FindChild("1_Sprite_roomPic").GetComponent<UISprite>();
		m_spriteLock = gameObject.transform.FindChild("2_Sprite_lock").GetComponent<UISprite>();
		m_spriteRoomName = gameObject.transform.FindChild("3_Sprite_roomName").GetComponent<UISprite>();
		m_labelRoomName = gameObject.transform.FindChild("4_Label_roomName").GetComponent<UILabel>();
		m_button = gameObject.GetComponent<UIButton>();
		m_bxCol = gameObject.GetComponent<BoxCollider>();
		m_twSca = gameObject.GetComponent<TweenScale>();

		m_audio = gameObject.AddComponent<AudioSource>();
		m_audio.playOnAwake = false;
		m_audio.clip = dragSnd;

		// There is one indicator circle per child of the sprite set; m_idx chooses which circle
		// this card lights.
		m_linkedCircle = new GameObject[m_spriteSet.transform.childCount];
		for(int i=0;i<m_spriteSet.transform.childCount;i++){
			m_linkedCircle[i] = m_spriteSet.transform.GetChild(i).gameObject;
		}

		m_idx = 0;
		m_tr = gameObject.transform;
		m_panel = NGUITools.FindInParents<UIScrollView>(gameObject).transform;
		m_spriteRoom.spriteName = m_roomID;
		m_labelRoomName.text = m_subtitle.SetRoomName(m_roomID);

		// Counts the siblings before this card, then subtracts one and wraps -1 to the last
		// circle. Example with 5 circles: sibling position 0 gives -1, which wraps to 4, and
		// position 3 drives circle 2.
		foreach (Transform child in transform.parent){
			if(gameObject.transform == child) break;
			m_idx++;
		}
		m_idx--;
		if(m_idx == -1) m_idx = m_spriteSet.transform.childCount - 1;
	}

	
	// Update is called once per frame
	void LateUpdate () {
		if(!m_isPaused){
			// The card's x inside the panel's space is its own offset plus the panel's; x between
			// 350 and 950 counts as the focused slot.
			m_pos = m_tr.localPosition + m_panel.localPosition;
			if(m_pos.x > 350f && m_pos.x < 950f){
				// m_swh is only set while the card is outside the band, so the sound plays once
				// per entry rather than every frame.
				if(m_swh){
					m_audio.Play();
					m_swh = false;
				}
				// The pulse tween runs only until the card is touched.
				if(!m_isTouched) m_twSca.enabled = true;
				else m_twSca.enabled = false;
				m_button.enabled = true;

				m_spriteRoom.SetDimensions(600, 340);
				m_bxCol.center = m_largeCenter;
				m_bxCol.size = m_largeSize;
				m_outlineTr.localPosition = m_largePos;
				m_wndScript.resizeBox(630, 366);
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle_color";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(47, 50);
				// Locked rooms stay black with a large lock and never become clickable.
				if(!m_roomEnable){
					m_spriteRoom.color = m_disableCol;
					m_spriteRoomName.enabled = false;
					m_labelRoomName.enabled = false;

					m_wndScript.SetBoxColor("disable");
					m_spriteLock.enabled = true;
					m_spriteLock.SetDimensions(183, 215);
					m_isEnable = false;
				}else{
					m_spriteRoom.color = m_enableCol;
					m_spriteLock.enabled = false;
					m_isEnable = true;
					// An unlocked card shows the "touch" box and its name once it is tapped or
					// when it is already the current room.
					if(!m_isTouched && m_roomID != m_nowRoomID){
						m_wndScript.SetBoxColor("enable");
						m_spriteRoomName.enabled = false;
						m_labelRoomName.enabled = false;
					}else{
						m_wndScript.SetBoxColor("touch");
						m_spriteRoomName.enabled = true;
						m_labelRoomName.enabled = true;
					}
				}
			}else{
				// Leaving the band re-arms the sound, disables clicks and clears the touched
				// state, so a card that returns starts untouched.
				m_swh = true;
				m_button.enabled = false;
				m_twSca.enabled = false;
				m_spriteRoom.SetDimensions(400, 216);
				m_bxCol.center = m_smallCenter;
				m_bxCol.size = m_smallSize;
				m_outlineTr.localPosition = m_smallPos;
				m_wndScript.resizeBox(418, 238);
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(34, 36);
				if(!m_roomEnable){
					m_spriteRoom.color = m_disableCol;
					m_wndScript.SetBoxColor("disable");
					m_spriteLock.enabled = true;
					m_spriteLock.SetDimensions(116, 136);
				}else{
					m_spriteRoom.color = m_screenCol;
					m_wndScript.SetBoxColor("enable");
					m_spriteLock.enabled = false;
				}
				m_spriteRoomName.enabled = false;
				m_labelRoomName.enabled = false;
				m_isEnable = false;
				m_isTouched = false;
			}
		}
	}

	void OnClick(){
		// Only the focused, unlocked card responds. Setting the scale back to 1 undoes whatever
		// size the pulse tween left.
		if(m_isEnable){ 
			m_isTouched = true;
			m_tr.localScale = m_oriSca;
			m_btnSelect.SetRoomID(m_roomID);
		}
	}

	public void SetID(string id, bool enable){
		m_roomID = id;
		m_roomEnable = enable;
	}

	/// <summary>
	/// Re-enabling clears the touch and refreshes the current ID, but only after SetID has run.
	/// Here, IDs containing "255_" read the concert hall and all others read the room.
	/// </summary>
	void OnEnable(){
		m_isTouched = false;
		
		if(m_roomID != null){
			if(m_roomID.Contains("255_")){
				m_nowRoomID = m_pracCtrl.GetNowConcertHallID();
			}else{
				m_nowRoomID = m_pracCtrl.GetNowRoomID();
			}
		}		
	}

	/// <summary>
	/// With m_swh cleared, a card re-enabled inside the band stays silent until it leaves the band
	/// and comes back.
	/// </summary>
	void OnDisable(){
		m_swh = false;
	}

	/// <summary>
	/// While the app is paused, LateUpdate skips all layout work.
	/// </summary>
	void OnApplicationPause(bool paused) {
		
		if(paused) {
			m_isPaused = true;	
		}
		else {
			m_isPaused = false;
		}
	}
}
