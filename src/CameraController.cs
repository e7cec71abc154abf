/*
 * Moves the main camera round a loop of viewpoints given by this object's children, tweening each
 * leg with the duration and delay in m_cameraInfo at the current index. A finished tween calls
 * TwTransFinish, which advances both indices and starts the next leg, so the loop runs until
 * stopped. For a full-fever bonus the tween is paused and the camera is parked at a fixed local
 * pose under a given parent. Two seconds later it either snaps to a default pose or asks the
 * ConcertController to restart movement.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

    private GameObject m_mainCamera;
    private GameObject[] m_cameraPosList;
    private TweenTransform m_twTrans;
    private int m_nowCameraIndex;
    private int m_nextCameraIndex = 1;

    public cameraInfo[] m_cameraInfo;

    [System.Serializable]
    public class cameraInfo {
        public float duration = 5.0f;
        public float delay =  1.0f;
    }

    private float m_cameraRunTime;

    private GameObject m_nodeControllerObj;
    private NodeController m_nodeControllerScript;

    
    //Full Fever演出
    Vector3 m_feverFullCameraPos = new Vector3(0.0f, 120.0f, 800.0f);
    Vector3 m_feverFullCameraRot = new Vector3(5.0f, 180.0f, 0.0f);

    Vector3 m_defaultCameraPos = new Vector3(-10.0f, 262.0f, 1000.0f);
    Vector3 m_defaultCameraRot = new Vector3(10.5f, 180.0f, 0.0f);

    void Awake() {
        // Viewpoints are the children in hierarchy order, and that order is the path the camera
        // follows.
        m_cameraPosList = new GameObject[this.transform.childCount];
        for (int i = 0; i < m_cameraPosList.Length; i++) {
            m_cameraPosList[i] = this.transform.GetChild(i).gameObject;
        }

        m_mainCamera = Camera.main.gameObject;
        m_twTrans = m_mainCamera.GetComponent("TweenTransform") as TweenTransform;
        m_twTrans.eventReceiver = this.gameObject;
        m_twTrans.callWhenFinished = "TwTransFinish";
        // Kept off until startCameraMove so the camera does not tween on load; the callback is
        // matched by name, so renaming TwTransFinish breaks the loop.
        m_twTrans.enabled = false;


        foreach (cameraInfo info in m_cameraInfo) {
            // Sum of every leg's duration plus delay; two entries of 5 s and 1 s give 12 s for one
            // pass through the entries.
            m_cameraRunTime += info.duration;
            m_cameraRunTime += info.delay;
        }

        m_nodeControllerObj = GameObject.FindWithTag("NodeController");
        m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController") as NodeController;
    }
    
	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// カメラを動かす
    /// </summary>
    private void beginCameraMove() {
        // m_cameraInfo is read at the current viewpoint index, so it needs at least as many
        // entries as there are children.
        float duration = m_cameraInfo[m_nowCameraIndex].duration;
        float delay = m_cameraInfo[m_nowCameraIndex].delay;
        m_twTrans = TweenTransform.Begin(m_mainCamera, duration, m_cameraPosList[m_nowCameraIndex].transform, m_cameraPosList[m_nextCameraIndex].transform);
        m_twTrans.delay = delay;
        m_twTrans.eventReceiver = this.gameObject;
        m_twTrans.callWhenFinished = "TwTransFinish";
    }

    /// <summary>
    /// カメラ移動に掛かる時間を取得
    /// </summary>
    public float getCameraRunTime() {
        return m_cameraRunTime;
    }

    /// <summary>
    /// カメラ移動
    /// </summary>
    public void startCameraMove() {
        if (m_twTrans != null) {
            m_twTrans.enabled = true;
            m_nowCameraIndex = 0;
            m_nextCameraIndex = 1;
            beginCameraMove();
        }
        else {
            Debug.LogError("m_twTrans == null");
        }
    }

    /// <summary>
    /// カメラ移動ストップ
    /// </summary>
    public void stopCameraMove() {
        if (m_twTrans != null) {
            // A disabled tween stops updating where it is; reStartCameraMove re-enables it without
            // resetting the indices, so the same leg resumes.
            m_twTrans.enabled = false;
        }
        else {
            Debug.LogError("m_twTrans == null");
        }
    }

    public void reStartCameraMove() {
        if (m_twTrans != null) {
            m_twTrans.enabled = true;
        }
        else {
            Debug.LogError("m_twTrans == null");
        }
    }

    /// <summary>
    /// カメラの位置をきめるオブジェクトを取得
    /// </summary>
    public GameObject getCameraMovePos(int index) {
        return m_cameraPosList[index];
    }


    /// <summary>
    /// カメラ移動が終わったときに呼ばれる
    /// </summary>
    private void TwTransFinish() {

        // Indexを更新
        // 現在のIndex
        m_nowCameraIndex++;
        if ( m_cameraPosList.Length <= m_nowCameraIndex) {
            m_nowCameraIndex = 0;
        }

        // 次のIndex
        m_nextCameraIndex++;
        // With three children the pairs run (0,1), (1,2), (2,0), (0,1): when next passes the end
        // it becomes 0 if now is the last child, otherwise 1.
        if (m_cameraPosList.Length <= m_nextCameraIndex) {
            if (m_cameraPosList.Length - 1 <= m_nowCameraIndex) {
                m_nextCameraIndex = 0;
            }
            else{
                m_nextCameraIndex = 1;
            }
        }

        beginCameraMove();
    }


    /// <summary>
    /// FullFever演出を開始したとき。
    /// </summary>
    public void setFeverFullCamera(Transform parent) {

        stopCameraMove();

        m_mainCamera.transform.parent = parent;
        // The pose is local to the given parent, so the close-up follows wherever that parent is.
        m_mainCamera.transform.localPosition = m_feverFullCameraPos;
        m_mainCamera.transform.localRotation = Quaternion.Euler(m_feverFullCameraRot);

        StartCoroutine(offFeverFullCamera());
    }

    IEnumerator offFeverFullCamera() {
        yield return new WaitForSeconds(2.0f);

        // A non-zero m_feverFullCountNow on the NodeController picks the fixed default pose; zero
        // hands control to the ConcertController's reStartCameraMove.
        if (m_nodeControllerScript.m_feverFullCountNow != 0) {
            setDefaultCameraPos();
        }
        else {
            GameObject concertController = GameObject.FindWithTag("ConcertController");
            ConcertController concertControScript = concertController.GetComponent("ConcertController") as ConcertController;
            concertControScript.reStartCameraMove();
        }

    }

    public void setDefaultCameraPos() {
        Transform camera = m_mainCamera.camera.transform;
        camera.position = m_defaultCameraPos;
        camera.rotation = Quaternion.Euler(m_defaultCameraRot);
    }
}
