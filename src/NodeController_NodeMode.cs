/*
 * Records and edits timing charts for a rhythm game. A song pick sets m_playMusicNum, loads its
 * clip and starts a 3-second countdown; then the music plays and each Space press writes the
 * elapsed time as "mm:ss:cc" into the song's next node. Start checks every song's node data and
 * turns each time string into milliseconds in time_num. The button handlers read a song index from
 * an input box, then snap nodes to an 8th- or 16th-note grid, shift or edit a range of nodes, or
 * write node lists to text files. Each handler overwrites m_playMusicNum, and saveNodeData writes
 * whichever song it selects.
 */
using UnityEngine;
using System.IO;


public class NodeController_NodeMode : ViewController {
	
	//正在播放的歌曲編號
	private int m_playMusicNum = 0;
	
	// List 接入
	public s_musicList[] m_musicList;
	
	// 音樂播放物件
	private AudioClip m_playMusic;
	
	// 節奏開始時間
	private long m_NodeStartTime = 0; 
	 
	// 遊戲進行計時
	private bool m_isNodeStart = false;
	
	// 倒數開始
	private int m_isCountStart = 0;
	
	// 下個節點的編號
	private int m_nextNodeNum = 0;
	
	// 遊戲開始倒數文字
	public GameObject m_countLabel;
	
	// 節點數文字
	public GameObject m_nodeCountLabel;
	
	// 歌曲列表物件
	public GameObject m_playListWindow;
	
	// 檢查按鍵按下的狀態
	private bool m_keyAction = false;
	
	// 音樂編號輸入框
	public GameObject m_inputBox_NoLeft;
	
	// Bpm輸入框
	public GameObject m_inputBox_Bpm;
	
	// 量化時間為多少ms, 8分音符為 30000/Bpm, 16分音符為 15000/Bpm
	private float m_quantizeTime = 0;
	
	// 量化格點時間(ms), 從3秒的位置起算
	private long[] m_quantizeGridArray = new long[3000];
	
	// 音樂編號輸入框2
	public GameObject m_inputBox_NoRight;
	
	// 節點位移輸入框 :
	public GameObject m_inputBox_Time;
	/// <summary>
	/// Milliseconds that GoButton adds to time_num of every node in the range; 0 means times are
	/// left alone.
	/// </summary>
	private int m_nodeTime = 0;
	
	//　更改节点速度
	public GameObject m_inputBox_Speed;
	/// <summary>
	/// New speed for the node range; 0 skips the change, and when the box still shows "Speed" the
	/// value from the previous call is kept.
	/// </summary>
	private float m_nodeSpeed;
	
	//　節點透明度輸入框
	public GameObject m_inputBox_Alpha;
	private int m_nodeAlpha;
	// 節點編輯, 起始點編號,結束點編號
	public GameObject m_inputBox_Start;
	public GameObject m_inputBox_End;
	/// <summary>
	/// Inclusive node range edited by GoButton; an end of 0 is replaced by the last node index.
	/// </summary>
	private int m_nodeStart;
	private int m_nodeEnd;
	
	/// <summary>
	/// Seconds left in the countdown, counted down from 3 and reset to 3 when it runs out.
	/// </summary>
	private float m_startCountTimer = 3f;
	
	// Use this for initialization
	protected override void Start () {
		// Validation must run before any quantizing, because quantizeButton reads the time_num
		// values that checkNodeData computes.
		setNodeBase();
		checkNodeData();
	}
	
	private void setNodeBase() {
		// 設定選歌列表為啟動
		m_playListWindow.SetActive(true);
	}
	
	// 初始化節奏
	private void initNode() {

		// Loads Resources/Music/<music_id>; if no AudioClip is found there the cast gives null and
		// the song plays nothing.
		m_playMusic = Resources.Load("Music/" + m_musicList[m_playMusicNum].music_id) as AudioClip;
		audio.clip = m_playMusic;
		
	}
	
	/// <summary>
	/// GetKeyDown is true only for the frame of the press, so the flag carries the press over to
	/// the next FixedUpdate, which records it.
	/// </summary>
	protected override void Update() {
		// 偵測按鍵   
		if (Input.GetKeyDown(KeyCode.Space)) {
			 // 按鍵按下, 節點紀錄時間
			 m_keyAction = true;
		}
	}
	
	protected override void FixedUpdate () {
		// 3秒倒數開始
		if(m_isCountStart != 0) {
			// 關閉選歌列表窗口
			m_playListWindow.SetActive(false);
			m_countLabel.SetActive(true);
			UISprite countSprite = (UISprite) m_countLabel.GetComponent("UISprite");
			// Ceiling of the remaining time picks the digit sprite, e.g. 2.4 s left gives
			// "game_play_start3".
			countSprite.spriteName = ("game_play_start" + Mathf.CeilToInt(m_startCountTimer).ToString());
			
			// Inside FixedUpdate, Time.deltaTime is the fixed timestep.
			m_startCountTimer -= Time.deltaTime;
			if(m_startCountTimer <= 0) {
				// 開始節奏
				StartNodeGo();
				m_startCountTimer =  3f;
				m_countLabel.SetActive(false);
				m_isCountStart = 0;
			}
		}
		
		// 節奏遊戲進行中
		if(m_isNodeStart) {
			// 目前時間 - 節奏開始時間 = 正在執行的節奏時間
			System.DateTime dtTime = System.DateTime.Now;
			System.TimeSpan playTime = new System.TimeSpan(dtTime.Ticks);
			// Elapsed wall-clock time since StartNode, so it includes the 3-second countdown; this
			// lines up with the 3000 ms start of the quantize grid.
			long nodePlayTime = (long) playTime.TotalMilliseconds - m_NodeStartTime;
			
			// 取得現在的 mm:ss:ms
			playTime = System.TimeSpan.FromMilliseconds(nodePlayTime);
		 	int minutes = playTime.Minutes;
			int seconds = playTime.Seconds; 
			// Hundredths of a second: e.g. 65,437 ms gives minutes 1, seconds 5, hundredths 43,
			// written as "01:05:43".
			int milliseconds = playTime.Milliseconds / 10; 
			
			string minutesString = minutes.ToString();
			string secondsString = seconds.ToString();
			string millisecondsString = milliseconds.ToString();

			// Pads each part to two digits; Minutes is only the minutes component, so whole hours
			// are dropped.
			if(minutes < 10) {
				minutesString = "0" + minutes.ToString();
			}
			
			if(seconds < 10) {
				secondsString = "0" + seconds.ToString();
			}
			
			if(milliseconds < 10) {
				millisecondsString = "0" + milliseconds.ToString();
			}
			
			// 按鍵處理節點時間
			if(m_keyAction && m_nextNodeNum < m_musicList[m_playMusicNum].m_nodeList.Length) {
				 m_keyAction = false;
	
				 // Only the time string changes here; time_num is not recomputed, and
				 // quantizeButton still sees the old value.
				 m_musicList[m_playMusicNum].m_nodeList[m_nextNodeNum].time = (minutesString + ":" + secondsString + ":" + millisecondsString);
				 m_nextNodeNum++;
			}
	
			UILabel nodeCountLabelScript = m_nodeCountLabel.GetComponent<UILabel>();
			nodeCountLabelScript.text = m_nextNodeNum.ToString();
		}
	}
	
	// 啟動節奏
	private void StartNode() {
		// 重置時間,開始計時
		m_isCountStart = 1;
		// Resets the recording and stamps the start time; setting m_isCountStart makes FixedUpdate
		// run the countdown.
		m_nextNodeNum = 0;
		m_keyAction = false;
		System.DateTime startTime = System.DateTime.Now;
		System.TimeSpan playTime = new System.TimeSpan(startTime.Ticks);
		m_NodeStartTime = (long) playTime.TotalMilliseconds;
	}
	
	// 啟動節奏
	private void StartNodeGo() {
		// 開始節奏遊戲計時
		m_isNodeStart = true;

		// 播放音樂
		audio.Play();
	}
	
	// 選擇歌曲
	public void musicStart(int index){
		m_playMusicNum = index;
		initNode();
		StartNode();
	}
	
	// 選擇歌曲
	public void musicStart(string musicID){
		
		// Stops the AudioSource on the main camera before the chosen song's clip is loaded.
		Camera.main.GetComponent<AudioSource>().Stop();
		
		// 關閉選歌列表窗口
		m_playListWindow.SetActive(false);
		
		// Linear search by global_id; if none matches, m_playMusicNum keeps its earlier value.
		for(int i=0;i<m_musicList.Length;i++)  {
		    if(m_musicList[i].global_id == musicID) {
		    	m_playMusicNum = i;
		    	break;
		    }
		}
		
		initNode();
		StartNode();
	}
	
	// 檢查Node data是否有誤
	public void checkNodeData() {
		// Pairwise comparison of all songs; a duplicate global_id is only logged, and loading goes
		// on.
		for(int i=0;i<m_musicList.Length-1;i++) {
			for(int j=i+1;j<m_musicList.Length;j++) {
				if(m_musicList[i].global_id == m_musicList[j].global_id) {
					Debug.LogError("same global_id : " + m_musicList[i].global_id + " MusicNum1 : " + i + " MusicNum2 : " + j);
				}
			}
		}
		
		for(int i=0;i<m_musicList.Length;i++) {
			for(int j=0;j<m_musicList[i].m_nodeList.Length;j++) {
				// All parsing and the filling of time_num, no and isPlay happen only in debug
				// builds.
				if(Debug.isDebugBuild) {
					string nodeTimeString = m_musicList[i].m_nodeList[j].time;
					// Expects "mm:ss:cc", three parts of two digits each.
					string[] strSplit = nodeTimeString.Split(':');

					foreach(string s in strSplit) {
						if(s.Length != 2) {
							Debug.LogError("MusicNum : " + i + " No : " + j + " s.Length != 2");
						}
					}
  
					if(System.Convert.ToInt32(strSplit[0]) >= 3) {
						Debug.LogError("MusicNum : " + i + " No : " + j + " strSplit[0]) >= 3");
					} 
					
					if(System.Convert.ToInt32(strSplit[1]) >= 60) {
						Debug.LogError("MusicNum : " + i + " No : " + j + " strSplit[1]) >= 60");
					}

					
					// Reads fixed offsets 0, 3 and 6: e.g. "01:05:43" gives 1 min, 5 s and 43
					// hundredths, which is 430 ms, so time_num is 65,430.
					int minute = System.Convert.ToInt32(m_musicList[i].m_nodeList[j].time.Substring(0,2));
					int seconds = System.Convert.ToInt32(m_musicList[i].m_nodeList[j].time.Substring(3,2));
					if(seconds >= 60) {
						Debug.LogError("seconds >= 60");
					}
					
					int millSeconds = System.Convert.ToInt32(m_musicList[i].m_nodeList[j].time.Substring(6));
					millSeconds *= 10;

					System.TimeSpan t = new System.TimeSpan(0, 0, minute, seconds, millSeconds);

					m_musicList[i].m_nodeList[j].time_num = (long)t.TotalMilliseconds;
					m_musicList[i].m_nodeList[j].no = j;
					m_musicList[i].m_nodeList[j].isPlay = false;
				
					// Only upper limits are checked, together with a positive time_num; any
					// failing node is logged with all of its fields.
					if( m_musicList[i].m_nodeList[j].time_num <= 0 || 
						m_musicList[i].m_nodeList[j].node_type >= 3 || 
						m_musicList[i].m_nodeList[j].node_no >= 6 || 
						m_musicList[i].m_nodeList[j].pos_no >= 6 || 
						m_musicList[i].m_nodeList[j].speed >= 4 || 
						m_musicList[i].m_nodeList[j].pushTime >= 10 ||
						m_musicList[i].m_nodeList[j].nodeAlpha >= 3) {
						
						Debug.LogError(
							"MusicNum : " + i + " No : " + m_musicList[i].m_nodeList[j].no + 
							" time_num : " + m_musicList[i].m_nodeList[j].time_num + 
							" node_type : " + m_musicList[i].m_nodeList[j].node_type + 
							" node_no : " + m_musicList[i].m_nodeList[j].node_no + 
							" pos_no : " + m_musicList[i].m_nodeList[j].pos_no + 
							" speed : " + m_musicList[i].m_nodeList[j].speed + 
							" pushTime : " + m_musicList[i].m_nodeList[j].pushTime +
							" nodeAlpha : " + m_musicList[i].m_nodeList[j].nodeAlpha);
					}
					
					// A node of type 1 must have a non-zero pushTime.
					if(m_musicList[i].m_nodeList[j].node_type == 1 && m_musicList[i].m_nodeList[j].pushTime == 0) {
						Debug.LogError("MusicNum : " + i + " No : " + m_musicList[i].m_nodeList[j].no + " node_type : " + m_musicList[i].m_nodeList[j].node_type  + " pushTime : " + m_musicList[i].m_nodeList[j].pushTime);
					}
				}
			}
		}
	}
	
	// 儲存Node Data
	public void saveNodeData(string dataName) {
		
		// txt檔列出節點數
		StreamWriter w = new StreamWriter(Application.persistentDataPath  + "/" + dataName + ".txt");
			// Writes a four-line header, then seven "key:value" lines per node; a file with the
			// same name is overwritten.
			w.WriteLine("global_id:" + m_musicList[m_playMusicNum].global_id);
			w.WriteLine("music_id:" + m_musicList[m_playMusicNum].music_id);
			w.WriteLine("music_name:" + m_musicList[m_playMusicNum].music_name);
			w.WriteLine("Node Size:" + m_musicList[m_playMusicNum].m_nodeList.Length);
			
    	for(int i=0;i<m_musicList[m_playMusicNum].m_nodeList.Length;i++) {
			w.WriteLine("time:" + m_musicList[m_playMusicNum].m_nodeList[i].time);
			w.WriteLine("node_type:" + m_musicList[m_playMusicNum].m_nodeList[i].node_type);
			w.WriteLine("node_no:" + m_musicList[m_playMusicNum].m_nodeList[i].node_no);
			w.WriteLine("pos_no:" + m_musicList[m_playMusicNum].m_nodeList[i].pos_no);
			w.WriteLine("speed:" + m_musicList[m_playMusicNum].m_nodeList[i].speed);
			w.WriteLine("pushTime:" + m_musicList[m_playMusicNum].m_nodeList[i].pushTime);
			w.WriteLine("nodeAlpha:" + m_musicList[m_playMusicNum].m_nodeList[i].nodeAlpha);
		}
		
		w.Flush();
		w.Close();
	}
	
	// 遊戲結束存檔
	void OnApplicationQuit() {
		// m_isNodeStart is never cleared in this class, so after any recording a quit saves that
		// song.
		if(m_isNodeStart) {
			saveNodeData("nodeData_once");
		}
	}
	
	public void quantizeButton_8() {
		
		UIInput inputScript = m_inputBox_Bpm.GetComponent<UIInput>();
		
		int bpm = System.Convert.ToInt32(inputScript.label.text);
		// Length of an eighth note in ms: e.g. 120 BPM gives 250 ms.
		m_quantizeTime = 30000f/bpm;
	
		quantizeButton();

	}
	
	public void quantizeButton_16() {
		
		UIInput inputScript = m_inputBox_Bpm.GetComponent<UIInput>();
		
		int bpm = System.Convert.ToInt32(inputScript.label.text);
		// Length of a sixteenth note: e.g. 120 BPM gives 125 ms.
		m_quantizeTime = 15000f/bpm;
	
		quantizeButton();

	}
	
	private void quantizeButton() {
		
		for(int i=0;i<m_quantizeGridArray.Length;i++) {
			// Grid points start at 3000 ms: with 250 ms steps they are 3000, 3250, 3500 and so on,
			// 3000 points in all.
			m_quantizeGridArray[i] = System.Convert.ToInt64(m_quantizeTime * i) + 3000; // 初始從3秒的位置為起始
		}

		UIInput inputScript = m_inputBox_NoLeft.GetComponent<UIInput>();
		int musicNum = System.Convert.ToInt32(inputScript.label.text);
		m_playMusicNum = musicNum;

		for(int j=0;j<m_musicList[musicNum].m_nodeList.Length;j++) {
			for(int i=0;i<(m_quantizeGridArray.Length - 1);i++) {
			
				// A node between two neighbouring grid points moves to the nearer one, and a tie
				// goes to the lower point: e.g. 3400 on a 250 ms grid is 150 from 3250 and 100
				// from 3500, so it becomes 3500. Nodes before 3000 ms or past the last point stay
				// as they are.
				if( m_musicList[musicNum].m_nodeList[j].time_num >= m_quantizeGridArray[i] &&
					m_musicList[musicNum].m_nodeList[j].time_num <= m_quantizeGridArray[i+1]) {
				
					long fFirstMs = m_musicList[musicNum].m_nodeList[j].time_num - m_quantizeGridArray[i];
					long fSecondMs = m_quantizeGridArray[i + 1] - m_musicList[musicNum].m_nodeList[j].time_num;
					
					if(fFirstMs > fSecondMs) {
						m_musicList[musicNum].m_nodeList[j].time_num = m_quantizeGridArray[i + 1];
					}
					else {
						m_musicList[musicNum].m_nodeList[j].time_num = m_quantizeGridArray[i];
					}
					
					// Rewrites the time string to keep it in step with the snapped time_num.
					m_musicList[musicNum].m_nodeList[j].time = changeTimeNumToTimeStr(m_musicList[musicNum].m_nodeList[j].time_num);
				
					break;
				}
			}
		}

		saveNodeData("nodeData_quantize");
		
	}
	
	// 檢視每個Node 的時間
	public void saveNodeTimeButton() {
		
		UIInput inputScript = m_inputBox_NoLeft.GetComponent<UIInput>();
		int musicNum = System.Convert.ToInt32(inputScript.label.text);
		m_playMusicNum = musicNum;
		
		// txt檔列出節點數
		StreamWriter w = new StreamWriter(Application.persistentDataPath  + "/nodeData_onlytime.txt");
		// The finally block closes the file even if a write throws.
		try {
			w.WriteLine("global_id:" + m_musicList[m_playMusicNum].global_id);
			w.WriteLine("music_id:" + m_musicList[m_playMusicNum].music_id);
			w.WriteLine("music_name:" + m_musicList[m_playMusicNum].music_name);
			w.WriteLine("Node Size:" + m_musicList[m_playMusicNum].m_nodeList.Length);
			
    	for(int i=0;i<m_musicList[m_playMusicNum].m_nodeList.Length;i++) {
			w.WriteLine("[" + i + "] " + m_musicList[m_playMusicNum].m_nodeList[i].time);
		}
		
		w.Flush();
		} finally {
		w.Close();
		}
	}
	
	// 節拍更改
	public void GoButton() {
		
		UIInput inputScript = m_inputBox_NoRight.GetComponent<UIInput>();
		int rightInputMusicNum = System.Convert.ToInt32(inputScript.label.text);
		m_playMusicNum = rightInputMusicNum;
		
		// 更改 起始節點 & 終止節點
		inputScript = m_inputBox_Start.GetComponent<UIInput>();
		m_nodeStart = System.Convert.ToInt32(inputScript.label.text);
		inputScript = m_inputBox_End.GetComponent<UIInput>();
		m_nodeEnd = System.Convert.ToInt32(inputScript.label.text);
		
		// An end value of 0 means the range runs to the last node.
		if(m_nodeEnd == 0) {
			m_nodeEnd = (m_musicList[rightInputMusicNum].m_nodeList.Length - 1);
		}

		// 更改 節點 時間
		inputScript = m_inputBox_Time.GetComponent<UIInput>();
		// The box's own placeholder text means no shift.
		if(inputScript.label.text != "Time") {
			m_nodeTime = System.Convert.ToInt32(inputScript.label.text);
		}
		else {
			m_nodeTime = 0;
		}
		
		// 更改 節點 速度
		inputScript = m_inputBox_Speed.GetComponent<UIInput>();
		if(inputScript.label.text != "Speed") {
			m_nodeSpeed = System.Convert.ToSingle(inputScript.label.text);
		}
		
		// 更改 節點 Alpha
		inputScript = m_inputBox_Alpha.GetComponent<UIInput>();
		if(inputScript.label.text != "Alpha") {
			m_nodeAlpha = System.Convert.ToInt32(inputScript.label.text);	
		}
		
		Debug.Log("m_nodeStart : " + m_nodeStart + " m_nodeEnd : " + m_nodeEnd);
		Debug.Log("m_nodeTime : " + m_nodeTime + " m_nodeSpeed : " + m_nodeSpeed + " m_nodeAlpha : " + m_nodeAlpha);
		// 開始更改 節點時間
		for(int i=m_nodeStart; i<=m_nodeEnd; i++) {
			
			// 更改 節點時間
			if(m_nodeTime != 0) {
				// A positive value moves nodes later, a negative one earlier, and the string is
				// rebuilt to match.
				m_musicList[rightInputMusicNum].m_nodeList[i].time_num += m_nodeTime;
				m_musicList[rightInputMusicNum].m_nodeList[i].time = changeTimeNumToTimeStr(m_musicList[rightInputMusicNum].m_nodeList[i].time_num);
			}
			
			// 更改 節點速度
			if(m_nodeSpeed != 0) {
				m_musicList[rightInputMusicNum].m_nodeList[i].speed = m_nodeSpeed;
			}
			
			// 更改 節點 Alpha
			if(inputScript.label.text != "Alpha") {
				m_musicList[rightInputMusicNum].m_nodeList[i].nodeAlpha = m_nodeAlpha;
			}
		}
		
		// The file takes the song's music_name as its name.
		saveNodeData(m_musicList[rightInputMusicNum].music_name);
	}
	
	/// <summary>
	/// Turns milliseconds back into the "mm:ss:cc" form that checkNodeData reads: e.g. 65,430 gives
	/// "01:05:43"; hours are dropped.
	/// </summary>
	public string changeTimeNumToTimeStr(long time) {
	    System.TimeSpan t = System.TimeSpan.FromMilliseconds(time);
		int minutes = t.Minutes;
		int seconds = t.Seconds; 
		int milliseconds = t.Milliseconds / 10; 
		
		string minutesString = minutes.ToString();
		string secondsString = seconds.ToString();
		string millisecondsString = milliseconds.ToString();
		
		if(minutes < 10) {
			minutesString = "0" + minutes.ToString();
		}
		
		if(seconds < 10) {
			secondsString = "0" + seconds.ToString();
		}
		
		if(milliseconds < 10) {
			millisecondsString = "0" + milliseconds.ToString();
		}
		
		return minutesString + ":" + secondsString + ":" + millisecondsString;
	}
	
	public void nodeSaveButton() {
		UIInput inputScript = m_inputBox_NoLeft.GetComponent<UIInput>();
		int musicNum = System.Convert.ToInt32(inputScript.label.text);
		m_playMusicNum = musicNum;
		
		// Saves the song chosen in the left box under "NodeModeSave_<music_name>".
		saveNodeData("NodeModeSave_" + m_musicList[musicNum].music_name);
	}
}
