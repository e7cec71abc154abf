/*
 * Toggles the button set's visibility on each click. When closing, if the SNS submenu's set is
 * open, it hides that set and flips the submenu's own flag so the two stay in step.
 */
using UnityEngine;

public class Btn_SubMenu : MonoBehaviour {

	public GameObject m_btnSet;
	public GameObject m_snsSet;

	private bool m_swh;
	private Btn_SubMenu2 m_subMenu2;

	void Start(){
		m_subMenu2 = m_snsSet.GetComponent<Btn_SubMenu2>();
	}

	void OnClick(){
		SwitchState();
	}
	
	public void SwitchState(){
		if(!m_swh){
			m_swh = true;
		}else{
			m_swh = false;
			if(m_subMenu2.m_btnSet.activeInHierarchy){
				m_subMenu2.SwitchBool();
				m_subMenu2.m_btnSet.SetActive(false);
			}
		}
		
		m_btnSet.SetActive(m_swh);
	}
	
	public void SwitchBool(){

		if(!m_swh) m_swh = true;
		else m_swh = false;
		
	}
}
