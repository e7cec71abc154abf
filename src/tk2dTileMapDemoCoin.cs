/*
 * Keeps a sprite animator off until the object's renderer becomes visible to a camera, and
 * switches it off again when no camera sees it.
 */
using UnityEngine;

public class tk2dTileMapDemoCoin : MonoBehaviour
{
	public tk2dSpriteAnimator animator;

    void Awake()
    {
        if (animator == null)
        {
            Debug.LogError("Coin - Assign animator in the inspector before proceeding.");
            enabled = false;
            return;
        }
        
		// Turn the animator off
		animator.enabled = false;
	}
	
	void OnBecameInvisible()
	{
		if (animator != null && animator.enabled)
			animator.enabled = false;
	}
	
	void OnBecameVisible()
	{
		if (animator != null && !animator.enabled)
			animator.enabled = true;
	}
}
