/*
 * Title screen controller. It loads saved data, shows the start button only when a save file
 * exists, and keeps the screen awake. It also builds a hidden exit window with texts from the
 * subtitle helper; Escape (the Android back key) plays a sound and shows that window.
 */
using UnityEngine;

public class TitleController : Initializer
{
	public GameObject prfExitWindow;						// 게임종료창
	public AudioClip m_touchSnd;
	
	private GameObject m_exitWindow;						// 생성된 게임종료창
	public GameObject m_startButton;						// StartButton
	
	protected override void Start()
	{
		bool havefile = LoadAllData();
		if(havefile)
			m_startButton.SetActive(true);
		
		m_nowSceneName = "Title";
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	//게임이 종료될때까지 화면 어둡지않게함
		
		// UI Root 아래에 게임종료창을 생성
		m_exitWindow = NGUITools.AddChild( GameObject.Find("UI Root").gameObject, prfExitWindow);
		
		m_exitWindow.transform.FindChild("offset/6_Label_ConfirmText").GetComponent<UILabel>().text = m_subtitle.SetExitMsg();
		m_exitWindow.transform.FindChild("offset/7_Btn_Yes/Label").GetComponent<UILabel>().text = m_subtitle.SetAnswerMsg("yes");
		m_exitWindow.transform.FindChild("offset/8_Btn_No/Label").GetComponent<UILabel>().text = m_subtitle.SetAnswerMsg("no");
		
		m_exitWindow.SetActive(false);
	}
	
	protected override void Update()
	{
		if("Title" == m_nowSceneName)
		{
			if( Input.GetKeyDown(KeyCode.Escape))
			{
				AudioSource.PlayClipAtPoint(m_touchSnd, transform.position);
				m_exitWindow.SetActive(true);
			}
		}
		else
		{
			// Once the shared scene name no longer reads "Title", the controller destroys its own
			// object.
			Destroy(gameObject);
		}
	}
}
