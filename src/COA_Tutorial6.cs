/*
 * Looks up six child labels by name when the screen starts and writes one TutorialData string into
 * each, covering the gauges, the pause control and the three note kinds; after Start the component
 * does no further work.
 */
using UnityEngine;

public class COA_Tutorial6 : MonoBehaviour {
	[SerializeField]private UILabel m_HPBarLabel;
	[SerializeField]private UILabel m_feverBarLabel;
	[SerializeField]private UILabel m_pauseLabel;
	[SerializeField]private UILabel m_longNodeLabel;
	[SerializeField]private UILabel m_singleNodeLabel;
	[SerializeField]private UILabel m_dragNodeLabel;
	
	// Use this for initialization
	void Start () {
		// These steps run in order and none is guarded, so if one child is missing, the labels
		// after it keep their scene text.
		m_HPBarLabel = this.gameObject.transform.FindChild("Label_HPBar").GetComponent<UILabel>();
		m_HPBarLabel.text = TutorialData.SetTutoriaMsg6_HPBarLabel();

		m_feverBarLabel = this.gameObject.transform.FindChild("Label_FeverBar").GetComponent<UILabel>();
		m_feverBarLabel.text = TutorialData.SetTutoriaMsg6_FeverBarLabel();

		m_pauseLabel = this.gameObject.transform.FindChild("Label_Pause").GetComponent<UILabel>();
		m_pauseLabel.text = TutorialData.SetTutoriaMsg6_PauseLabel();

		m_longNodeLabel = this.gameObject.transform.FindChild("Label_LongNode").GetComponent<UILabel>();
		m_longNodeLabel.text = TutorialData.SetTutoriaMsg6_LongNodeLabel();

		m_singleNodeLabel = this.gameObject.transform.FindChild("Label_SingleNode").GetComponent<UILabel>();
		m_singleNodeLabel.text = TutorialData.SetTutoriaMsg6_SingleNodeLabel();

		// Child names here, such as Label_DragNode, must match the scene hierarchy exactly.
		m_dragNodeLabel = this.gameObject.transform.FindChild("Label_DragNode").GetComponent<UILabel>();
		m_dragNodeLabel.text = TutorialData.SetTutoriaMsg6_DragNodeLabel();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
