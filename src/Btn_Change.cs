/*
 * On click, restarts the target's scale tween, shows the target and switches the submenu state.
 */
using UnityEngine;

public class Btn_Change : MonoBehaviour
{
	public GameObject m_targetObj;
	public GameObject m_subMenu;
	
	private Btn_SubMenu script;
	private TweenScale m_twSca;
	
	private void Start ()
	{
		script = m_subMenu.GetComponent<Btn_SubMenu>();
		// The target is briefly activated so GetComponentInChildren can find its tween.
		m_targetObj.SetActive(true);
		m_twSca = m_targetObj.GetComponentInChildren<TweenScale>();
		m_targetObj.SetActive(false);
	}
	
	private void OnClick()
	{
		m_twSca.ResetToBeginning();
		m_twSca.enabled = true;
		m_targetObj.SetActive(true);
		
		script.SwitchState();
	}
}
