/*
 * Plays a tk2d sprite animation and destroys its GameObject once the animation completes.
 */
using UnityEngine;

public class NodeEffectBase : MonoBehaviour {

	void Start () {
		tk2dSpriteAnimator m_playerAnimator = GetComponent<tk2dSpriteAnimator>();
    	m_playerAnimator.AnimationCompleted = (arg1, arg2) => {Destroy (gameObject);};
	}

	void Update () {
	
	}
}
