/*
 * Fills the four labels of the first tutorial page with texts from TutorialData, once when the
 * page starts.
 */
using UnityEngine;

public class COA_Tutorial1 : MonoBehaviour {
    // データをセットするラベル
    private UILabel m_optionLabel;
    private UILabel m_SNSLabel;
    private UILabel m_SelectLabel;
    private UILabel m_playlistLabel;

    // Use this for initialization
    void Start()
    {
        // Each label is a child found by name under this object; if one is absent, FindChild
        // returns null and GetComponent throws, so the labels after it stay unset.
        m_optionLabel = this.gameObject.transform.FindChild("Label_Option").GetComponent<UILabel>();
        m_optionLabel.text = TutorialData.SetTutoriaMsg1_OptionLabel();

        m_SNSLabel = this.gameObject.transform.FindChild("Label_SNS").GetComponent<UILabel>();
        m_SNSLabel.text = TutorialData.SetTutoriaMsg1_SNSLabel();

        m_SelectLabel = this.gameObject.transform.FindChild("Label_Select").GetComponent<UILabel>();
        m_SelectLabel.text = TutorialData.SetTutoriaMsg1_SelectLabel();

        m_playlistLabel = this.gameObject.transform.FindChild("Label_Playlist").GetComponent<UILabel>();
        m_playlistLabel.text = TutorialData.SetTutoriaMsg1_PlaylistLabel();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
