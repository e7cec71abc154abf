using UnityEngine;

public class AreaFloorPrf : MonoBehaviour
{
	private bool m_haveItem;					// 플로어 프리팹에 아이템이 존재하는지 확인하기 위한 불 변수
	private bool m_charPos;						// 현재 캐릭터가 위치하고있는지 확인하기 위한 불 변수
	
	private void Start ()
	{
	}
	
	public bool GetHaveItem()
	{
		return m_haveItem;	
	}
	
	public bool GetCharPos()
	{
		return m_charPos;	
	}
	
	public void SetCharPos(bool stat)
	{
		m_charPos = stat;
	}
	
	// 아이템 or 캐릭터가 트리거 영역에 진입했다면 해당 불 변수를 True로 변경
	private void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("DecoItem"))
		{
			m_haveItem = true;
		}
			
		if(col.CompareTag("MovingChar"))
		{
			m_charPos = true;
		}
	}
	
	// 캐릭터가 트리거영역을 빠져나가면 해당 불 변수를 False로 변경
	private void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("MovingChar"))
		{
			m_charPos = false;		
		}
	}
}
