/*
 * Writes two TutorialData strings into the Label_FeverChar and Label_FeverNumber children once at
 * Start; both lookups need those direct children, and each must hold a UILabel.
 */
using UnityEngine;

public class COA_Tutorial7 : MonoBehaviour {
	[SerializeField]private UILabel m_fvCharLabel;
	[SerializeField]private UILabel m_fvNumberLabel;
	
	// Use this for initialization
	void Start () {
		m_fvCharLabel = this.gameObject.transform.FindChild("Label_FeverChar").GetComponent<UILabel>();
		m_fvCharLabel.text = TutorialData.SetTutoriaMsg7_FvCharLabel();

		m_fvNumberLabel = this.gameObject.transform.FindChild("Label_FeverNumber").GetComponent<UILabel>();
		m_fvNumberLabel.text = TutorialData.SetTutoriaMsg7_FvNumberLabel();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
