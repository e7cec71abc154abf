using UnityEngine;

public class Btn_LeftArrow : MonoBehaviour {

	public int m_width;
	public GameObject m_panel;

	// Use this for initialization
	void Start (){}
	
	// Update is called once per frame
	void Update () {}

	void OnClick(){
		float a = m_panel.transform.localPosition.x % m_width;
		float b = m_width - a;
		
		m_panel.GetComponent<UIScrollView>().MoveRelative(new Vector3(b, 0, 0));
	}
}
