using UnityEngine;

//캐릭터의 하트 보이기
public class MovingHeart : MonoBehaviour {

	private TweenPosition m_twPos;
	private Vector3 goToPos;
	private Vector3 goToSca;

//	0 : 안보임, 1 : 보임
	private Color color = new Color(1f, 1f, 1f ,1f);
	//	isArrive가 true가 되면 알파를 줄여가면서 사라지게하고, false면 알파가 1로 표시되게한다.
	private float alpCol = 1.0f;
	private bool isArrive = false;
	// Use this for initialization
	void Start () {

//		position의 높이를 올려줌. 
		goToPos = new Vector3(0, 200, 0);
		goToSca = new Vector3(80, 80, 80);
		
		
		m_twPos = this.gameObject.GetComponent<TweenPosition>();
		m_twPos.eventReceiver = gameObject;
		m_twPos.callWhenFinished = "TwPosFinish";
		m_twPos.duration = 1f;
		m_twPos.to = goToPos;

		TweenScale.Begin(gameObject, 1f, goToSca);
		
	}

//	도착한 뒤 하트가 서서히 사라지는 현상
	void FixedUpdate()
	{
//		하트 파괴에 대한 코드
		if(isArrive)
		{
			alpCol -= 0.01f;
			color.a = alpCol;
			this.gameObject.renderer.material.color = color;
			if(alpCol < 0)
			{
				Destroy(this.gameObject);
			}
		}
	}

	private void TwPosFinish()
	{
		isArrive = true;
	}

}
