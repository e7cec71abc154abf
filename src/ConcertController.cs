/*
 * Rotates the stage cameras during a concert. Start takes the camera group under the child whose
 * index is the room size of the current concert, and orders its cameras by the digit their names
 * end with. The setCameraController coroutine activates one camera and waits for its run time. It
 * then deactivates that camera, picks a random next one and starts itself again; while the fever
 * count is non-zero, only the first four cameras can be picked. The other public methods halt or
 * resume that chain and pass calls on to the CameraController of the current camera. The constants
 * hold the judgement windows, the score, combo, life and fever tuning, and the result-rank
 * thresholds.
 */
using UnityEngine;
using System.Collections;
using System;

public class ConcertController : Initializer {
	//
	// Node判定用の判定範囲アルファ値
	// ※定数
	//
	protected const float m_cf_nodeAlphaJudge_Perfect = 0.90f;
	protected const float m_cf_nodeAlphaJudge_Great = 0.80f;
	protected const float m_cf_nodeAlphaJudge_Good = 0.70f;
	protected const float m_cf_nodeAlphaJudge_Bad = 0.50f;
	//
	// 開始演出の遅延判定 -> これ以下の場合はまだアルファ値の判定を行わない
	//
	[HideInInspector]
	public const float m_cf_startDelayAlpha = 0.10f;
	//
	// 成功か失敗か判別するアルファ値 -> これ以下の場合は無条件に失敗
	//
	[HideInInspector]
	public const float m_cf_gudgeLimitAlpha = 0.50f;
	//
	// NodeLongLine.cs -> pushBar: the height below which a held long note misses
	//
	[HideInInspector]
	public const float m_cfPushBarLimit = -250f;
	//
	// NodeLongLine.cs -> pushBar: how fast the bar shrinks while held
	//
	[HideInInspector]
	public const float m_cfPushBarSpeed = 500f;

	//
	// Node判定用の判定位置に対して許容されるズレ
	// ※定数
	//
	protected const float m_cf_nodePosJudge_Perfect = 20.0f;
	protected const float m_cf_nodePosJudge_Great = 40.0f;
	protected const float m_cf_nodePosJudge_Good = 80.0f;
	protected const float m_cf_nodePosJudge_Bad = 160.0f;
	//
	// Nodeの判定1つに対する点数の倍率
	// ※定数
	//
	protected const float m_cf_nodeOnceScoreRatio_Perfect = 1.0f;
	protected const float m_cf_nodeOnceScoreRatio_Great = 0.85f;
	protected const float m_cf_nodeOnceScoreRatio_Good = 0.60f;
	protected const float m_cf_nodeOnceScoreRatio_Bad = 0.40f;
	protected const float m_cf_nodeOnceScoreRatio_Miss = 0.00f;
	//
	// 演奏開始時のライフゲージの割合
	// ※定数
	//
	protected const float m_cf_playStartLifeValue = 0.5f;
	//
	// 演奏中のライフゲージの増減値
	// ※定数
	//
	protected const float m_cf_playLifeValueOnce_Perfect = 0.02f;
	protected const float m_cf_playLifeValueOnce_Great = 0.01f;
	protected const float m_cf_playLifeValueOnce_Good = 0.005f;
	protected const float m_cf_playLifeValueOnce_Bad = -0.02f;
	protected const float m_cf_playLifeValueOnce_Miss = -0.05f;
	//
	// 毎回取得できるフィーバーゲージ量
	//
	protected const float m_cf_getOnceFeverGauge_Perfect = 0.04f;
	protected const float m_cf_getOnceFeverGauge_Great = 0.02f;
	protected const float m_cf_getOnceFeverGauge_Good = 0.01f;
	//
	// フィーバーモードの倍率(段階ごとの倍率)
	// ※定数
	//
	protected const int m_cf_feverModeScoreMultiple_1 = 2;
	protected const int m_cf_feverModeScoreMultiple_2 = 4;
	protected const int m_cf_feverModeScoreMultiple_3 = 8;
	protected const int m_cf_feverModeScoreMultiple_4 = 16;
	/// <summary>
	/// The multipliers double at each step: 2, 4, 8 and 16.
	/// </summary>
	protected int[] m_feverModeScoreMultiple_Array = {m_cf_feverModeScoreMultiple_1, m_cf_feverModeScoreMultiple_2, m_cf_feverModeScoreMultiple_3, m_cf_feverModeScoreMultiple_4};
	//
	// 点数の最大値
	//
	protected const int m_ci_nodeTotalScoreMax = 240000;
	//
	// コンボ数の値に対する加算倍率
	//
	protected const int m_cf_comboScoreValueBase = 80000;
	protected const int m_cf_comboScoreValueAdd_50_99 = 10000;
	protected const int m_cf_comboScoreValueAdd_100_149 = 30000;
	protected const int m_cf_comboScoreValueAdd_150_199 = 50000;
	protected const int m_cf_comboScoreValueAdd_200_249 = 70000;
	protected const int m_cf_comboScoreValueAdd_250_299 = 90000;
	protected const int m_cf_comboScoreValueAdd_300_349 = 150000;
	protected const int m_cf_comboScoreValueAdd_350_399 = 220000;
	protected const int m_cf_comboScoreValueAdd_400 = 300000;
	//
	// ResultScreenでのスコアランク判定基準
	// ※定数
	//
	protected const float m_cf_resultScoreRankMark_S = 0.9f;
	protected const float m_cf_resultScoreRankMark_A = 0.7f;
	protected const float m_cf_resultScoreRankMark_B = 0.4f;
	protected const float m_cf_resultScoreRankMark_C = 0.2f;
	//
	// フィーバーの時間
	// ※定数
	//
	protected const float m_cf_feverEndTime = 7000.0f;
	protected const float m_cf_feverDefenseTime = 1000.0f;

	private GameObject[] m_cameraControList;
	private int m_nowCameraNum;
	private int m_playCameraMax;
	private bool m_isCameraControStop;
	private RoomUpdateData m_conertUpdateData;
	private GameObject m_nodeControllerObj;
	private NodeController m_nodeControllerScript;

	// Use this for initialization
	protected override void Start () {
		SetFacebookNotice ();
		m_conertUpdateData = FindConcertUpdateDataByID (m_nowConcertID);
		int roomSize = m_conertUpdateData.roomSizeIndex;
		// The array size equals the number of cameras in the group chosen by roomSizeIndex.
		m_cameraControList = new GameObject[this.transform.GetChild(roomSize).transform.childCount];
		GameObject con_obj;
		int con_objNum = 0;
		for (int i=0; i<m_cameraControList.Length; i++) {
			con_obj = this.transform.GetChild(roomSize).transform.GetChild(i).gameObject;
			// Each camera name must end in a distinct digit from 1 to the camera count. For
			// example, "Cam3" goes into slot 2. A non-digit ending makes Convert throw, and a
			// digit above the count runs past the array.
			con_objNum = Convert.ToInt32(con_obj.name.Substring(con_obj.name.Length-1, 1));
			m_cameraControList[con_objNum-1] = con_obj;
		}
		m_playCameraMax = m_cameraControList.Length;
		m_nodeControllerObj = GameObject.FindWithTag("NodeController");
		m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController") as NodeController;
	}


	/// <summary>
	/// The coroutine is started by name and restarts itself instead of looping, so
	/// StopAllCoroutines in the other methods ends the whole chain.
	/// </summary>
	public IEnumerator setCameraController (int num = 0) {
		startCameraMove(num);
		CameraController scriptCamera = m_cameraControList[num].GetComponent("CameraController") as CameraController;
		yield return new WaitForSeconds(scriptCamera.getCameraRunTime());
		// reSetCameraMove sets this flag without stopping coroutines, so a wait already pending
		// ends here without switching cameras.
		if(m_isCameraControStop) {
			yield return null;
		} else {
			m_cameraControList[num].SetActive(false);
			if (m_nodeControllerScript.m_feverFullCountNow != 0) {
				// Random.Range with ints excludes the maximum, so fever picks camera 0 to 3; this
				// needs at least four cameras in the group.
				m_playCameraMax = 4;
			} else {
				m_playCameraMax = m_cameraControList.Length;
			}
			m_nowCameraNum = UnityEngine.Random.Range(0, m_playCameraMax);
			StartCoroutine("setCameraController", m_nowCameraNum);
		}
	}
	//
	// カメラコントローラーメソッド
	// フィーバー開始時のみ使用する
	//
	public void stopCameraMove() {
		// Stopping the coroutines cancels the pending switch; the current camera stays active but
		// stops moving.
		StopAllCoroutines();
		m_isCameraControStop = true;
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		scriptCamera.stopCameraMove();
	}
	//
	// カメラコントローラーメソッド
	// フィーバー開始時のみ使用する
	//
	public void startCameraMove(int num) {
		m_isCameraControStop = false;
		m_cameraControList[num].SetActive(true);
		CameraController scriptCamera = m_cameraControList[num].GetComponent("CameraController") as CameraController;
		scriptCamera.startCameraMove();
	}
	//
	// カメラコントローラーメソッド
	// フィーバー開始時のみ使用する
	//
	public void reSetCameraMove() {
		// Camera 0 becomes active and stopped. Any pending setCameraController still finishes its
		// wait, but the flag then stops it from switching.
		m_isCameraControStop = true;
		m_cameraControList[m_nowCameraNum].SetActive(false);
		m_nowCameraNum = 0;
		m_cameraControList[m_nowCameraNum].SetActive(true);
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		scriptCamera.stopCameraMove();
	}
	//
	// カメラコントローラーメソッド
	// フィーバー終了時のみ使用する
	//
	public void reStartCameraMove() {
		// Existing chains are stopped first so that two rotation loops never run at once.
		StopAllCoroutines();
		m_isCameraControStop = false;
		m_cameraControList[m_nowCameraNum].SetActive(false);
		if (m_nodeControllerScript.m_feverFullCountNow != 0) {
			m_playCameraMax = 4;
		} else {
			m_playCameraMax = m_cameraControList.Length;
		}
		m_nowCameraNum = UnityEngine.Random.Range(0, m_playCameraMax);
		// StartCoroutine runs setCameraController up to its first yield right away, so the chosen
		// camera is already active and started when reStartCameraMove is called on it below.
		StartCoroutine("setCameraController", m_nowCameraNum);
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		scriptCamera.reStartCameraMove();
	}
	//
	// カメラコントローラーメソッド
	// フィーバー開始時のみ使用する
	// フィーバー中のキャラクターの点滅演出用カメラ
	//
	public void setFeverFullCamera(Transform parent) {
		// The rotation is halted so that the fever-full camera framing around the given parent is
		// not replaced by the next random switch.
		StopAllCoroutines();
		m_isCameraControStop = true;
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		scriptCamera.setFeverFullCamera(parent);
	}
	//
	// カメラコントローラーメソッド
	//
	public GameObject getCameraMovePos(int index) {
		// The index is passed unchanged to the current camera's CameraController; the result
		// depends on which camera is active now.
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		return scriptCamera.getCameraMovePos(index);
	}
	//
	// カメラコントローラーメソッド
	// 一定時間待ってもタッチ演出が行われなかった場合は
	// 一番最初のカメラのPosに戻す
	//
	public void setDefaultCameraPos() {
		CameraController scriptCamera = m_cameraControList[m_nowCameraNum].GetComponent("CameraController") as CameraController;
		scriptCamera.setDefaultCameraPos();
	}
}
