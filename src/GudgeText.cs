/*
 * A floating judgement text. startTweenPosition slides it from one point to another over one
 * second with NGUI's TweenPosition, and TwAlpFinish destroys the object when it is called.
 */
using UnityEngine;

public class GudgeText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	public void TwAlpFinish() {
		Destroy(gameObject);
	}

	//
	// NGUIメソッド
	// Tweenのポジションアニメーションを作成する
	//
	public void startTweenPosition(Vector3 from, Vector3 to) {
		TweenPosition tween = TweenPosition.Begin(this.gameObject, 1f, to);
		tween.from = from;
		tween.to = to;
	}

}
