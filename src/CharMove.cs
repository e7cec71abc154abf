using UnityEngine;
using System.Collections;

//캐릭터 걷기
public class CharMove : MonoBehaviour {
//	캐릭터 위치안의 모든 움직일 수 있는 타일인 m_arrFloor(2차원) 
	private GameObject[,] m_arrFloor;

	void Start () {
		m_tr = this.gameObject.transform;
//타일을 행(9개의 i), 렬(10개의 j)로 나누어 넣기
		m_arrFloor = new GameObject[9,10]; 

//타일 배열
		m_arrFloor = GameObject.FindWithTag("PracticeController").GetComponent<TileController>().m_arrFloor;
//캐릭터의 위치가 m_distance보다 가까우면 현재 타일이라고 보고 WhereIAm()함수 실행

		m_anim = this.gameObject.GetComponent<Animation>();

		m_charID = this.gameObject.GetComponent<CharInfo>().charID;
		m_charHeight = this.gameObject.GetComponent<CapsuleCollider>().height;
		m_subTitle = GameObject.FindWithTag("Initializer").GetComponent<Subtitle>();

//캐릭타가 말을 출력하는 체팅창(말풍선)
		m_msgBox = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>().m_charMsgBox;
//처음엔 Box가 꺼져있지만 이런 표현식으로 Box안의 Label을 찾을 수 있다.
		m_msgBox.SetActive(true);
		m_msgLabel = m_msgBox.GetComponentInChildren<UILabel>();
		m_msgScript = m_msgBox.GetComponentInChildren<Sprite_Msgbox>();
		m_msgTr = m_msgBox.transform.FindChild("1_Label").transform;

//자동으로 메세지박스가 꺼짐(메세지박스는 캐릭터 터치했을때 (m_isTouched가 true)인 상태로 만들어짐)
		m_msgBox.SetActive(false);

//캐릭터 자신이 있는 Tile을 찾는 함수
		WhereIAm();
	}
	
	private void WhereIAm()
	{
		m_charSpd = Random.Range(30,51);
		
//		m_distance : 캐릭터와 타일 사이의 거리	
		bool isFinished = false;
		//캐릭터가 바닥의 타일과 matrix(행렬, 배열) 관계에 따라서 내가 위치한 곳을 배열위치 말하기
		for(int _i=0; _i<9; _i++)
		{
			for(int _j=0;_j<10;_j++)
			{
				if(m_distance >= Vector3.Distance(m_arrFloor[_i,_j].transform.position,m_tr.position))
				{
//					i, j 매트릭스(2차원 배열)로 바닥의 타일과 캐릭터의 말풍선 말해주기.
					m_myPos_i = _i;
					m_myPos_j = _j;
					isFinished = true;
					break;
				}
			}
			if(isFinished)
			{
				break;
			}
		}
		
		bool Down = false;
		bool Up = false;
		bool Right = false;
		bool Left = false;

//	캐릭터가 가고싶은 방향을 정하는데, 
		//현재 매트릭스가 0이 아니고, 이동 가능한 타일이면

		//캐릭터의 왼쪽의 타일
		if(m_myPos_i != 0 && m_arrFloor[(m_myPos_i - 1),m_myPos_j].GetComponent<AreaFloorPrf>().GetHaveItem() == false)
		{
			Left = true;
		}
		//캐릭터의 오른쪽의 타일
		if(m_myPos_i != 8 && m_arrFloor[(m_myPos_i + 1),m_myPos_j].GetComponent<AreaFloorPrf>().GetHaveItem() == false)
		{
			Right = true;
		}
		//캐릭터의 위쪽의 타일
		if(m_myPos_j != 9 && m_arrFloor[m_myPos_i,(m_myPos_j + 1)].GetComponent<AreaFloorPrf>().GetHaveItem() == false)
		{
			Up = true;
		}
		//캐릭터의 아래쪽의 타일
		if(m_myPos_j != 0 && m_arrFloor[m_myPos_i,(m_myPos_j - 1)].GetComponent<AreaFloorPrf>().GetHaveItem() == false)
		{
			Down = true;
		}
		
//	캐릭터가 가고 싶은 방향을 정해주는데 특정한 방향만 정해주는게 아니라 랜덤으로 방향정해주기.
		m_destPos = m_arrFloor[m_myPos_i,m_myPos_j].transform.position;
		while(Left || Right || Up || Down)
		{
			int dir = Random.Range(0,4);
			switch(dir)
			{
			case 0: 
				if(Left)
				{
					m_destPos = m_arrFloor[(m_myPos_i - 1),m_myPos_j].transform.position;
					return;
				}
				break;
				
			case 1:
				if(Right)
				{
					m_destPos = m_arrFloor[(m_myPos_i + 1),m_myPos_j].transform.position;
					return;
				}
				break;
				
			case 2:
				if(Up)
				{
					m_destPos = m_arrFloor[m_myPos_i,(m_myPos_j + 1)].transform.position;
					return;
				}
				break;
				
			case 3:
				if(Down)
				{
					m_destPos = m_arrFloor[m_myPos_i,(m_myPos_j - 1)].transform.position;
					return;
				}
				break;
			}
		}
		
	}
	
	private void FixedUpdate()
	{
		if(!m_isPaused)
		{
			if (!m_isTouched && !m_isShowing)
			{
				if (m_anim.IsPlaying("idle"))
				{
					m_anim.Play("walk");
				}
				MoveChar();
			}
			else if (m_isShowing || m_isTouched)
			{
				StopChar();
			}
		}
	}

//	캐릭터가 이동하는 함수 
	private void MoveChar()
	{

//		캐릭터가 움직이다가 특정 타일 a의 특정거리(m_distance)만큼 가까워

		if(Vector3.Distance(m_destPos, m_tr.position) <= m_distance)
		{
			//a타일의 위치를 확인한다.
			WhereIAm();
		}
		else
		{
//		캐릭터가 특정 거리보다 멀어지면 
			//캐릭터가 가야할 방향을 쳐다봄 
			m_tr.rotation = Quaternion.Slerp(m_tr.rotation, Quaternion.LookRotation(m_destPos - m_tr.position), 2.0f * Time.smoothDeltaTime);
			//캐릭터가 특정 속도만큼(m_charSpd) 각각의 타일을 향해 나아감 
			m_tr.Translate(Vector3.forward * m_charSpd * Time.smoothDeltaTime);
		}
	}
	
	private void StopChar()
	{
		if (m_anim.IsPlaying("walk"))
		{
			m_anim.Play("idle");
		}
		m_tr.rotation = m_rotZero;
	}
	
	/// <summary>
	/// Touches the char. PracticeController에서 사용 (캐릭터 터치 애니메이션) 
	/// </summary>
	/// <param name="stat">If set to <c>true</c> stat.</param>
	public void TouchChar(bool stat)
	{
		m_isTouched = stat;
//SetActive(false) : meth. 퍼포먼스 좋다. CPU에 그려지는 방식이 SetActive activeinHierachy 순으로 확인한다. PracticeController에서 활용된다.
		if(m_msgBox.activeInHierarchy)
		{
			m_msgBox.SetActive(false);
		}
		if(m_isTouched)
		{
			StopAllCoroutines();
//			터치가 되면 확률적으로 메세지 또는 하트를 띄워준다.(큰 숫자가 가중치가 클수록 잘나오는 것) 
			int randTouch = Random.Range(0, 10);
//		만약 말을 할 확률이 더 높다면 말을 하고 반대라면 하트모양이 나온다.			
			if(randTouch <= 7)	//80% 말하기
			{
//				TouchChar => m_isTouched = true, ShowMsgBox => 1개의 메세지를 보여줌 
				ShowMsgBox(MsgType.CharTxt);
			}
			else				//20% 하트
			{
				StartCoroutine("ShootHeart");
			}
		}
	}

	//캐릭터에게 하트 날리기
	IEnumerator ShootHeart()
	{
		GameObject emo_heart = (GameObject)Instantiate(m_prfHeart, this.gameObject.transform.position, Quaternion.identity);	//캐릭터 위치에 생성
		emo_heart.transform.parent = this.gameObject.transform;		//캐릭터의 자휴 객체로 만든다 
		//로테이션 값이 해당 객채를 상속을 받아서 생성되기 때문에 캐릭터의 로테이션이 180이므로 emo_heart 또한 180이 된다.
		emo_heart.transform.localRotation = Quaternion.Euler(0, 180, 0);	//로컬로 만든 이유는 상대 좌표
		yield return new WaitForSeconds(2f);			//2초간 대기 
		m_isShowing = false;
		m_isTouched = false;
	}

//	ShowMsgBox => 1개의 메세지를 보여줌.
	public void ShowMsgBox(int txtType)
	{
		StartCoroutine("ShowBox", txtType);
	}

	IEnumerator ShowBox(int txtType)
	{
		m_isShowing = true;
		m_msgBox.SetActive(true);
//		두개의 메세드 중 하나를 보여줌.
		if(txtType == MsgType.CommonTxt)
		{
			m_msgLabel.text = m_subTitle.SetCharMsg("common");
		}
		else if(txtType == MsgType.CharTxt)
		{
			m_msgLabel.text = m_subTitle.SetCharMsg(m_charID);
		}
		
		int txtLine = 0;
		int txtLen = m_msgLabel.text.Length;	//m_msgLabel.text 글자 길이
		string checkTxt = m_msgLabel.text;
		
		if(!checkTxt.Contains("\n"))			//글자수가 적으면 줄바꿈이 필요없기 때문에 조건 체크문을 사용해서 다른 것과 구분
		{
			txtLine = 1;
		}
		else
		{
			int lineNum = checkTxt.IndexOf("\n", 0);			//캐릭터 말풍선 첫번째 줄 넘버의 앞글자
			string subTxt1 = checkTxt.Substring(0, lineNum);	//캐릭터 말풍선 첫번째 줄 메세지
			string subTxt2 = checkTxt.Substring((lineNum + 1), (checkTxt.Length - (lineNum + 1)));		//캐릭터 말풍선 두번째 줄 메세지
			
			if(subTxt2.Length <= subTxt1.Length)
			{
				txtLen = subTxt1.Length;
			}
			else
			{
				txtLen = subTxt2.Length;
			}
			txtLine = 2;
		}
		
		txtLen = (txtLen/3) + 7;
		
//메세지박스의 위치를 정해줌 		
		if(txtLen >= 14 || m_tr.position.z > 500)
		{
			if(m_tr.position.x > -250 && ((m_tr.position.x * -4) < m_tr.position.z || m_tr.position.z > 900))
			{
				MsgBoxLeft(txtLine, txtLen);
			}
			else if(m_tr.position.x < -950 && ((m_tr.position.x * -1) > (m_tr.position.z * 1.1f) || m_tr.position.z > 900))
			{
				MsgBoxRight(txtLine, txtLen);
			}
			else
			{
				MsgBox(txtLine, txtLen);
			}
		}
		else
		{
			MsgBox(txtLine, txtLen);
		}
		
//메세지박스의 위치를 변환시켜 캐릭터 말풍선의 위치 자동 조정해줌
		Vector3 charPos = Camera.main.WorldToScreenPoint(m_tr.position);
		Vector3 msgPos = UICamera.mainCamera.ScreenToWorldPoint(charPos);
		
		if(txtLine == 1)
		{
			if(m_charHeight < 110)
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0042f - 1.1f /m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.00439f - 0.7f / m_tr.position.z);
				}
			}
			else if(m_charHeight < 118)
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0038f - 1.1f / m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.00418f - 0.7f / m_tr.position.z);
				}
			}
			else
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0032f - 1.1f / m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.0037f - 0.7f / m_tr.position.z);
				}
			}
			
		}
		else if(txtLine == 2)
		{
			if(m_charHeight < 110)
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0052f - 1.25f / m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.0054f - 0.78f / m_tr.position.z);
				}
			}
			else if(m_charHeight < 118)
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0046f - 1.21f / m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.0048f - 0.8f / m_tr.position.z);
				}
			}
			else
			{
				if(m_tr.position.z <= 600 )
				{
					msgPos.y += (m_charHeight * 0.0038f - 1.0f / m_tr.position.z);
				}
				else
				{
					msgPos.y += (m_charHeight * 0.0041f - 0.8f / m_tr.position.z);
				}
			}
		}
		if(txtLen <= 10)
		{
			msgPos.x -= (txtLen * 0.03f);
		}
		else
		{
			msgPos.x -= (txtLen * 0.032f);
		}
		msgPos.z = 0;
		
		m_msgBox.transform.position = msgPos;

		yield return new WaitForSeconds(4.5f);
		
		m_msgBox.SetActive(false);
		m_isShowing = false;
		m_isTouched = false;
	}

//메세지박스의 위치 만드는 단계
	private void MsgBox(int txtLine, int txtLen)
	{
		if(txtLine == 1)
		{
			m_msgScript.ResizeBox((txtLen * 38), (txtLine * 90));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 88);
			m_msgTr.localPosition = new Vector3((txtLen * 17.6f), (txtLine * -28), 0);
		}
		else
		{
			m_msgScript.ResizeBox((txtLen * 38), (txtLine * 71));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 69);		
			m_msgTr.localPosition = new Vector3((txtLen * 17.6f), (txtLine * -28), 0);
		}
	}

//Left	
	private void MsgBoxLeft(int txtLine, int txtLen)
	{
		if(txtLine == 1)
		{
			m_msgScript.ResizeBoxLeft((txtLen * 38), (txtLine * 90));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 88);
			m_msgTr.localPosition = new Vector3(140 + (txtLen * 17.2f), (txtLine * -28), 0);
		}
		else
		{
			m_msgScript.ResizeBoxLeft((txtLen * 38), (txtLine * 71));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 69);	
			m_msgTr.localPosition = new Vector3(140 + (txtLen * 17.16f), (txtLine * -28), 0);
		}

	}

//Right
	private void MsgBoxRight(int txtLine, int txtLen)
	{
		if(txtLine == 1)
		{
			m_msgScript.ResizeBoxRight((txtLen * 38), (txtLine * 90));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 88);
			m_msgTr.localPosition = new Vector3((txtLen * 17.16f) - 140, (txtLine * -28), 0);
		}
		else
		{
			m_msgScript.ResizeBoxRight((txtLen * 38), (txtLine * 71));
			m_msgLabel.width = (txtLen * 36);
			m_msgLabel.height = (txtLine * 69);	
			m_msgTr.localPosition = new Vector3((txtLen * 17.16f) - 140, (txtLine * -28), 0);
		}
	}
	
	void OnApplicationPause(bool paused)
	{
		if(paused)
		{
			m_isPaused = true;
		}
		else
		{
			m_isPaused = false;
		}
	}
	
	private Transform m_tr;					//캐릭터 위치
	
//	캐릭터가 말풍선에 나타나는 text(1n)가 담긴 Box(noTouch_chr)
	private GameObject m_msgBox;
	
//	캐릭터와 타일 사이의 거리
	private int m_distance = 16;
	private Transform m_msgTr;
	private UILabel m_msgLabel;
	private Subtitle m_subTitle;
	private Vector3 m_destPos;				//캐릭터가 가고싶어하는 위치 (d:destination)
	private Animation m_anim;
	private string m_charID;
	
//	캐릭터의 위치벡터에 대한 tile의 위치벡터
	private int m_myPos_i;
	private int m_myPos_j;
	
//	캐릭터의 0도 로테이션	
	private Quaternion m_rotZero = Quaternion.Euler(0, 0, 0);
	
//	캐릭터의 속력
	private int m_charSpd;
	
//	캐릭터의 높이
	private float m_charHeight;
	
//	true : 캐릭터를 터치했을때 => 말풍선이 보여준다. 
	private bool m_isTouched = false;
	
//	true : 캐릭터의 메세지창이 떠있을 때
	private bool m_isShowing = false;
//	말풍선 크기 조절 스크립트
	private Sprite_Msgbox m_msgScript;

	private bool m_isPaused = false;
//	하트 애니메이션 attach when touched
	public GameObject m_prfHeart;

}
