/*
 * Fills four child labels of this screen once, in Start, each with a string from TutorialData;
 * nothing changes afterwards, so the text stays fixed for the object's life.
 */
using UnityEngine;

public class COA_Tutorial4 : MonoBehaviour {
	[SerializeField]private UILabel m_completeLabel;
	[SerializeField]private UILabel m_arrowLabel;
	[SerializeField]private UILabel m_instLabel;
	[SerializeField]private UILabel m_selectCharLabel;

	// Use this for initialization
	void Start () {
		// FindChild matches a direct child by its exact name, so renaming or nesting a child
		// breaks the lookup, and the next call then throws.
		m_completeLabel = this.gameObject.transform.FindChild("Label_Complete").GetComponent<UILabel>();
		m_completeLabel.text = TutorialData.SetTutoriaMsg4_CompleteLabel();
		
		m_arrowLabel = this.gameObject.transform.FindChild("Label_Arrow").GetComponent<UILabel>();
		m_arrowLabel.text = TutorialData.SetTutoriaMsg4_ArrowLabel();

		m_instLabel = this.gameObject.transform.FindChild("Label_Instrument").GetComponent<UILabel>();
		m_instLabel.text = TutorialData.SetTutoriaMsg4_InstLabel();

		m_selectCharLabel = this.gameObject.transform.FindChild("Label_SelectChar").GetComponent<UILabel>();
		m_selectCharLabel.text = TutorialData.SetTutoriaMsg4_SelectCharLabel();
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
