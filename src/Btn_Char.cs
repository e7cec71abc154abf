/*
 * Drives one character card in a horizontal carousel from its position on screen. When centered
 * (525 to 875), the card grows, becomes clickable and writes its character's data to the shared
 * name, info, instrument, progress and goal widgets. From 150 to 1250 outside the center it
 * shrinks with distance, and beyond that it takes a fixed small size. Clicking a centered,
 * unlocked card opens song selection and passes its index to the difficulty button and the
 * practice controller.
 */
using UnityEngine;

public class Btn_Char : MonoBehaviour
{
	public AudioClip dragSnd;
	
	private int m_idx;													// 캐릭터카드의 인덱스를 결정하는 변수, 처음부터 순서대로 된다.
	
	private bool m_isEnable;											// 해당캐릭터가 활성화 되어있는지 판단
	private Transform m_tr;												// 현재 게임오브젝트의 Transform
	private Transform m_panel;											// 부모패널의 Transform
		
	private GameObject m_practiceCtrl;
	private GameObject m_spriteSet;
	private GameObject[] m_linkedCircle;
	private GameObject m_selectMusic;
	private GameObject m_spriteCharName;
	private GameObject m_charNameLabel;
	private GameObject m_btnDiffSpr;
	private GameObject m_goalSlider;
	
	private Subtitle m_subtitle;
	
	private UISprite m_spriteChar;										// 현재 프리팹의 UI스프라이트
	private UISprite m_spriteNameC;										// 캐릭터 이름 배경 스프라이트 (Center)
	private UISprite m_spriteNameR;										// 캐릭터 이름 배경 스프라이트 (Right)
	private UISprite m_spriteInst;
	private UILabel m_labelName;
	private UILabel m_labelInfo;
	private UILabel m_labelComplete;
	private UILabel m_labelInstName;
	private UISlider m_completeSlider;
	private UISlider m_goalComplete;
	
	private Vector3 m_pos;												// 부모 패널에 대한 캐릭터카드의 위치를 판단하기 위한 변수
	
	private int m_sizeX;												// 스프라이트 크기 조절_x
	private int m_sizeY;												// 스프라이트 크기 조절_y
	
	private bool m_swh;													// 캐릭터카드가 화면중앙에 왔을때 실행될 이벤트를 결정할 변수
	
	private int m_nameLength;											// 캐릭터이름의 스프라이트 크기를 조절하기 위한 변수
	private string m_charName;											// 캐릭터이름이 이후에 몇글자가 될지 알아보기 위한 변수
	
	/// <summary>
	/// Set while the centered card is clicked open. It stops the pulse tween and keeps LateUpdate
	/// from restoring the name widgets, and it is cleared whenever the card leaves the center.
	/// </summary>
	private bool m_isTouchedChar;
	private bool m_isPaused;											// 핸드폰 잠시 정지는 렉발생시 버그 유발함으로 정지됬을 때 잡힌오류 떄문에 bool로 처리함
	private AudioSource m_audio;
	
	private readonly Vector3 m_oriSca = new Vector3(1f,1f,1f);			// 캐릭터를 선택시 원상태 복귀시키기 위한 상수들
	private readonly Vector3 m_largeSize = new Vector3(311, 420, 1); 	// 박스 콜라이더의 사이즈
	private readonly Vector3 m_smallSize = new Vector3(208,300,1);
	private readonly Color32 m_enableCol = new Color32(255,255,255,255);// 캐릭터 색상을 변경해주기 위한 색상들
	private readonly Color32 m_screenCol = new Color32(80,80,80,255); 
	private readonly Color32 m_disableCol = new Color32(0,0,0,255);
	
	private CharUpdateData[] m_updateChar;								// 캐릭터에 관련된 정보들을 서버로부터 가져온것을 저장
	private Btn_Difficult m_btnDifficult;								// 난이도 버튼
	private Btn_TouchChar m_nameSpr;									// 캐릭터 이름 Nickname Switch
	private Btn_TouchChar m_instIcon;									// 악기Icon Nickname Switch
	private Btn_TouchChar m_charInfo;									// 캐릭터정보 Nickname Switch
	private UIButton m_button;
	private BoxCollider m_bxCol;
	private PracticeController m_pracScript;
	private TweenScale m_twSca;
	
	private void Start ()
	{
		m_spriteChar = transform.FindChild("Sprite").GetComponent<UISprite>();
		m_subtitle = GameObject.FindWithTag("Initializer").GetComponent<Subtitle>();
		m_practiceCtrl = GameObject.FindWithTag("PracticeController");
		m_pracScript = m_practiceCtrl.GetComponent<PracticeController>();
		m_updateChar = m_pracScript.GetUpdateChar();
		
		m_selectMusic = m_pracScript.m_selectMusic;
		m_spriteCharName = m_pracScript.m_spriteCharName;
		m_charNameLabel = m_pracScript.m_charNameLabel;
		m_btnDiffSpr = m_pracScript.m_btnDifficult;
		m_goalSlider = m_pracScript.m_goalSlider;
		m_goalComplete = m_goalSlider.GetComponent<UISlider>();
		m_spriteNameC = m_pracScript.m_charNameC.GetComponent<UISprite>();
		m_spriteNameR = m_pracScript.m_charNameR.GetComponent<UISprite>();
		m_nameSpr = m_spriteNameC.GetComponent<Btn_TouchChar>();
		m_instIcon = m_pracScript.m_instIcon.GetComponent<Btn_TouchChar>();
		m_charInfo = m_pracScript.m_charInfo.GetComponent<Btn_TouchChar>();
		m_labelName = m_charNameLabel.GetComponent<UILabel>();
		
		m_spriteSet = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/2_Sprite_Index");
		
		m_labelInfo = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/5_Label_charInfo").GetComponent<UILabel>();
		m_spriteInst = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/1_SpriteSet/8_Sprite_instrument").GetComponent<UISprite>();
		m_labelInstName = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/6_Label_instName").GetComponent<UILabel>();
		m_completeSlider = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/7_UpperThanDrag/2_ProgressBar").GetComponent<UISlider>();
		m_labelComplete = GameObject.Find("UI Root (2D)/Panel/AnchorPlayList/offset/1_SelectChar/7_UpperThanDrag/2_ProgressBar/Label").GetComponent<UILabel>();

		m_btnDifficult = m_btnDiffSpr.GetComponent<Btn_Difficult>();
		m_button = gameObject.GetComponent<UIButton>();
		m_bxCol = gameObject.GetComponent<BoxCollider>();
		m_twSca = gameObject.GetComponent<TweenScale>();
		
		// The audio source is added at runtime and plays the drag sound when the card reaches the
		// center.
		m_audio = gameObject.AddComponent<AudioSource>();
		m_audio.playOnAwake = false;
		m_audio.clip = dragSnd;
		
		m_linkedCircle = new GameObject[m_spriteSet.transform.childCount];
		for(int i=0;i<m_spriteSet.transform.childCount;i++)
		{
			m_linkedCircle[i] = m_spriteSet.transform.GetChild(i).gameObject;
		}
		
		m_idx = 0;
		
		m_tr = gameObject.transform;
		m_panel = NGUITools.FindInParents<UIScrollView>(gameObject).transform;
		
		foreach(Transform child in transform.parent)
		{
			if(gameObject.transform == child)
			{
				break;
			}
			m_idx++;
		}
		// The grid holds the last two characters first, so subtracting 2 aligns the sibling
		// position with the data. Siblings 0 and 1 wrap to count-2 and count-1; with 6 indicator
		// circles, sibling 1 gives -1, which becomes 5.
		m_idx = m_idx - 2;

		if(m_idx == -1)
			m_idx = m_spriteSet.transform.childCount - 1;
		else if(m_idx == -2)
			m_idx = m_spriteSet.transform.childCount - 2;
	}
	
	// 캐릭터 카드의 위치에 따라 변경되는 사항
	private void LateUpdate ()
	{
		if(!m_isPaused)
		{
			// The panel moves while scrolling, so adding its offset gives the card's place
			// relative to the view.
			m_pos = m_tr.localPosition + m_panel.localPosition;
			if(m_pos.x > 525 && m_pos.x < 875)	// 고정중
			{
				// m_swh is set in every other band, so the sound plays once each time a card
				// enters the center.
				if(m_swh)
				{
					m_audio.Play();
					
					m_swh = false;
				}
				
				if(!m_isTouchedChar)
				{
					m_twSca.enabled = true;					// 커졌다 작아졌다 반복한다.
					
					m_selectMusic.SetActive(false);
					m_spriteCharName.SetActive(true);
					m_charNameLabel.SetActive(true);
					m_btnDiffSpr.SetActive(false);
				}
				else
				{
					m_twSca.enabled = false;
				}
				
				m_button.enabled = true;
				m_spriteChar.SetDimensions(361, 420);			// 캐릭터 이미지 크기는 원본보다 살짝만 크게
				m_bxCol.size = m_largeSize;
				
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle_color";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(47, 50);
				
				// 해당 캐릭터 완료도 참여자 수 max값
				m_completeSlider.value = m_updateChar[m_idx].nowComplete;
				// nowComplete is a 0 to 1 fraction. For example, 0.456 is shown as "45.6%".
				m_labelComplete.text = (m_updateChar[m_idx].nowComplete * 100.0f).ToString("N1") + "%";
				
				// 캐릭터 state에 따라 표기를 다르게 한다.
				if(!m_updateChar[m_idx].charState)
				{
					// 목표 완료도 숨김
					m_goalSlider.SetActive(false);
					
					m_labelName.text = Subtitle.SetCharName("not open");
					m_labelInfo.text = m_subtitle.SetCharInfo("not open");
					m_spriteChar.color = m_disableCol;
					m_spriteInst.spriteName = string.Empty;
					m_labelInstName.text = m_subtitle.SetInstName("not open");
					m_isEnable = false;
				}
				else
				{
					// 목표 완료도 표시
					m_goalSlider.SetActive(true);
					// goalComplete is held as a percent, so unlike nowComplete it is divided by
					// 100 for the slider.
					m_goalComplete.value = m_updateChar[m_idx].goalComplete / 100.0f;
					
					m_labelName.text = Subtitle.SetCharName(m_updateChar[m_idx].charID);
					m_labelInfo.text = m_subtitle.SetCharInfo(m_updateChar[m_idx].charID);
					m_spriteChar.color = m_enableCol;
					m_spriteInst.spriteName = m_updateChar[m_idx].charID;
					m_labelInstName.text = m_subtitle.SetInstName(m_updateChar[m_idx].charID);
					m_isEnable = true;
				}
				
				// All three touch widgets receive the centered index so their handlers act on this
				// character.
				m_nameSpr.SetNowCharIndex(m_idx);
				m_instIcon.SetNowCharIndex(m_idx);
				m_charInfo.SetNowCharIndex(m_idx);
				
				// 캐릭터이름에 따라 이름 스프라이트크기 변경
				m_charName = m_labelName.text;
				m_nameLength = m_charName.Length;
				
				// Odd name lengths round up to even, then the value is capped at 5. For example, 3
				// letters become 4 (width 192), and 7 letters become 8, then 5 (width 240).
				if(m_nameLength % 2 != 0)
				{
					m_nameLength++;
				}
				if(m_nameLength > 5)
				{
					m_nameLength = 5;
				}
				
				m_spriteNameC.SetDimensions(48 * m_nameLength, 110);
				
				// The center sprite and label sit at -800 + 24n, so their left edge stays at -800.
				// The right cap sits at -770 + 48n, just past the center's right edge; for n=4
				// these are -704 and -578.
				m_spriteNameC.transform.localPosition = new Vector3(-800 + (m_nameLength * 24), -90f, 0f);
				m_spriteNameR.transform.localPosition = new Vector3(-770 + (m_nameLength * 48), -90f, 0f);
				m_labelName.transform.localPosition = new Vector3(-800 + (m_nameLength * 24), -90f, 0f);
			}
			else if(m_pos.x >= 150 && m_pos.x <= 525)
			{
				m_swh = true;
				// Size shrinks linearly from 361x420 at x=525. At x=300 it is 304x345, and the
				// collider is 30 narrower.
				m_sizeX = (int) (361f - ((525 - m_pos.x)/4));
				m_sizeY = (int) (420f - ((525 - m_pos.x)/3));
				
				m_twSca.enabled = false;
				
				m_isTouchedChar = false;
				m_tr.localScale = m_oriSca;
				m_button.enabled = false;
				m_spriteChar.SetDimensions(m_sizeX, m_sizeY);
				m_bxCol.size = new Vector3(m_sizeX - 30, m_sizeY, 1f);
				
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(34, 36);
				
				m_isEnable = false;
				if(!m_updateChar[m_idx].charState)
				{
					m_spriteChar.color = m_disableCol;
				}
				else
				{
					m_spriteChar.color = m_screenCol;
				}
			}
			else if(m_pos.x >= 875 && m_pos.x <= 1250)
			{
				m_swh = true;
				// This mirrors the left band, measured from 875. At x=1250 the card is 267x295,
				// close to the fixed 258x300 used beyond that point.
				m_sizeX = (int) (361f - ((m_pos.x - 875f)/4));
				m_sizeY = (int) (420f - ((m_pos.x - 875f)/3));

				m_twSca.enabled = false;
				
				m_isTouchedChar = false;
				m_tr.localScale = m_oriSca;
				m_button.enabled = false;
				m_spriteChar.SetDimensions(m_sizeX, m_sizeY);
				m_bxCol.size = new Vector3(m_sizeX - 30, m_sizeY, 1f);
				
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(34, 36);
				
				m_isEnable = false;
				if(!m_updateChar[m_idx].charState)
				{
					m_spriteChar.color = m_disableCol;
				}
				else
				{
					m_spriteChar.color = m_screenCol;
				}
			}
			else	// 이탈중
			{
				// Outside 150 to 1250 the card takes a fixed small size and collider and is
				// re-armed to play the sound on its next centering.
				m_swh = true;
				m_twSca.enabled = false;
				
				m_isTouchedChar = false;
				m_tr.localScale = m_oriSca;
				m_button.enabled = false;
				m_spriteChar.SetDimensions(258,300);
				m_bxCol.size = m_smallSize;
				
				m_linkedCircle[m_idx].GetComponent<UISprite>().spriteName = "Playlist_circle";
				m_linkedCircle[m_idx].GetComponent<UISprite>().SetDimensions(34, 36);
				
				m_isEnable = false;
				if(!m_updateChar[m_idx].charState)
				{
					m_spriteChar.color = m_disableCol;
				}
				else
				{
					m_spriteChar.color = m_screenCol;
				}
			}
		}
	}

	private void OnClick()
	{
		ClickChar();
	}
	
	public void ClickChar()
	{
		// m_isEnable is true only for a centered, unlocked card. A second click clears
		// m_isTouchedChar, which lets LateUpdate restore the name display and the pulse.
		if(m_isEnable)
		{
			if(!m_isTouchedChar)
			{
				m_selectMusic.SetActive(true);
				m_spriteCharName.SetActive(false);
				m_charNameLabel.SetActive(false);
				m_btnDiffSpr.SetActive(true);
				
				m_btnDifficult.SetIdx(m_idx);
				m_btnDifficult.InitLabel();
				m_isTouchedChar = true;
				m_tr.localScale = m_oriSca;
				
				m_pracScript.SetNowPlaylistCharIndex(m_idx);
			}
			else
			{
				m_isTouchedChar = false;
				m_tr.localScale = m_oriSca;
			}
		}
	}
	
	private void OnEnable()
	{
		// Resetting here makes a reactivated card start closed.
		m_isTouchedChar = false;
	}
	
	private void OnDisable()
	{
		// This stops a card that is re-enabled while centered from replaying the sound until it
		// leaves the center and returns.
		m_swh = false;
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			m_isPaused = true;
		}
		else
		{
			m_isPaused = false;
		}
	}
}
