/*
 * Drives one performer on the concert stage. Start caches the material of the child named "Body"
 * and the NodeController found by tag. Each FixedUpdate, once no clip is playing, the character
 * falls back to the "play" clip, and in fever mode it keeps that motion but wears the cheer
 * texture. The set*Tex methods pair a clip with a body texture. Fever-gauge effects are spawned
 * from prefabs as children and kept in private fields so the matching delete method can destroy
 * them. Fever state and gauge value are only stored here for other code to set and read.
 */
using UnityEngine;

public class ConcertCharacter : MonoBehaviour {
	private Material m_material;
	public Texture2D m_idleTex;
	public Texture2D m_playTex;
	public Texture2D m_cheerTex;
	public Texture2D m_disTex;
	//
	// FeverState -> 0:NORMAL
	//				 1:FEVER_1
	//				 2:FEVER_2
	//				 3:FEVER_3
	//				 4:FEVER_4
	//				 5:FEVER_CHANGEWAIT
	private int m_feverState;
	//
	// FeverGaugeVal -> 0.0f 〜 GameControll.feverModeGaugeMax
	//
	private float m_feverGaugeVal;
	//
	// FeverGaugeFull -> FeverGaugeFullObject
	//
	public GameObject m_feverGaugeFull_Chance;
	public GameObject m_feverGaugeFull_Circle_O;
	public GameObject m_feverGaugeFull_Circle_P;
	public GameObject m_feverGaugeFull_Spikes;
	public GameObject m_feverGaugeFull_Text3D;
	private GameObject m_feverGaugeFull_SpikesObj;
	private GameObject m_feverGaugeFull_ChanceObj;
	private GameObject m_feverGaugeFull_CircleObj_O;
	private GameObject m_feverGaugeFull_CircleObj_P;
	private GameObject m_feverGaugeFull_Text3DObj;
	private GameObject m_nodeControllerObj;
	private NodeController m_nodeControllerScript;

	// Use this for initialization
	void Start () {
		m_feverState = 0;
		m_feverGaugeVal = 0.0f;
		// Reading renderer.material gives this renderer its own material instance, so texture
		// swaps change only this character and not others that share the asset.
		m_material = transform.FindChild("Body").renderer.material;
		m_nodeControllerObj = GameObject.FindWithTag("NodeController");
		m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController") as NodeController;
	}
	
	// Update is called once per frame
	void Update () {
	}


	void FixedUpdate () {
		// This is reached only after a non-looping clip, such as a cheer played with
		// WrapMode.Once, has ended; a looping clip keeps isPlaying true, so the fallback never
		// runs.
		if (!animation.isPlaying) {
			if (!m_nodeControllerScript.m_isFeverMode) {
				setPlayTex();
			} else {
				// In fever mode the "play" clip restarts, then setCheerTex(false, true) swaps only
				// the texture, so the character moves as if playing but shows the cheer look.
				setPlayTex();
				setCheerTex(false, true);
			}
		}
	}
	//
	// FeverState -> 0:NORMAL
	//				 1:FEVER_1
	//				 2:FEVER_2
	//				 3:FEVER_3
	//				 4:FEVER_4
	//				 5:FEVER_CHANGEWAIT
	// 
	public void deleteFeverEffectObj_All() {
		// Each field holds only the most recent instance its create method made, so only that
		// instance is destroyed here.
		Destroy(m_feverGaugeFull_SpikesObj);
		Destroy(m_feverGaugeFull_ChanceObj);
		Destroy(m_feverGaugeFull_CircleObj_O);
		Destroy(m_feverGaugeFull_CircleObj_P);
		Destroy(m_feverGaugeFull_Text3DObj);
	}
	public void deleteFeverEffectObj_CircleObj_O() {
		Destroy(m_feverGaugeFull_CircleObj_O);
	}
	public void deleteFeverEffectObj_CircleObj_P() {
		Destroy(m_feverGaugeFull_CircleObj_P);
	}
	public void deleteFeverEffectObj_ChanceObj() {
		Destroy(m_feverGaugeFull_ChanceObj);
	}
	public void deleteFeverEffectObj_SpikesObj() {
		Destroy(m_feverGaugeFull_SpikesObj);
	}
	public void deleteFeverEffectObj_Text3D() {
		Destroy(m_feverGaugeFull_Text3DObj);
	}
	public void createFeverEffectSpikesObj () {
		// The effect is created at the world origin and then parented, so the local position and
		// rotation set next place it relative to the character, turned -90 degrees about X.
		m_feverGaugeFull_SpikesObj = GameObject.Instantiate(m_feverGaugeFull_Spikes, Vector3.zero, Quaternion.identity) as GameObject;
		m_feverGaugeFull_SpikesObj.transform.parent = this.transform;
		m_feverGaugeFull_SpikesObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		m_feverGaugeFull_SpikesObj.transform.localRotation = Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
	}
	public void createFeverEffectChanceObj () {
		m_feverGaugeFull_ChanceObj = GameObject.Instantiate(m_feverGaugeFull_Chance, Vector3.zero, Quaternion.identity) as GameObject;
		m_feverGaugeFull_ChanceObj.transform.parent = this.transform;
		m_feverGaugeFull_ChanceObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		m_feverGaugeFull_ChanceObj.transform.localRotation = Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
	}
	public void createFeverEffectCircleObj_O () {
		m_feverGaugeFull_CircleObj_O = GameObject.Instantiate(m_feverGaugeFull_Circle_O, Vector3.zero, Quaternion.identity) as GameObject;
		m_feverGaugeFull_CircleObj_O.transform.parent = this.transform;
		// The circle effects sit one unit above the character's origin, in local space.
		m_feverGaugeFull_CircleObj_O.transform.localPosition = new Vector3(0.0f, 1.0f, 0.0f);
	}
	public void createFeverEffectCircleObj_P () {
		m_feverGaugeFull_CircleObj_P = GameObject.Instantiate(m_feverGaugeFull_Circle_P, Vector3.zero, Quaternion.identity) as GameObject;
		m_feverGaugeFull_CircleObj_P.transform.parent = this.transform;
		m_feverGaugeFull_CircleObj_P.transform.localPosition = new Vector3(0.0f, 1.0f, 0.0f);
	}
	public void createFeverEffectText3DObj () {
		m_feverGaugeFull_Text3DObj = GameObject.Instantiate(m_feverGaugeFull_Text3D, Vector3.zero, Quaternion.identity) as GameObject;
		m_feverGaugeFull_Text3DObj.transform.parent = this.transform;
		// The text is raised to the CapsuleCollider height minus 30; for example, a height of 180
		// gives a local y of 150. A CapsuleCollider must be on this object.
		m_feverGaugeFull_Text3DObj.transform.localPosition = new Vector3(0.0f, this.GetComponent<CapsuleCollider>().height-30.0f, 0.0f);
	}


	/// <summary>
	/// With onlyTex true, the clip is left as it is and only _MainTex changes; the null check lets
	/// texture calls pass quietly if Start has not cached the material.
	/// </summary>
	public void setIdleTex(bool onlyTex = false) {
		if (!onlyTex) {
			animation.Play("playidle");
		}
		if (m_material != null) {
			m_material.SetTexture("_MainTex",m_idleTex);
		}
	}
	/// <summary>
	/// No wrapMode is set here, so "play" uses whatever mode the last setCheerTex or setDisTex call
	/// left on the Animation component.
	/// </summary>
	public void setPlayTex(bool onlyTex = false) {
		if (!onlyTex) {
			animation.Play("play");
		}
		if (m_material != null) {
			m_material.SetTexture("_MainTex",m_playTex);
		}
	}
	/// <summary>
	/// The wrapMode is set before the clip plays. With isLoop false the cheer ends, and FixedUpdate
	/// then returns the character to "play"; with isLoop true it repeats until another clip is
	/// played.
	/// </summary>
	public void setCheerTex(bool isLoop = false, bool onlyTex = false) {
		if (!isLoop) {
			animation.wrapMode = WrapMode.Once;
		} else {
			animation.wrapMode = WrapMode.Loop;
		}
		if (!onlyTex) {
			animation.Play("cheer");
		}
		if (m_material != null) {
			m_material.SetTexture("_MainTex",m_cheerTex);
		}
	}
	/// <summary>
	/// This works the same way as setCheerTex, but with the "disappoint" clip and texture.
	/// </summary>
	public void setDisTex(bool isLoop = false, bool onlyTex = false) {
		if (!isLoop) {
			animation.wrapMode = WrapMode.Once;
		} else {
			animation.wrapMode = WrapMode.Loop;
		}
		if (!onlyTex) {
			animation.Play("disappoint");
		}
		if (m_material != null) {
			m_material.SetTexture("_MainTex",m_disTex);
		}
	}
	/// <summary>
	/// The value is stored without a range check; the comment above the field lists 0 to 5 as the
	/// meaningful states.
	/// </summary>
	public void setFeverState(int state) {
		m_feverState = state;
	}
	public int getFeverState() {
		return m_feverState;
	}
	public void setFeverGaugeVal(float val) {
		m_feverGaugeVal = val;
	}
	public float getFeverGaugeVal() {
		return m_feverGaugeVal;
	}
}
