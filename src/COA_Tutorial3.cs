/*
 * Fills the image and button labels of the third tutorial page with TutorialData texts once at
 * start.
 */
using UnityEngine;

public class COA_Tutorial3 : MonoBehaviour {
    // データをセットするラベル
    private UILabel m_imgLabel;
    private UILabel m_btnLabel;

    // Use this for initialization
    void Start()
    {
        // Children Label_Image and Label_Button must exist, or calling GetComponent on the null
        // result throws.
        m_imgLabel = this.gameObject.transform.FindChild("Label_Image").GetComponent<UILabel>();
        m_imgLabel.text = TutorialData.SetTutoriaMsg3_ImgLabel();

        m_btnLabel = this.gameObject.transform.FindChild("Label_Button").GetComponent<UILabel>();
        m_btnLabel.text = TutorialData.SetTutoriaMsg3_BtnLabel();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
