/*
 * On click, leaves the tutorial: from the Practice_Tutorial scene it opens the platform's practice
 * scene, and from any other scene it opens LoadingPage.
 */
using UnityEngine;

public class Btn_Skip : MonoBehaviour {
    // Use this for initialization
    void Start () {
    
	}
	
	void OnClick () {
        // Android and the Windows editor share the Android practice scene; every other platform
        // takes Practice_iOS.
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Application.loadedLevelName == "Practice_Tutorial")
            {
                Application.LoadLevel("Practice_Android");
            }
            else
            {
                Application.LoadLevel("LoadingPage");
            }
        }
        else
        {
            if (Application.loadedLevelName == "Practice_Tutorial")
            {
                Application.LoadLevel("Practice_iOS");
            }
            else
            {
                Application.LoadLevel("LoadingPage");
            }
        }
	}
}
