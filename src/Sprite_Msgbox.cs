/*
 * Builds a resizable framed box from ten NGUI child sprites and can later lay them out again.
 * Awake instantiates m_prfBox[0..9] under this object into m_boxParts. Parts 0-8 form a 3x3 grid
 * of corners, edges and centre, with the top-left corner at local (0,0) and rows stepping down
 * into negative y. Part 9 sits at the horizontal midpoint near the bottom, one depth above the
 * rest. The three Resize methods reuse the same parts and repeat the layout for a given width and
 * height, either in place, shifted right, or shifted left by 3.5 sprite sizes.
 */
using UnityEngine;

public class Sprite_Msgbox : MonoBehaviour {
	/*==============================
	変数広場
	==============================*/
	#region Member_variable
	/* public変数 */
	public int m_boxWidth;
	/// <summary>
	/// Together with m_boxWidth, this is read only by CreateBox; the Resize methods take width and
	/// height as arguments and never write them back here.
	/// </summary>
	public int m_boxHeight;
	/// <summary>
	/// Side length of a corner sprite; edges stretch to fill the rest, e.g. a 200-wide box with
	/// spriteSize 20 gets top and bottom edges 200 - (40 - 4) = 164 wide.
	/// </summary>
	public int spriteSize;
	/// <summary>
	/// Depth given to parts 0-8; part 9 gets one more, so it draws on top of them.
	/// </summary>
	public int m_depthNum;
	/// <summary>
	/// Needs at least ten prefabs in grid order: 0-2 top row, 3-5 middle row, 6-8 bottom row, each
	/// left to right, then 9; fewer entries throw in Awake.
	/// </summary>
	public GameObject[] m_prfBox;
	
	/* private変数 */
	private GameObject[] m_boxParts;
	
	#endregion
		
	/*==============================
	初期化処理
	==============================*/
	#region Init
	private void Awake(){
		// Sized for exactly ten parts and filled in Awake, so the parts already exist when other
		// scripts' Start methods call a Resize method.
		m_boxParts = new GameObject[10];
		CreateBox();
	}
	
	private void Start () {
	
	}
	
	private void Update () {
	
	}
	
	
	/// <summary>
	/// Each part goes through the same steps: instantiate as a child, MakePixelPerfect to reset it
	/// to its sprite's native size, set depth, place it, and for edges and centre stretch it with
	/// SetDimensions; corners keep their native size.
	/// </summary>
	private void CreateBox(){
		//Boxの設定
		m_boxParts[0] = NGUITools.AddChild(this.gameObject,m_prfBox[0]);
		UISprite m_thisSprite = m_boxParts[0].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// The top-left corner anchors the box at the local origin; every other position is
		// measured from here.
		m_thisSprite.transform.localPosition = new Vector3(0 , 0 , 0);
		
		m_boxParts[1] = NGUITools.AddChild(this.gameObject,m_prfBox[1]);
		m_thisSprite = m_boxParts[1].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// Centred across the top at width/2 - spriteSize/2 with integer division, e.g. width 201
		// and spriteSize 21 give 100 - 10 = 90.
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth / 2 - spriteSize / 2 , 0 , 0);
		// Stretched to the width minus two corners plus 4 pixels, and kept spriteSize tall.
		m_thisSprite.SetDimensions(m_boxWidth - (spriteSize * 2 - 4) , spriteSize);
		
		m_boxParts[2] = NGUITools.AddChild(this.gameObject,m_prfBox[2]);
		m_thisSprite = m_boxParts[2].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// The right corner starts one sprite size in from the box width, e.g. 200 - 20 = 180.
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth - spriteSize , 0 , 0);
		
		m_boxParts[3] = NGUITools.AddChild(this.gameObject,m_prfBox[3]);
		m_thisSprite = m_boxParts[3].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// The middle row sits at -(height/2 - spriteSize/2); y is negated because the box grows
		// downward from the origin.
		m_thisSprite.transform.localPosition = new Vector3(0 , -(m_boxHeight / 2 - spriteSize / 2) , 0);
		// This edge runs vertically, so the stretch applies to the height: height - (2 *
		// spriteSize - 4).
		m_thisSprite.SetDimensions(spriteSize, m_boxHeight - (spriteSize * 2 - 4));
		
		m_boxParts[4] = NGUITools.AddChild(this.gameObject,m_prfBox[4]);
		m_thisSprite = m_boxParts[4].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth / 2 - spriteSize / 2, -(m_boxHeight / 2 - spriteSize / 2) , 0);
		// The centre panel is stretched on both axes by the same rule as the edges, e.g. 200x100
		// with spriteSize 20 gives 164x64.
		m_thisSprite.SetDimensions(m_boxWidth - (spriteSize * 2 - 4), m_boxHeight - (spriteSize * 2 - 4));
		
		m_boxParts[5] = NGUITools.AddChild(this.gameObject,m_prfBox[5]);
		m_thisSprite = m_boxParts[5].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth - spriteSize , -(m_boxHeight / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, m_boxHeight - (spriteSize * 2 - 4));
	
		m_boxParts[6] = NGUITools.AddChild(this.gameObject,m_prfBox[6]);
		m_thisSprite = m_boxParts[6].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// The bottom row is at -height + spriteSize, e.g. -100 + 20 = -80 for a 100-tall box.
		m_thisSprite.transform.localPosition = new Vector3(0 , -m_boxHeight + spriteSize , 0);
		
		m_boxParts[7] = NGUITools.AddChild(this.gameObject,m_prfBox[7]);
		m_thisSprite = m_boxParts[7].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth / 2 - spriteSize / 2, -m_boxHeight + spriteSize , 0);
		m_thisSprite.SetDimensions(m_boxWidth - (spriteSize * 2 - 4), spriteSize);
		
		m_boxParts[8] = NGUITools.AddChild(this.gameObject,m_prfBox[8]);
		m_thisSprite = m_boxParts[8].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth - spriteSize , -m_boxHeight + spriteSize , 0);
		
		m_boxParts[9] = NGUITools.AddChild(this.gameObject,m_prfBox[9]);
		m_thisSprite = m_boxParts[9].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		// One depth above the grid parts, so it is drawn over them.
		m_thisSprite.depth = m_depthNum + 1;
		// Placed at the horizontal midpoint, 9 pixels up from -height; the Resize methods compute
		// this offset from the sprite's own width instead.
		m_thisSprite.transform.localPosition = new Vector3(m_boxWidth / 2 , -m_boxHeight + 9 , 0);
	}
	#endregion
	/*==============================
	次フレーム処理
	==============================*/
	#region NextFrame
	public void ResizeBox(int width , int height){
		UISprite m_thisSprite = m_boxParts[0].GetComponent<UISprite>();
		// MakePixelPerfect first undoes any earlier SetDimensions, so each resize starts from
		// native sizes before edges are stretched again.
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(0 , 0 , 0);
			
		m_thisSprite = m_boxParts[1].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width / 2 - spriteSize / 2 , 0 , 0);
		// Uses the same stretch rule as CreateBox, driven by the argument width rather than
		// m_boxWidth.
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4) , spriteSize);
			
		m_thisSprite = m_boxParts[2].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width - spriteSize , 0 , 0);
			
		m_thisSprite = m_boxParts[3].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(0 , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[4].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width / 2 - spriteSize / 2, -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4), height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[5].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width - spriteSize , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
		
		m_thisSprite = m_boxParts[6].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(0 , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[7].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width / 2 - spriteSize / 2, -height + spriteSize , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4), spriteSize);
		
		m_thisSprite = m_boxParts[8].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(width - spriteSize , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[9].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum + 1;
		// The offset above the bottom comes from part 9's width after MakePixelPerfect: a 30-wide
		// sprite with spriteSize 20 gives -height + 13.
		m_thisSprite.transform.localPosition = new Vector3(width / 2 , -height + (m_thisSprite.width - spriteSize + 3) , 0);
	}
	
	/// <summary>
	/// Same layout as ResizeBox, but parts 0-8 shift right by spriteSize * 3.5, e.g. 70 pixels when
	/// spriteSize is 20, which makes the x values floats.
	/// </summary>
	public void ResizeBoxLeft(int width , int height){
		UISprite m_thisSprite = m_boxParts[0].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) , 0 , 0);
			
		m_thisSprite = m_boxParts[1].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// The integer division inside the parentheses happens before the float shift is added, so
		// odd widths still round down first.
		m_thisSprite.transform.localPosition = new Vector3((spriteSize*3.5f) + (width / 2 - spriteSize / 2) , 0 , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4) , spriteSize);
			
		m_thisSprite = m_boxParts[2].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize*3.5f) + (width - spriteSize) , 0 , 0);
			
		m_thisSprite = m_boxParts[3].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[4].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) + (width / 2 - spriteSize / 2) , -(height / 2 - spriteSize / 2) , 0);
		// The centre gets the same two-axis stretch as in ResizeBox; only its position carries the
		// shift.
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4) , height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[5].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) + (width - spriteSize) , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
		
		m_thisSprite = m_boxParts[6].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[7].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) + (width / 2 - spriteSize / 2) , -height + spriteSize , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4) , spriteSize);
		
		m_thisSprite = m_boxParts[8].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((spriteSize * 3.5f) + (width - spriteSize) , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[9].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum + 1;
		// Part 9's x is width / 2 alone; the 3.5-sprite shift applied to parts 0-8 is not added
		// here.
		m_thisSprite.transform.localPosition = new Vector3(width/2 , -height + (m_thisSprite.width - spriteSize + 3) , 0);
	}
	
	/// <summary>
	/// Mirror of ResizeBoxLeft: parts 0-8 shift left by spriteSize * 3.5, e.g. the top-left corner
	/// lands at x = -70 when spriteSize is 20.
	/// </summary>
	public void ResizeBoxRight(int width , int height){
		UISprite m_thisSprite = m_boxParts[0].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) , 0 , 0);
			
		m_thisSprite = m_boxParts[1].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		// There are no inner parentheses, but / still binds before +, so this gives the same value
		// as ResizeBoxLeft's formula with the shift's sign flipped.
		m_thisSprite.transform.localPosition = new Vector3((-spriteSize*3.5f) + width / 2 - spriteSize / 2 , 0 , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4) , spriteSize);
			
		m_thisSprite = m_boxParts[2].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3((-spriteSize*3.5f) + width - spriteSize , 0 , 0);
			
		m_thisSprite = m_boxParts[3].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[4].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) + width / 2 - spriteSize / 2, -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4), height - (spriteSize * 2 - 4));
			
		m_thisSprite = m_boxParts[5].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) + width - spriteSize , -(height / 2 - spriteSize / 2) , 0);
		m_thisSprite.SetDimensions(spriteSize, height - (spriteSize * 2 - 4));
		
		m_thisSprite = m_boxParts[6].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[7].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) + width / 2 - spriteSize / 2, -height + spriteSize , 0);
		m_thisSprite.SetDimensions(width - (spriteSize * 2 - 4), spriteSize);
		
		m_thisSprite = m_boxParts[8].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum;
		m_thisSprite.transform.localPosition = new Vector3(-(spriteSize * 3.5f) + width - spriteSize , -height + spriteSize , 0);
		
		m_thisSprite = m_boxParts[9].GetComponent<UISprite>();
		m_thisSprite.MakePixelPerfect();
		m_thisSprite.depth = m_depthNum + 1;
		// As in the other resizes, part 9 stays at width / 2, and its offset above the bottom is
		// its width minus spriteSize plus 3.
		m_thisSprite.transform.localPosition = new Vector3(width / 2 , -height + (m_thisSprite.width - spriteSize + 3) , 0);
	}
	#endregion
	
}
