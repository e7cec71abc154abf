using UnityEngine;


public class Btn_TouchChar : MonoBehaviour {

	public Transform m_grid;				//컨테이너		→ Panel_MyCharList
	private int m_charIdx;					//AreaDatabase charIndex 인원수
	private int m_nowCharIdx;				//내가 누른 캐릭터의 인덱스
	private PracticeController m_pracScript;
	private GameObject[] m_dragChar;		//드래그 가능한 캐릭터 배열

	// Use this for initialization
	void Start () {

		m_pracScript = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
			
		//초기 설정
		m_charIdx = m_pracScript.GetCharIndex();

		//드래그 가능한 캐릭터 설정
		m_dragChar = new GameObject[m_charIdx];

	}


	// Update is called once per frame
	void Update () {
	
	}

	private void OnClick()
	{
		
		if((m_charIdx-1) < (m_nowCharIdx + 2))
		{
			m_dragChar[(m_nowCharIdx - (m_charIdx - 2))].GetComponent<Btn_Char>().ClickChar();
		}
		else
		{
			m_dragChar[(m_nowCharIdx + 2)].GetComponent<Btn_Char>().ClickChar();
		}


	}

	//캐릭터 number 셋팅(Btn_Char.cs의 Start함수에서)
	public void SetDragChar()
	{
		for (int idx = 0; idx < m_charIdx; ++idx)
		{
			m_dragChar[idx] = m_grid.GetChild(idx).gameObject;
		}

	}

	public void SetNowCharIndex(int idx)
	{
		m_nowCharIdx = idx;
	}

}
