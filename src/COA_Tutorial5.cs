/*
 * Sets the text of four named child labels on the song-selection screen from TutorialData when the
 * object starts; the per-frame Update does nothing.
 */
using UnityEngine;

public class COA_Tutorial5 : MonoBehaviour {
	[SerializeField]private UILabel m_songDifficultLabel;
	[SerializeField]private UILabel m_songCompleteLabel;
	[SerializeField]private UILabel m_selectSongLabel;
	[SerializeField]private UILabel m_playBtnLabel;
	
	// Use this for initialization
	void Start () {
		// Each field is overwritten here, so any label dragged in through the inspector is
		// ignored; a missing child, or one without a UILabel, ends Start with an exception.
		m_songDifficultLabel = this.gameObject.transform.FindChild("Label_SongDifficult").GetComponent<UILabel>();
		m_songDifficultLabel.text = TutorialData.SetTutoriaMsg5_SongDifficultLabel();

		m_songCompleteLabel = this.gameObject.transform.FindChild("Label_SongComplete").GetComponent<UILabel>();
		m_songCompleteLabel.text = TutorialData.SetTutoriaMsg5_SongCompleteLabel();

		m_selectSongLabel = this.gameObject.transform.FindChild("Label_SelectSong").GetComponent<UILabel>();
		m_selectSongLabel.text = TutorialData.SetTutoriaMsg5_SelectSongLabel();

		m_playBtnLabel = this.gameObject.transform.FindChild("Label_PlayButton").GetComponent<UILabel>();
		m_playBtnLabel.text = TutorialData.SetTutoriaMsg5_PlayBtnLabel();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
