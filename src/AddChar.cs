/*
 * Fills a wrap-around NGUI grid with one character card per entry in the practice controller's
 * character data. It then resets the scroll view, starts the controller's playlist coroutine, and
 * turns on dragging for the three touch widgets.
 */
using UnityEngine;

public class AddChar : MonoBehaviour
{
	public GameObject m_grid;
	public GameObject m_charCard;
	
	public Btn_TouchChar m_charName;
	public Btn_TouchChar m_instIcon;
	public Btn_TouchChar m_charInfo;
	
	private PracticeController script;
	private CharUpdateData[] m_updateChar;
	
	private void Start ()
	{
		script = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		m_updateChar = script.GetUpdateChar();
		
		AddCharacter();
	}
	
	private void AddCharacter()
	{
		// The last two entries are added first, as char0 and char1, and the rest follow from char2
		// onward. With 5 entries, entries 3 and 4 become char0 and char1, and entries 0 to 2
		// become char2 to char4.
		int tmpVar = m_updateChar.Length - 2;
		for(int i=tmpVar;i<m_updateChar.Length;i++)
		{
			GameObject tmpSpot = NGUITools.AddChild(m_grid, m_charCard);
			
			tmpSpot.name = string.Format("char{0}", i - tmpVar);
			
			tmpSpot.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "Char" + m_updateChar[i].charID;
		}
		
		for(int i=0;i<m_updateChar.Length-2;i++)
		{
			GameObject tmpSpot = NGUITools.AddChild(m_grid, m_charCard);

			tmpSpot.name = string.Format("char{0}", i + 2);
			
			tmpSpot.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "Char" + m_updateChar[i].charID;
		}
		
		m_grid.GetComponent<UIWrapContent>().SortAlphabetically();
		m_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

		script.StartCoroutine("ShowPlayList");
		
		m_charName.SetDragChar();
		m_instIcon.SetDragChar();
		m_charInfo.SetDragChar();
	}
}
