/*
 * Fills three fever-related child labels from TutorialData in Start and then stays idle.
 */
using UnityEngine;

public class COA_Tutorial8 : MonoBehaviour {
	[SerializeField]private UILabel m_fvModeLabel;
	[SerializeField]private UILabel m_fvBonusLabel;
	[SerializeField]private UILabel m_fvGuageLabel;
	
	// Use this for initialization
	void Start () {
		m_fvModeLabel = this.gameObject.transform.FindChild("Label_FeverMode").GetComponent<UILabel>();
		m_fvModeLabel.text = TutorialData.SetTutoriaMsg8_FvModeLabel();

		m_fvBonusLabel = this.gameObject.transform.FindChild("Label_FeverBonus").GetComponent<UILabel>();
		m_fvBonusLabel.text = TutorialData.SetTutoriaMsg8_FvBonusLabel();

		// The child is named Label_FeverGuage with that spelling, so the scene object must carry
		// the same name for the lookup to succeed.
		m_fvGuageLabel = this.gameObject.transform.FindChild("Label_FeverGuage").GetComponent<UILabel>();
		m_fvGuageLabel.text = TutorialData.SetTutoriaMsg8_FvGuageLabel();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
