using UnityEngine;

public class TileController : MonoBehaviour {
	/*==============================
	Member variables
	==============================*/
	#region MemberVariable
	/* public variables (set in the scene) */
	public GameObject m_prfFloor;				//floor tile prefab (AreaFloorPrf with a trigger collider)
	public Vector3 m_startPos;					//world position of tile [0,0]
	public float m_tileSize = 100f;				//distance between two tiles
	
	/* the floor tiles the characters walk on: [i,j], i along x (9), j along z (10) */
	[HideInInspector]
	public GameObject[,] m_arrFloor;
	#endregion
	
	/*==============================
	Initialize
	==============================*/
	#region Initialize
	private void Awake(){
		m_arrFloor = new GameObject[9,10];
		for(int i = 0; i < 9; i++){
			for(int j = 0; j < 10; j++){
				Vector3 pos = m_startPos + new Vector3(i * m_tileSize, 0f, j * m_tileSize);
				m_arrFloor[i,j] = (GameObject)Instantiate(m_prfFloor, pos, Quaternion.identity);
				m_arrFloor[i,j].name = "Floor_" + i + "_" + j;
				m_arrFloor[i,j].transform.parent = transform;
			}
		}
	}
	#endregion
}
