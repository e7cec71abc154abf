/*
 * Half a second after Start, enables the object's position tween with a bounce-in easing.
 */
using UnityEngine;
using System.Collections;

public class LogoTween : MonoBehaviour
{
	private TweenPosition m_twPos;
	
	// Use this for initialization
	private void Start ()
	{
		m_twPos = gameObject.GetComponent<TweenPosition>();
		StartCoroutine("LogoDown");
	}
	
	private IEnumerator LogoDown()
	{
		yield return new WaitForSeconds(0.5f);
		m_twPos.enabled = true;
		m_twPos.method = UITweener.Method.BounceIn;
	}
}
