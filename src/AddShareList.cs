/*
 * Rebuilds a two-column list of achievements that have not been shared yet, using the practice
 * controller's character data. MakeShareList clears the grid and pushes one comma-separated record
 * per achievement onto a stack, beginning with a kind number. It then pops the records two per row
 * into Btn_ShareContent slots and switches scrolling on or off by the record count. Because a
 * stack is used, the kinds pushed last (unlocked characters) are shown first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AddShareList : MonoBehaviour
{
	public GameObject m_grid;
	public GameObject m_prfShareContent;
	public UISlider m_slider;
	public UISprite m_sliderImg;
	
	private Transform m_tr;
	private PracticeController m_pracScript;
	private Stack<string> m_shareStack = new Stack<string>();
	private CharUpdateData[] m_updateChar;
	
	private void Start ()
	{
		m_pracScript = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		m_updateChar = m_pracScript.GetUpdateChar();
		m_tr = m_grid.transform;
		
		MakeShareList();
	}
	
	public void MakeShareList()
	{
		while (m_tr.childCount > 0)
		{
			NGUITools.Destroy(m_tr.GetChild(0).gameObject);
		}
		
		for(int i=0;i<m_updateChar.Length;i++)
		{
			for(int j=0;j<m_updateChar[i].updateMusic.Length;j++)
			{
				if(m_updateChar[i].updateMusic[j].bestScore > 0 && !m_updateChar[i].updateMusic[j].isShared)
				{
					// A kind 4 record carries musicID, best score and globalID for each song that
					// has a score above zero and is not yet shared.
					PushStack("4," + m_updateChar[i].updateMusic[j].musicID + "," + m_updateChar[i].updateMusic[j].bestScore + "," + m_updateChar[i].updateMusic[j].globalID);
				}
			}
		}
		
		for(int i=0;i<m_updateChar.Length;i++)
		{
			for(int j=0;j<m_updateChar[i].eachMusicComplete.Length;j++)
			{
				// Song completion j owns three shareMusicComp flags starting at j*3, one for each
				// threshold of 90, 95 and 100 percent. For example, j=2 at 0.96 pushes levels 1
				// and 2 with flag indices 6 and 7.
				if(m_updateChar[i].eachMusicComplete[j] * 100f >= 90 && !m_updateChar[i].shareMusicComp[(j * 3)])
				{
					PushStack("3,1," + m_updateChar[i].updateMusic[j * 3].musicID + "," + (j * 3));
				}
				if(m_updateChar[i].eachMusicComplete[j] * 100f >= 95 && !m_updateChar[i].shareMusicComp[(j * 3) + 1])
				{
					PushStack("3,2," + m_updateChar[i].updateMusic[j * 3].musicID + "," + (j * 3 + 1));
				}
				if(m_updateChar[i].eachMusicComplete[j] * 100f >= 100 && !m_updateChar[i].shareMusicComp[(j * 3) + 2])
				{
					PushStack("3,3," + m_updateChar[i].updateMusic[j * 3].musicID + "," + (j * 3 +2));
				}
			}
		}
		
		for(int i=0;i<m_updateChar.Length;i++)
		{
			// Character completion thresholds of 70, 85 and 95 percent map to shareCharComp flags
			// 0, 1 and 2.
			if(m_updateChar[i].nowComplete * 100f >= 70 && !m_updateChar[i].shareCharComp[0])
			{
				PushStack("2,1," + m_updateChar[i].charID + ",0");
			}
			if(m_updateChar[i].nowComplete * 100f >= 85 && !m_updateChar[i].shareCharComp[1])
			{
				PushStack("2,2," + m_updateChar[i].charID + ",1");
			}
			if(m_updateChar[i].nowComplete * 100f >= 95 && !m_updateChar[i].shareCharComp[2])
			{
				PushStack("2,3," + m_updateChar[i].charID + ",2");
			}
		}
		
		for(int i=0;i<m_updateChar.Length;i++)
		{
			if(m_updateChar[i].charState && !m_updateChar[i].isShared)
			{
				PushStack("1," + m_updateChar[i].charID);
			}
		}
		
		int tmpLoop = 0;
		int size = m_shareStack.Count;
		
		// The row count is rounded up. Five records give 3 rows, and the last row gets "none" in
		// its second slot.
		if(m_shareStack.Count % 2 == 0)
		{
			tmpLoop = m_shareStack.Count / 2;
		}
		else
		{
			tmpLoop = (m_shareStack.Count / 2) + 1;
		}
			
		for(int i=0;i<tmpLoop;i++)
		{
			GameObject tmpParent = NGUITools.AddChild(m_grid, m_prfShareContent);
			
			Btn_ShareContent child1 = tmpParent.transform.FindChild("Content1").GetComponent<Btn_ShareContent>();
			Btn_ShareContent child2 = tmpParent.transform.FindChild("Content2").GetComponent<Btn_ShareContent>();
			
			child1.SetData(m_shareStack.Pop());
			
			if(m_shareStack.Count != 0)
				child2.SetData(m_shareStack.Pop());
			else
				child2.SetData("none");
		}
		
		m_grid.GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

		
		// Fewer than three records fit in one row, so the scroll view and slider are disabled and
		// the scrollbar sprite is cleared.
		if(size < 3)
		{
			m_grid.transform.parent.GetComponent<UIScrollView>().enabled = false;
			m_slider.enabled = false;
			m_sliderImg.spriteName = string.Empty;
		}
		else
		{
			m_grid.transform.parent.GetComponent<UIScrollView>().enabled = true;
			m_slider.enabled = true;
			m_sliderImg.spriteName = "playlist_scrollbar";
		}
	}

	private void PushStack(string _data)
	{
		m_shareStack.Push(_data);
	}
}
