/*
 * Each FixedUpdate, the text follows its character by projecting the character's world position
 * through the main camera to screen space, then into the NGUI camera's world space, raised by
 * charHeight × 0.0042. Nothing moves until setParentObject is called.
 */
using UnityEngine;

public class FeverGaugeFullText : MonoBehaviour {
	private Transform m_parent;
	private float m_charHeight;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (m_parent != null) {
			Vector3 pos = UnityEngine.Camera.main.WorldToScreenPoint(m_parent.position);
			Vector3 uiPos = UICamera.mainCamera.ScreenToWorldPoint(pos);

			transform.position = new Vector3(uiPos.x, uiPos.y+m_charHeight*0.0042f, 0f);
		}
	}

	public void setParentObject(Transform parent, float charHeight) {
		m_parent = parent;
		m_charHeight = charHeight;
	}
}
