/*
 * Builds room cards in a wrap-around grid from the practice controller and then sorts the grid by
 * name. It uses GetUpdateRoom when m_roomID is "254" and GetUpdateCon otherwise.
 */
using UnityEngine;

public class AddRoom : MonoBehaviour
{
	public string m_roomID;
	
	public GameObject m_grid;
	public GameObject m_roomCard;
	
	private PracticeController m_practiceCtrl;
	private RoomUpdateData[] m_updateRoom;
	
	private void Start ()
	{
		m_practiceCtrl = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		if("254" == m_roomID)
			m_updateRoom = m_practiceCtrl.GetUpdateRoom();
		else
		{
			m_updateRoom = m_practiceCtrl.GetUpdateCon();
		}
				 
		AddRoomCard();
	}
	
	private void Update ()
	{
	}
	
	// 룸 카드 추가
	private void AddRoomCard()
	{
		// The cards are rotated the same way as the character list. The final two entries become
		// room0 and room1 so they sit before the first entry, and entry i of the rest becomes
		// room(i+2).
		int tmpVar = m_updateRoom.Length - 2;
		for(int i=tmpVar;i<m_updateRoom.Length;i++)
		{
			GameObject tmpCard = NGUITools.AddChild(m_grid, m_roomCard);
			
			tmpCard.GetComponent<Btn_Room>().SetID(m_updateRoom[i].roomID, m_updateRoom[i].roomEnable);
			
			tmpCard.name = string.Format("room{0}", i - tmpVar);
		}
		
		for(int i=0;i<m_updateRoom.Length-2;i++)
		{
			GameObject tmpCard = NGUITools.AddChild(m_grid, m_roomCard);
			tmpCard.GetComponent<Btn_Room>().SetID(m_updateRoom[i].roomID, m_updateRoom[i].roomEnable);
			
			tmpCard.name = string.Format("room{0}", i + 2);
		}
		
		m_grid.GetComponent<UIWrapContent>().SortAlphabetically();
	}
}
