/*
 * Lists one character's songs of a chosen difficulty as Btn_Song entries in a grid. MakeCharSong
 * reorders that character's songs by sortNum and keeps those whose globalID has the difficulty
 * character at position 12. It copies the display data to each entry and marks whether the
 * previous song in order reached its goal. The slider is enabled only when more than three entries
 * are made.
 */
using UnityEngine;

public class AddSong : MonoBehaviour
{
	public GameObject m_grid;
	public GameObject m_prfSong;
	public UISlider m_slider;
	public UISprite m_thumb;
	
	private GameObject m_practiceCtrl;
	private CharUpdateData[] m_updateChar;

	/// <summary>
	/// The data is loaded in Awake, so it is ready before any Start in the scene calls
	/// MakeCharSong.
	/// </summary>
	private void Awake()
	{
		m_practiceCtrl = GameObject.FindWithTag("PracticeController");
		m_updateChar = m_practiceCtrl.GetComponent<PracticeController>().GetUpdateChar();
	}
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	public void MakeCharSong(int idx, string difficult)
	{
		while(0 < m_grid.transform.childCount)
		{
			NGUITools.Destroy(m_grid.transform.GetChild(0).gameObject);
		}
		
		// A blank copy is made for every character, but only the entry at idx is filled below.
		CharUpdateData[] tempUpdateChar = new CharUpdateData[m_updateChar.Length];
		
		for(int i=0;i<tempUpdateChar.Length;i++)
		{
			tempUpdateChar[i] = new CharUpdateData();
			tempUpdateChar[i].updateMusic = new MusicUpdateData[m_updateChar[i].updateMusic.Length];
			for(int j=0;j<m_updateChar[i].updateMusic.Length;j++)
			{
				tempUpdateChar[i].updateMusic[j] = new MusicUpdateData();
			}
		}
			
		for(int i=0;i<m_updateChar[idx].updateMusic.Length;i++)
		{
			int tmpSortNum = m_updateChar[idx].updateMusic[i].sortNum;
			
			// sortNum is used as the target slot, so songs land in play order. sortNum values must
			// be distinct and below the song count.
			tempUpdateChar[idx].updateMusic[tmpSortNum] = m_updateChar[idx].updateMusic[i];
		}
			
		int chkNum = 0;
		
		for(int i=0;i<tempUpdateChar[idx].updateMusic.Length;i++)
		{
			if(tempUpdateChar[idx].updateMusic[i].globalID.Substring(12, 1) == difficult)
			{
				GameObject tmpSong = NGUITools.AddChild(m_grid, m_prfSong);
				
				// The name uses the sorted position, so names skip numbers taken by other
				// difficulties.
				tmpSong.name = string.Format("song{0}", i);
				
				Btn_Song tmpScript = tmpSong.GetComponent<Btn_Song>();
				
				tmpScript.globalID = tempUpdateChar[idx].updateMusic[i].globalID;
				tmpScript.instIcon1 = tempUpdateChar[idx].updateMusic[i].instIcon1;
				tmpScript.instIcon2 = tempUpdateChar[idx].updateMusic[i].instIcon2;
				tmpScript.instIcon3 = tempUpdateChar[idx].updateMusic[i].instIcon3;
				tmpScript.instIcon4 = tempUpdateChar[idx].updateMusic[i].instIcon4;
				tmpScript.m_nowRank = tempUpdateChar[idx].updateMusic[i].nowRank;
				tmpScript.completeValue = tempUpdateChar[idx].updateMusic[i].nowComplete;
				tmpScript.goalComplete = tempUpdateChar[idx].updateMusic[i].goalComplete;
				tmpScript.musicID = tempUpdateChar[idx].updateMusic[i].musicID;
				
				CheckSongState(tmpScript, idx, i, tempUpdateChar);
				
				chkNum++;
			}
		}
		
		m_grid.GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		
		if(chkNum > 3)
		{
			m_slider.enabled = true;
			m_thumb.spriteName = "playlist_scrollbar";
		}
		else
		{
			m_slider.enabled = false;
			m_thumb.spriteName = string.Empty;
		}
	}
	
	// 리스트에 생성된 곡들의 Warning 체크
	private void CheckSongState(Btn_Song script, int idx, int i, CharUpdateData[] tempUpdateChar)
	{
		// The first song is always available. Any other song is available only when the previous
		// sorted song's nowComplete fraction, times 100, reaches its goal percent. For example,
		// 0.8 gives 80, which meets a goal of 80.
		if(i-1 >= 0)
		{
			if(tempUpdateChar[idx].updateMusic[i-1].goalComplete <= tempUpdateChar[idx].updateMusic[i-1].nowComplete * 100.0f)
				script.songState = true;
			else
				script.songState = false;
		}
		else {
			script.songState = true;
		}
	}
}
