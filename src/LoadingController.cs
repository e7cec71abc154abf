/*
 * Picks the next scene from the inherited m_nowSceneName. Coming from Practice it saves all data
 * and loads the concert scene; coming from Concert it loads the practice scene. StartLoad loads
 * the scene asynchronously and updates the percent label and the bar each frame.
 */
using UnityEngine;
using System.Collections;

public class LoadingController : Initializer
{
	public UISlider progressBar;					// 로딩에 얼마나 걸리는지 표현하는 슬라이드 바
	public UILabel labelText;						// 로딩 퍼센트 표시
	public UILabel commentText;						// 로딩 시 나오는 멘트
	
	private bool m_isLoadGame;
	
	protected override void Start()
	{
		if(m_nowSceneName == "Practice")
		{
			SaveAllData();
			commentText.text = Subtitle.SetSongName(m_nowPlayMusicID) + Subtitle.SetLoadingMsg("goConcert");
			
			// The Windows editor and Android use the _Android scenes, and every other platform
			// uses _iOS.
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android)
				StartCoroutine("StartLoad", "Concert_Android");
			else
				StartCoroutine("StartLoad", "Concert_iOS");
		}
		else if(m_nowSceneName == "Concert")
		{
			commentText.text = Subtitle.SetLoadingMsg("goPractice");
			
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android)
				StartCoroutine("StartLoad", "Practice_Android");
			else
				StartCoroutine("StartLoad", "Practice_iOS");
		}
	}
	
	// 해당 씬 로딩
	public IEnumerator StartLoad(string strSceneName)
	{
		// The flag makes any second StartLoad call do nothing.
		if(!m_isLoadGame)
		{
			m_isLoadGame = true;
			AsyncOperation async = Application.LoadLevelAsync(strSceneName);
			while(!async.isDone)
			{
				float p = async.progress * 100;
				// For example, a progress of 0.456 gives 45.6, which is shown as "46%".
				int pRounded = Mathf.RoundToInt(p);
				labelText.text = pRounded.ToString() + "%";
				progressBar.value = async.progress;
				
				yield return true;
			}
			progressBar.value = 1.0f;
		}
	}
}
