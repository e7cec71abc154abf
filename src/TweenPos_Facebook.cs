/*
 * Moves this object 295 units down or up over one second through its TweenPosition, starting from
 * its current position with x held at 548.
 */
using UnityEngine;

public class TweenPos_Facebook : MonoBehaviour {

	private TweenPosition m_twPos;
	private Vector3 goToPos;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void BtnDown()
	{
				//페이스북 욕심 버튼 내리기 
		goToPos = new Vector3(548, (this.gameObject.transform.position.y) - 295, 0);
		m_twPos = this.gameObject.GetComponent<TweenPosition>();
		m_twPos.from = this.gameObject.transform.position;
		m_twPos.eventReceiver = gameObject;
		// The named receiver below has an empty body, so finishing the tween triggers nothing
		// further.
		m_twPos.callWhenFinished = "TwPosFinish";
		m_twPos.duration = 1f;
		m_twPos.to = goToPos;

	}

	public void BtnUp()
	{

			//페이스북 욕심 버튼 올리기 

		goToPos = new Vector3(548, (this.gameObject.transform.position.y) + 295, 0);
		// Same setup as BtnDown; only the sign of the 295 offset differs.
		m_twPos = this.gameObject.GetComponent<TweenPosition>();
		m_twPos.from = this.gameObject.transform.position;
		m_twPos.eventReceiver = gameObject;
		m_twPos.callWhenFinished = "TwPosFinish";
		m_twPos.duration = 1f;
		m_twPos.to = goToPos;


	}

	private void TwPosFinish()
	{
	}	


}
