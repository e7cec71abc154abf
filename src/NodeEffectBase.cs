using UnityEngine;
using System;

public class NodeEffectBase : MonoBehaviour {

	void Start () {
		tk2dSpriteAnimator m_playerAnimator = GetComponent<tk2dSpriteAnimator>();
    	m_playerAnimator.AnimationCompleted = (Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip>) ((arg1, arg2) => {Destroy (gameObject);});
	}

	void Update () {
	
	}
}
