using UnityEngine;

//곡 이름 흐르게 하기 
public class Marquee_SongName : MonoBehaviour {

//곡 이름 글자 몇개 넘어가면 움직일건지 
	/// <summary>
	/// 곡 이름 글자수 몇개 넘어가면 움직일건지 
	/// </summary>
	public int m_length;

//몇초에 1 픽셀 움직일건지 
	/// <summary>
	/// 몇초에 1픽셀 움직일건지 
	/// </summary>
	public float m_time ;

	private string m_songName = string.Empty;
	private UILabel m_label;

	private float m_nowTime = 0f;
	
//추가될 곡 이름 길이	
	private int m_txtLen;
	
	// Use this for initialization
	void Start () {
//곡 이름 UILabel
		m_label = this.gameObject.GetComponent<UILabel> ();
//저장되어 있는 곡 이름 (공백 문자를 추가해줌)
		m_songName = (m_label.text+" ");
//곡 이름의 길이
		m_txtLen = m_songName.Length;

	}
	
	private void FixedUpdate()
	{
		if(m_txtLen > m_length)
		{
			m_nowTime += Time.deltaTime;
			if(m_nowTime > m_time)
			{
				MoveLeft();
				m_nowTime = 0f;
			}
		}

	}


	//곡 이름 흐르게 하기 
	private void MoveLeft()
	{
		m_songName = m_songName.Substring(1) + m_songName.Substring(0, 1);
		m_label.text = m_songName;
	}

//곡 이름 설정
	/// <summary>
	/// 곡 이름 바뀔때마다 셋팅해주기 
	/// </summary>
	public void SetText(string text)
	{
//곡 이름(공백문자 추가)(m_length보다 크면 MoveLeft의 text 갱신)
		m_songName = (text + " ");
//곡 이름의 길이(m_length보다 크면 FixedUpdate의 text 갱신)
		m_txtLen = m_songName.Length;


	}
}
