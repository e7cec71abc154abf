/*
 * Loads the stored sync offset into the slider at start, redraws a sign sprite and a digit sprite
 * from the slider value every physics step, and sends each slider change back to
 * PracticeController. The seven offsets -300 to 300 in steps of 100 map onto slider values 0,
 * 0.16, 0.33, 0.5, 0.66, 0.83 and 1.
 */
using UnityEngine;

//음악 동기화 슬라이더(옵션창)
public class Slider_Sync : MonoBehaviour {

	public GameObject m_syncSign;
	public UISprite m_syncNum;

	private UISlider m_mySlider;
	private UISprite m_signSprite;

	private PracticeController m_script;

	// Use this for initialization
	void Start () {
		m_script = GameObject.FindWithTag("PracticeController").GetComponent<PracticeController>();
		m_mySlider = this.gameObject.GetComponent<UISlider>();
		m_signSprite = m_syncSign.GetComponent<UISprite>();

		int nowSync = m_script.GetNowSyncValue();
		// An offset other than these seven leaves the slider at its current value.
		if(nowSync == -300)
		{
			m_mySlider.value = 0f;
		}
		else if(nowSync == -200)
		{
			m_mySlider.value = 0.16f;
		}
		else if(nowSync == -100)
		{
			m_mySlider.value = 0.33f;
		}
		else if(nowSync == 0)
		{
			m_mySlider.value = 0.5f;
		}
		else if(nowSync == 100)
		{
			m_mySlider.value = 0.66f;
		}
		else if(nowSync == 200)
		{
			m_mySlider.value = 0.83f;
		}
		else if(nowSync == 300)
		{
			m_mySlider.value = 1f;
		}
		

		// The handler is added only after the value is set above, so that start-up assignment does
		// not reach OnValueChange.
		EventDelegate.Add(m_mySlider.onChange, OnValueChange);

	}

	private void FixedUpdate()
	{

		// Branches are checked in order; for example 0.16 misses the 0 test, passes 0.17 > value
		// and shows "-" and 2, matching an offset of -200.
		if(m_mySlider.value == 0f)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_-";
			m_syncNum.spriteName = "Opt_sync_3";
		}
		else if(0.17 > m_mySlider.value)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_-";
			m_syncNum.spriteName = "Opt_sync_2";
		}
		else if(0.34 > m_mySlider.value)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_-";
			m_syncNum.spriteName = "Opt_sync_1";
		}
		else if(m_mySlider.value == 0.5)
		{
			m_syncSign.SetActive(false);
			m_syncNum.spriteName = "Opt_sync_0";
		}
		else if(0.67 > m_mySlider.value)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_+";
			m_syncNum.spriteName = "Opt_sync_1";
		}
		else if(0.84 > m_mySlider.value)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_+";
			m_syncNum.spriteName = "Opt_sync_2";
		}
		else if(m_mySlider.value == 1f)
		{
			m_syncSign.SetActive(true);
			m_signSprite.spriteName = "Opt_sync_+";
			m_syncNum.spriteName = "Opt_sync_3";
		}
	}

	//슬라이더 값 변경
	void OnValueChange() 
	{
		// Passes the raw slider fraction, not an offset in steps of 100.
		m_script.SyncValueChange(m_mySlider.value);
	}


}
