using UnityEngine;
using Facebook.MiniJSON;	//JSON내용읽기 설정

//옵션 버튼

public class Btn_SubMenu2 : MonoBehaviour {
	/// <summary>
	/// 컨테이너 안의 Sprite_Set을 할당 하세요
	/// </summary>
	public GameObject m_btnSet;

	//true 이면 사운드 on, false 면 off 
	private bool m_swt = false;


	//배경음 온 오프 설정
	private void OnClick()
	{
		if(m_swt == false)
		{
			m_swt = true;
		}
		else
		{
			m_swt = false;
		}
		m_btnSet.SetActive(m_swt);

	}

	//배경음 온오프 스위치
	public void SwitchBool()
	{
		if(m_swt == false)
		{
			m_swt = true;

		}
		else
		{
			m_swt = false;
		}
	}


}
