/*
 * Builds a resizable framed box from nine NGUI sprite children (four corners, four edges and a
 * center fill) and lets callers resize and tint it. Awake allocates the part array and CreateBox
 * instantiates one child per prefab in m_prfBox, laying them out for the inspector width and
 * height. resizeBox repeats the same layout for a new width and height on the existing children,
 * and SetBoxColor tints all nine parts with one of three fixed colors. The top-left corner sits at
 * local (0,0), x grows to the right and y goes negative downward. Both public methods index
 * m_boxParts, so they only work after Awake has filled it.
 */
using UnityEngine;

public class Sprite_MainWndSize : MonoBehaviour
{
    //--------------------------------------------------------
    // Member Param
    //--------------------------------------------------------
    public int m_boxWidth;
    /// <summary>
    /// Total box width and height used by CreateBox only; resizeBox takes its own size and does not
    /// write back into these fields.
    /// </summary>
    public int m_boxHeight;
    /// <summary>
    /// Side length of the corner sprites and thickness of the edge strips; stretched pieces are
    /// sized to the box size minus (2 * m_spriteSize - 4), i.e. 4 pixels more than the gap left by
    /// two sprite sizes.
    /// </summary>
    public int m_spriteSize;
    /// <summary>
    /// Every part gets this same NGUI depth, so the nine pieces draw on one layer.
    /// </summary>
    public int m_depthNum;
    /// <summary>
    /// Needs at least nine prefabs in the order top-left, top, top-right, left, fill, right,
    /// bottom-left, bottom, bottom-right, and each must carry a UISprite because GetComponent
    /// results are used without a check.
    /// </summary>
    public GameObject[] m_prfBox;
    /// <summary>
    /// Instantiated children in the same index order as m_prfBox; the array is sized 10 but only
    /// indices 0 to 8 are filled, so index 9 stays null.
    /// </summary>
    GameObject[] m_boxParts;
    /// <summary>
    /// Tint applied to every part by SetBoxColor("enable").
    /// </summary>
    Color32 m_enableCol = new Color32(216, 136, 67, 255);
    /// <summary>
    /// Tint applied by SetBoxColor("disable").
    /// </summary>
    Color32 m_disableCol = new Color32(253, 246, 217, 255);
    /// <summary>
    /// Tint applied by SetBoxColor("touch"); opaque white.
    /// </summary>
    Color32 m_touchedCol = new Color32(255, 255, 255, 255);
    //--------------------------------------------------------
    // Method
    //--------------------------------------------------------
    void Awake()
    {
        //ボックスを配置
        m_boxParts = new GameObject[10];
        // The array has to exist before CreateBox writes into it, and building in Awake makes the
        // parts available before other scripts' Start methods call resizeBox or SetBoxColor.
        CreateBox();
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    //ボックスを配置
    void CreateBox() {
        // Left-Top
        m_boxParts[0] = NGUITools.AddChild(gameObject, m_prfBox[0]);                                                        //Prefab読込
        // The same local variable is reused for each part below.
        UISprite spriteData = m_boxParts[0].GetComponent<UISprite>();                                                       //Prefabデータ取得
        // Resets the sprite to its native atlas pixel size; corners keep that size, while edges
        // and fill are overridden afterwards by SetDimensions.
        spriteData.MakePixelPerfect();                                                                                      //ピクセルサイズにセット
        spriteData.depth = m_depthNum;                                                                                      //depthセット
        // The top-left corner is the anchor that every other position is measured from.
        spriteData.transform.localPosition = new Vector3(0, 0, 0);                                                          //アンカー座標からズレ位置をセット
        // Top
        m_boxParts[1] = NGUITools.AddChild(gameObject, m_prfBox[1]);
        spriteData = m_boxParts[1].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // The top edge is centered between the two top corners at x = 0 and x = width - size; with
        // width 200 and size 20 that gives x = 90.
        spriteData.transform.localPosition = new Vector3(m_boxWidth * 0.5f - m_spriteSize * 0.5f, 0, 0);
        // With width 200 and size 20 the strip is 200 - (40 - 4) = 164 wide and 20 tall, 4 pixels
        // more than the 160 pixel gap between corners.
        spriteData.SetDimensions(m_boxWidth - (m_spriteSize * 2 - 4), m_spriteSize);                                        //ピクセルサイズ無視して指定のサイズにセット
        // Right-Top
        m_boxParts[2] = NGUITools.AddChild(gameObject, m_prfBox[2]);
        spriteData = m_boxParts[2].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Right column x is width - size, e.g. 180 for width 200 and size 20.
        spriteData.transform.localPosition = new Vector3(m_boxWidth - m_spriteSize, 0, 0);
        // Left
        m_boxParts[3] = NGUITools.AddChild(gameObject, m_prfBox[3]);
        spriteData = m_boxParts[3].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Midway between the top row at y = 0 and the bottom row at y = -height + size; with
        // height 100 and size 20 that gives y = -40.
        spriteData.transform.localPosition = new Vector3(0, -(m_boxHeight * 0.5f) + m_spriteSize * 0.5f, 0);
        // With height 100 and size 20 the strip is 64 tall.
        spriteData.SetDimensions(m_spriteSize, m_boxHeight - (m_spriteSize * 2 - 4));                                       //ピクセルサイズ無視して指定のサイズにセット
        // Fill
        m_boxParts[4] = NGUITools.AddChild(gameObject, m_prfBox[4]);
        spriteData = m_boxParts[4].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Centered on both axes; with 200x100 and size 20 the fill sits at (90, -40) and measures
        // 164 x 64.
        spriteData.transform.localPosition = new Vector3(m_boxWidth * 0.5f - m_spriteSize * 0.5f, -(m_boxHeight * 0.5f) + m_spriteSize * 0.5f, 0);
        spriteData.SetDimensions(m_boxWidth - (m_spriteSize * 2 - 4), m_boxHeight - (m_spriteSize * 2 - 4));
        // Right
        m_boxParts[5] = NGUITools.AddChild(gameObject, m_prfBox[5]);
        spriteData = m_boxParts[5].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(m_boxWidth - m_spriteSize, -(m_boxHeight * 0.5f) + m_spriteSize * 0.5f, 0);
        spriteData.SetDimensions(m_spriteSize, m_boxHeight - (m_spriteSize * 2 - 4));
        // Left-Bottom
        m_boxParts[6] = NGUITools.AddChild(gameObject, m_prfBox[6]);
        spriteData = m_boxParts[6].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Bottom row y is -height + size, e.g. -80 for height 100 and size 20.
        spriteData.transform.localPosition = new Vector3(0, -m_boxHeight + m_spriteSize, 0);
        // Bottom
        m_boxParts[7] = NGUITools.AddChild(gameObject, m_prfBox[7]);
        spriteData = m_boxParts[7].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(m_boxWidth * 0.5f - m_spriteSize * 0.5f, -m_boxHeight + m_spriteSize, 0);
        spriteData.SetDimensions(m_boxWidth - (m_spriteSize * 2 - 4), m_spriteSize);
        // Right-Bottom
        m_boxParts[8] = NGUITools.AddChild(gameObject, m_prfBox[8]);
        spriteData = m_boxParts[8].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(m_boxWidth - m_spriteSize, -m_boxHeight + m_spriteSize, 0);
    }
    /// <summary>
    /// Lays out the existing nine children for a new width and height using the same formulas as
    /// CreateBox, without creating children; it relies on CreateBox having already run.
    /// </summary>
    public void resizeBox(int width, int height) {
        // Left-Top
        UISprite spriteData = m_boxParts[0].GetComponent<UISprite>();                                                       //Prefabデータ取得
        // Calling MakePixelPerfect first returns every piece to native size before the stretched
        // pieces get their new dimensions, so repeated resizes start from the same base.
        spriteData.MakePixelPerfect();                                                                                      //ピクセルサイズにセット
        spriteData.depth = m_depthNum;                                                                                      //depthセット
        spriteData.transform.localPosition = new Vector3(0, 0, 0);                                                          //アンカー座標からズレ位置をセット
        // Top
        spriteData = m_boxParts[1].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // With width 300 and size 20 the top edge moves to x = 140 and is stretched to 264 wide.
        spriteData.transform.localPosition = new Vector3(width * 0.5f - m_spriteSize * 0.5f, 0, 0);
        spriteData.SetDimensions(width - (m_spriteSize * 2 - 4), m_spriteSize);                                        //ピクセルサイズ無視して指定のサイズにセット
        // Right-Top
        spriteData = m_boxParts[2].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // The right corner follows the new width, e.g. x = 280 for width 300.
        spriteData.transform.localPosition = new Vector3(width - m_spriteSize, 0, 0);
        // Left
        spriteData = m_boxParts[3].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // The vertical center of the side strips follows the new height, e.g. y = -90 for height
        // 200 and size 20.
        spriteData.transform.localPosition = new Vector3(0, -(height * 0.5f) + m_spriteSize * 0.5f, 0);
        spriteData.SetDimensions(m_spriteSize, height - (m_spriteSize * 2 - 4));                                       //ピクセルサイズ無視して指定のサイズにセット
        // Fill
        spriteData = m_boxParts[4].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(width * 0.5f - m_spriteSize * 0.5f, -(height * 0.5f) + m_spriteSize * 0.5f, 0);
        // The fill grows on both axes; for 300x200 and size 20 it becomes 264 x 164 at (140, -90).
        spriteData.SetDimensions(width - (m_spriteSize * 2 - 4), height - (m_spriteSize * 2 - 4));
        // Right
        spriteData = m_boxParts[5].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(width - m_spriteSize, -(height * 0.5f) + m_spriteSize * 0.5f, 0);
        spriteData.SetDimensions(m_spriteSize, height - (m_spriteSize * 2 - 4));
        // Left-Bottom
        spriteData = m_boxParts[6].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Bottom corners move to y = -height + size, e.g. -180 for height 200.
        spriteData.transform.localPosition = new Vector3(0, -height + m_spriteSize, 0);
        // Bottom
        spriteData = m_boxParts[7].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        spriteData.transform.localPosition = new Vector3(width * 0.5f - m_spriteSize * 0.5f, -height + m_spriteSize, 0);
        spriteData.SetDimensions(width - (m_spriteSize * 2 - 4), m_spriteSize);
        // Right-Bottom
        spriteData = m_boxParts[8].GetComponent<UISprite>();
        spriteData.MakePixelPerfect();
        spriteData.depth = m_depthNum;
        // Last corner; its position combines the new right column and the new bottom row.
        spriteData.transform.localPosition = new Vector3(width - m_spriteSize, -height + m_spriteSize, 0);
    }
    /// <summary>
    /// Applies one color to all nine parts; the string must match "touch", "enable" or "disable"
    /// exactly, and any other value, including null, leaves the current colors unchanged.
    /// </summary>
    public void SetBoxColor(string type) {
        // Touched state uses opaque white.
        if (type == "touch") {
            UISprite spriteData = m_boxParts[0].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Top
            spriteData = m_boxParts[1].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Right-Top
            spriteData = m_boxParts[2].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Left
            spriteData = m_boxParts[3].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Fill
            spriteData = m_boxParts[4].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Right
            spriteData = m_boxParts[5].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Left-Bottom
            spriteData = m_boxParts[6].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Bottom
            spriteData = m_boxParts[7].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
            // Right-Bottom
            spriteData = m_boxParts[8].GetComponent<UISprite>();
            spriteData.color = m_touchedCol;
        }else if (type == "enable") {
            UISprite spriteData = m_boxParts[0].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Top
            spriteData = m_boxParts[1].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Right-Top
            spriteData = m_boxParts[2].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Left
            spriteData = m_boxParts[3].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Fill
            spriteData = m_boxParts[4].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Right
            spriteData = m_boxParts[5].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Left-Bottom
            spriteData = m_boxParts[6].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Bottom
            spriteData = m_boxParts[7].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
            // Right-Bottom
            spriteData = m_boxParts[8].GetComponent<UISprite>();
            spriteData.color = m_enableCol;
        }else if (type == "disable") {
            UISprite spriteData = m_boxParts[0].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Top
            spriteData = m_boxParts[1].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Right-Top
            spriteData = m_boxParts[2].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Left
            spriteData = m_boxParts[3].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Fill
            spriteData = m_boxParts[4].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Right
            spriteData = m_boxParts[5].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Left-Bottom
            spriteData = m_boxParts[6].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Bottom
            spriteData = m_boxParts[7].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
            // Right-Bottom
            spriteData = m_boxParts[8].GetComponent<UISprite>();
            spriteData.color = m_disableCol;
        }
    }
}
