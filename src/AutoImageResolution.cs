/*
 * If a UISprite is attached at Start, a zero width or height becomes the screen size and the
 * sprite takes that size; any BoxCollider then gets the same width and height, with depth 1.
 */
using UnityEngine;

public class AutoImageResolution : MonoBehaviour {
	
	public int m_width;
	public int m_height;
	void Start () {
		UISprite sprite = GetComponent("UISprite") as UISprite;
		if(sprite != null){
			if(this.m_width == 0){
				this.m_width = Screen.width;
			}
			if(this.m_height == 0){
				this.m_height = Screen.height;
			}
			sprite.SetDimensions(this.m_width, this.m_height);
		}
		
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		if(boxCollider != null){
			boxCollider.size = new Vector3(this.m_width, this.m_height, 1);
		}
	}
	
	void Update () {
	
	}
}
