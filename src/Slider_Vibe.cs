using UnityEngine;

//진동 설정하기 
public class Slider_Vibe : MonoBehaviour {
	private UISlider m_mySlider;
	private PracticeController m_script;
	// Use this for initialization
	void Start () {

		m_script = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		m_mySlider = this.gameObject.GetComponent<UISlider>();

		bool nowVibe = m_script.GetNowVibeValue();
		if(nowVibe == false)
		{
			m_mySlider.value = 0f;
		}
		else
		{
			m_mySlider.value = 1f;
		}
		

		EventDelegate.Add(m_mySlider.onChange, OnValueChange);

	}

	// Update is called once per frame
	void Update () {
	
	}
	
	//슬라이더 값 변경
	void OnValueChange() 
	{
		if(m_mySlider.value == 0f)
		{
			m_script.SetNowVibeValue(false);
		}
		else
		{
			m_script.SetNowVibeValue(true);
		}
	}
}
