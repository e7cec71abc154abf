/*
 * Sets the vibration, sync and replay-tutorial labels from TutorialData once at Start, reading
 * each one as a direct child of this object.
 */
using UnityEngine;

public class COA_Tutorial9 : MonoBehaviour {
	[SerializeField]private UILabel m_vibLabel;
	[SerializeField]private UILabel m_syncLabel;
	[SerializeField]private UILabel m_againLabel;
	
	// Use this for initialization
	void Start () {
		m_vibLabel = this.gameObject.transform.FindChild("Label_Vibration").GetComponent<UILabel>();
		m_vibLabel.text = TutorialData.SetTutoriaMsg9_VibLabel();

		m_syncLabel = this.gameObject.transform.FindChild("Label_Sync").GetComponent<UILabel>();
		m_syncLabel.text = TutorialData.SetTutoriaMsg9_SyncLabel();

		// Any inspector value in these fields is replaced by the lookup result before the text is
		// set.
		m_againLabel = this.gameObject.transform.FindChild("Label_AgainTutor").GetComponent<UILabel>();
		m_againLabel.text = TutorialData.SetTutoriaMsg9_AgainLabel();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
