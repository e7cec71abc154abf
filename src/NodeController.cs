/*
 * Runs one play of a chart on a concert stage. It spawns the stage and the performing characters,
 * converts each note's "mm:ss:ff" time to milliseconds, and on every Update spawns note objects by
 * comparing wall-clock time with m_NodeStartTime. The public gudgeNodeRenderTextBase and
 * missNodeRenderTextBase record each judgment into score, combo, life and the per-character fever
 * gauges, and Update turns full gauges into fever-ready characters. Tapping a fever-ready
 * character starts a timed fever mode through setFeverChanceEffect, and resetFeverSystemProc ends
 * it. Start must run first because it fills the references and m_musicUpdateData that initNode and
 * the fever code read. Pause, resume and app suspension shift the stored millisecond stamps so
 * that elapsed play time leaves out paused time.
 */
using UnityEngine;
using System;
using System.Collections;

public class NodeController : ConcertController{

	/// <summary>
	/// Index into m_musicList. musicStart sets it, either directly or by searching for a global ID,
	/// and every access to the current chart reads it.
	/// </summary>
	private	int	m_playMusicNum;	//ゲームプレイ用の曲番号
	//サーバーから持ってきたデータの保存先
	public	s_musicList[]	m_musicList;	//ゲームプレイ用のノーツ情報＆曲情報
	/// <summary>
	/// Loaded in initNode from Resources "Music/" plus the chart's music_id. Its length drives the
	/// progress bar and the fever score maximum.
	/// </summary>
	private	AudioClip		m_playMusic;	//現在プレイしている曲

	/// <summary>
	/// Played by setFeverFullEffect at the character's position each time any character's gauge
	/// fills.
	/// </summary>
	public	AudioClip			m_feverFullSound;			//フィーバーが最後のキャラクターに達したときの演出音
	/// <summary>
	/// Indexed by m_feverChanceCountNow before that count is incremented, so it is read at indices
	/// 0 up to the number of chances taken in one fever minus one.
	/// </summary>
	public	AudioClip[]			m_cheerSound;				//フィーバー演出音
	/// <summary>
	/// Played both by feverChanceTimeMiss and by gameOverProduction.
	/// </summary>
	public	AudioClip			m_disappointSound;			//失敗音
	public	AudioClip			m_gameEndSound;				//ゲーム終了音
	public	AudioClip			m_resultSound;				//リザルト開始音
	
	//各ノーツ生成先
	public	GameObject[]		m_nodePrefab;
	/// <summary>
	/// Long-note prefabs use the same four-slot layout as m_nodePrefab. Slot 0 is used for pos_no
	/// below 2 and slot 1 for any other pos_no, and slots 2 and 3 are their fever variants.
	/// </summary>
	public	GameObject[]		m_nodePrefabLong;
	/// <summary>
	/// Indexed by node_no (0-5) for normal drags and by node_no + 6 for fever drags, so twelve
	/// entries are read.
	/// </summary>
	public	GameObject[]		m_nodePrefabDrag;
	//ノーツの流れる位置
	public	GameObject[]		m_nodeStartPos;
	//生成されたノーツを保存しておく
	private	GameObject[]		m_nodeSpriteObj;

	//ノーツの判定処理まで行ったかを読み込む
	[HideInInspector]
	public	bool[]	m_isNodePlaying;

	/// <summary>
	/// Set to i + 1 whenever note i spawns. Update ends the game once this equals the note count
	/// and the clip has stopped.
	/// </summary>
	private	int	m_nextPlayNodeNo;	//次に出したスプライトの番号

	/// <summary>
	/// True from StartNodeGo until the end-of-song check in Update. It gates all per-frame note and
	/// gauge work.
	/// </summary>
	private	bool	m_isNodeStart;	
	/// <summary>
	/// Set by musicPause and by gameOverProduction. Update returns at once while it is true, and
	/// both judgment methods read it so that gameOverProduction starts only once.
	/// </summary>
	private	bool	m_isMusicPause;
	/// <summary>
	/// Cleared by initNode, by musicPause and by the end check. While it is false, Update skips all
	/// play logic and musicPause returns without doing anything.
	/// </summary>
	private	bool	m_isStartCountEnd;	//カウントダウンが終わってるかどうか
	/// <summary>
	/// Milliseconds of DateTime.Now.Ticks (time since year 1) taken at StartNode. Note spawning
	/// measures now minus this value, and pause handling moves it forward.
	/// </summary>
	private	long	m_NodeStartTime;	//ノード開始時間
	/// <summary>
	/// Wall-clock milliseconds when the game paused. continueMusicGo keeps the gap between this
	/// stamp and m_NodeStartTime as the elapsed time to restore.
	/// </summary>
	private	long	m_NodePauseTime;	//ノードポーズ時間
	/// <summary>
	/// Wall-clock milliseconds at the most recent fever chance. resetFeverTime sets it back to
	/// zero.
	/// </summary>
	private	long	m_feverStartTime;	//フィーバー開始時間
	private	long	m_feverPauseTime;	//フィーバーポーズ時間
	/// <summary>
	/// Holds audio.time as saved by musicPause, because AudioSource.Stop resets the playback
	/// position. continueMusicGo seeks back to it.
	/// </summary>
	private	float	m_musicPauseTime;	//指定時間中断時間

	//フィーバーモードかどうか
	[HideInInspector]
	public	bool	m_isFeverMode;
	//音楽スタートのカウンタ処理
	private	int		m_isCountStart;
	/// <summary>
	/// Seconds left in the countdown. Update shows Mathf.CeilToInt of this value and resets it to 3
	/// once it reaches zero.
	/// </summary>
	private	float	m_startCountTimer = 3f;	//カウントダウン用

	public	GameObject		m_countLabel;			//カウントダウンのGObj
	public	GameObject		m_gaugeUI;				//ライフゲージUI
	public	GameObject		m_feverUI;				//フィーバーゲージUI
	/// <summary>
	/// Two slots, one for each digit of the fever multiplier that setFeverChanceEffect draws. That
	/// method and resetFeverTime destroy the slots before reuse.
	/// </summary>
	public	GameObject[]	m_feverCountObjSave = new GameObject[2];//現在のフィーバー数値
	//ノーツ判定用
	public	GameObject		m_musicTimeBar;			//楽曲経過バー
	public	GameObject		m_resultWindow;			//リザルト画面のGObj
	public	GameObject		m_pauseWindow;			//ポーズ画面のGObj
	public	GameObject		m_pauseButton;			//ポーズボタンのGObj
	public	GameObject		m_gameOverWindow;		//ゲームオーバー画面のGObj

	//判定時のスプライトテキスト群
	public	GameObject[]	m_gudgeTextPrefab;		//スプライトテキストのPrefab
	/// <summary>
	/// Instantiated once for each combo digit under m_gudgeUIObj_Combo, then resized to 70 by 114.
	/// </summary>
	public	GameObject		m_gudgeComboTextPrefab;	//コンボのスプライトテキストのPrefab
	//リザルトシーン中の数字表示系
	public	GameObject		m_resultScoreNumPrefab;		//リザルトシーン中のスコア数字のPrefab
	/// <summary>
	/// Used for the digits of the best combo, the combo bonus and the fever bonus on the result
	/// screen.
	/// </summary>
	public	GameObject		m_resultComboFeverNumPrefab;//リザルトシーン中のコンボとフィーバー数字のPrefab
	public	GameObject		m_resultScoreCommaPrefab;	//リザルトシーン中のスコアのコンマPrefab
	public	GameObject		m_resultComboFeverCommaPrefab;//リザルトシーン中のコンボとフィーバーのコンマPrefab
	

	//ノーツ時にキャラクターの下にある資料(特殊処理)
	public	GameObject		m_NodeBaseSpeakerLeftL;			//左側左位置のスピーカー群
	public	GameObject		m_NodeBaseSpeakerLeftR;			//左側右位置のスピーカー群
	public	GameObject		m_NodeBaseSpeakerRightL;		//右側左位置のスピーカー群
	public	GameObject		m_NodeBaseSpeakerRightR;		//右側右位置のスピーカー群
	/// <summary>
	/// Start fetches these four UISprites. changeNodeBaseSpeakerFever swaps their sprite names,
	/// while pushNodeBaseSpeaker works on the GameObjects.
	/// </summary>
	private	UISprite		m_NodeBaseSpeakerLeftL_Sprite;	//左側左位置のスピーカー群(特殊処理用)
	private	UISprite		m_NodeBaseSpeakerLeftR_Sprite;	//左側右位置のスピーカー群(特殊処理用)
	private	UISprite		m_NodeBaseSpeakerRightL_Sprite;	//右側左位置のスピーカー群(特殊処理用)
	private	UISprite		m_NodeBaseSpeakerRightR_Sprite;	//右側右位置のスピーカー群(特殊処理用)
	

	//フィーバー時テキストスプライト群
	public	GameObject		m_feverCountObj;			//フィーバー状態のステータス番号のGObj
	/// <summary>
	/// Shows the number of fever-ready characters as the sprite "game_fever_state_num" plus that
	/// number. Update hides it while the number is zero.
	/// </summary>
	private	UISprite		m_feverCountSprite;			//フィーバー状態のステータス番号のスプライト
	public	GameObject		m_gudgeUIObj_Fever;			//フィーバー時のテキスト表現のGObj
	/// <summary>
	/// Instantiated once for each multiplier digit, under the Offset/NumPos child of
	/// m_gudgeUIObj_Fever.
	/// </summary>
	public	GameObject		m_gudgeUIObj_FeverPrefab;	//フィーバー時のテキスト表現のPrefab
	//フィーバーゲージが貯まりきったキャラクターの人数
	[HideInInspector]
	public	int		m_feverFullCountNow;
	/// <summary>
	/// Number of characters that entered fever chance during the current fever. Minus one, it is
	/// the index into m_feverModeScoreMultiple_Array for fever bonus points; resetFeverTime sets it
	/// back to zero.
	/// </summary>
	private	int		m_feverChanceCountNow;		//フィーバーチャンスしたキャラクターの人数

	//曲終了後処理用
	//リザルト表記用　現在のスコア
	private	int		m_nowScore;
	//リザルト表記用　最高スコア　ゲームデータのものと比べて高かったら更新する
	private	int		m_bestScore;
	//現在のコンボ数
	private	int		m_comboVal;
	//リザルト表記用のコンボ　最大値
	private	int		m_bestCombo;
	//フィーバー時用 画面演出用 フィーバータイム
	private	float	m_feverTimeVal;
	//音楽経過タイム
	private	float	m_musicTimeVal;
	//譜面毎の獲得基礎点数
	private	int		m_nodeTotalScore_Normal;
	//譜面毎の獲得フィーバー加算点数　入ったノーツ数に応じて加算
	private	int		m_nodeTotalScore_Fever;
	//譜面毎の獲得スコア　コンボボーナス点
	private	int		m_nodeTotalScore_ComboBase;
	//譜面毎の獲得スコア　コンボボーナス加算点
	private	int		m_nodeTotalScore_ComboAdd;
	//フィーバー演出時の加算点
	private	float	m_nodeTotalFeverScoreMax;
	//その曲の最大点数
	private	int		m_nodeTotalScore_Max;
	//ノーツの判定時のそれぞれの点数
	private	int		m_nodeOnceScore_Perfect;
	private	int		m_nodeOnceScore_Great;
	private	int		m_nodeOnceScore_Good;
	private	int		m_nodeOnceScore_Bad;
	private	int		m_nodeOnceScore_Miss;

	//リザルト表記用の点数を数える
	private	int		m_countPerfect;
	private	int		m_countGreat;
	private	int		m_countGood;
	private	int		m_countBad;
	private	int		m_countMiss;

	//音楽開始時の元となったキャラクターのオブジェクト格納先
	public	GameObject	m_directionalLight;		//演出に必要なデフォルトライトのGObj
	/// <summary>
	/// One entry for each counted instrument icon of m_musicUpdateData. Start creates them and
	/// parents them under Char1 to CharN of the stage.
	/// </summary>
	private	GameObject[]	m_characters;

	//このゲーム時のパッケージデータ
	private	MusicUpdateData	m_musicUpdateData;
	//ゲーム中のカメラのGObj
	private	GameObject	m_mainCamera;
	/// <summary>
	/// Used only for the raycast that rejects touches landing on UI before a character tap counts.
	/// </summary>
	private	GameObject	m_uiCamera;
	//パッケージデータ作成先のGObj
	private	GameObject	m_concertController;
	/// <summary>
	/// Found on the object tagged ConcertController. It drives camera moves, and returnMusicList
	/// destroys its object along with this one.
	/// </summary>
	private	ConcertController	m_concertControScript;
	//判定テキストとコンボテキストの表示位置
	private	GameObject	m_gudgeUIObj_Text;
	private	GameObject	m_gudgeUIObj_Combo;
	//ライフゲージのUISprite用 上記の参照先はTransform用なので、fillAmountに上手く参照できないため
	//コードで参照する
	private	UISprite	m_gaugeUISprite_Life;
	//フィーバーゲージのUISprite用
	private	UISprite[]	m_feverGaugeSprite = new UISprite[4];
	//フィーバーゲージのゲージ処理用
	private	float[]		m_feverFullValArray = new float[4];
	//ライフゲージのゲージ処理用
	private	float		m_playLifeVal = m_cf_playStartLifeValue;

	//最後に出現したコンボのスプライトGObjを入れ込む
	private	GameObject[]	m_saveComboText = new GameObject[4];
	/// <summary>
	/// Stage instance loaded from "ConcertHall/" plus the concert ID. The character and
	/// fever-camera paths find it by name with "(Clone)" appended.
	/// </summary>
	private	GameObject		m_concertObject;	//ステージ格納場所
	/// <summary>
	/// Only the latest judgment text is kept. Each new judgment destroys it before creating the
	/// next one.
	/// </summary>
	private	GameObject		m_saveGudgeText;	//最後に出現した判定テキストのスプライト
	
	//ポーズ画面のアニメーション
	private	TweenScale		m_pauseTwSca;

	//デバッグ用
	public	GameObject[]	m_debugNodeNum;

	//フィーバー時に設定するキャラクターの数値
	private	int				m_feverPlayerMax = 1;

	//============ここまで変数====================

	protected override void Start () {
	
		//デバッグ時にエディタ上であればノーツ情報を保存する
		if(Debug.isDebugBuild)	//デバッグモード時
		{
			// Chart data is written out through ViewController.SaveNodeData only when running
			// inside the editor in a debug build.
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor){
				ViewController.SaveNodeData(m_musicList);
			}
		}
		

		Initializer.m_nowSceneName = "Concert";
		Application.runInBackground = false;
		//メインのカメラを取得しておく
		m_mainCamera = Camera.main.gameObject;
		m_uiCamera = UICamera.mainCamera.gameObject;

		//スクリーンサイズ格納場所
		m_nowScreenSizeX = Screen.width;
		m_nowScreenSizeY = Screen.height;
		//画面比率の計算
		m_baseAndNowScreenRatioX = m_baseScreenSizeX / m_nowScreenSizeX;
		// The y value derived next is the point at which a note counts as reaching the bottom; the
		// position bands in gudgeNodeRenderTextBase are offsets above it. It multiplies the screen
		// height by the X ratio.
		m_baseAndNowScreenRatioY = m_baseScreenSizeY / m_nowScreenSizeY;
		//ノーツが一番下に到達したかを判断する数値を計算する
		m_nodeDownScreenPosY = -(m_nowScreenSizeY * m_baseAndNowScreenRatioX);
		//デバッグ確認
		if(Debug.isDebugBuild)
		{
			Debug.Log(	"m_nowScreenSizeX : " + m_nowScreenSizeX + 
						" m_nowScreenSizeY : " + m_nowScreenSizeY + 
						" m_baseAndNowScreenRatioX : " + m_baseAndNowScreenRatioX + 
						" m_baseAndNowScreenRatioY : " + m_baseAndNowScreenRatioY + 
						" m_nodeDownScreenPosY : " + m_nodeDownScreenPosY);

			//もしシーンセレクト経由でなかった場合 確認用
			if(Initializer.m_nowConcertID == string.Empty)
			{
				// Debug builds fill in fixed IDs while these are still empty, so the scene can run
				// by itself.
				Initializer.m_nowConcertID = "255_001_00003";
			}
			if(Initializer.m_nowPlayCharID == string.Empty)
			{
				Initializer.m_nowPlayCharID = "200_001_00001";
			}
			if(Initializer.m_nowPlayGlobalID == string.Empty)
			{
				Initializer.m_nowPlayGlobalID = "100_002_00001";
			}
			Debug.Log(	"m_nowConcertID : " + Initializer.m_nowConcertID + 
						" m_nowPlayCharID : " + Initializer.m_nowPlayCharID + 
						" m_nowPlayGlobalID : " + Initializer.m_nowPlayGlobalID);
		}

		//指定時間中断のWindowを読み込む
		m_pauseWindow.SetActive(true);
		//ポーズアニメーションの取得
		m_pauseTwSca = m_pauseWindow.GetComponentInChildren<TweenScale>();
		//ポーズ画面を解除
		m_pauseWindow.SetActive(false);

		//使用するConcertObjectをインスタンス
		m_concertObject = (GameObject)Instantiate(Resources.Load("ConcertHall/" + Initializer.m_nowConcertID),Vector3.zero,Quaternion.identity);
		//作成したオブジェクトをシーンにペアレントする
		m_concertObject.transform.parent = GameObject.Find("Concerthall").transform;

		//この試合に使用する楽曲データを取得する
		m_musicUpdateData = FindMusicUpdateDataByGlobalID(Initializer.m_nowPlayCharID ,Initializer.m_nowPlayGlobalID);
		//曲の過去の最高スコアを取得する
		m_bestScore = FindPreviousBestScoreByGlobalID(Initializer.m_nowPlayGlobalID);

		//キャラクター２　３　４　有無判定用
		int	charCreateCounter = 1;
		// Slot 0 always takes instIcon1, and slots 1-3 are filled and counted only when their icon
		// string is non-empty, so between 1 and 4 characters are created.
		string[] instList = new string[4];
		instList[0] = m_musicUpdateData.instIcon1;
		if(m_musicUpdateData.instIcon2 != string.Empty)
		{
			charCreateCounter++;
			instList[1] = m_musicUpdateData.instIcon2;
		}
		if(m_musicUpdateData.instIcon3 != string.Empty)
		{
			charCreateCounter++;
			instList[2] = m_musicUpdateData.instIcon3;
		}	
		if(m_musicUpdateData.instIcon4 != string.Empty)
		{
			charCreateCounter++;
			instList[3] = m_musicUpdateData.instIcon4;
		}
		
		//キャラクターの最大数分の配列を作成しておく
		m_characters = new GameObject[charCreateCounter];

		//キャラクター生成
		for(int i = 0;i < m_characters.Length;i ++)
		{
			// The loop reads slots 0 up to count-1, so it expects the non-empty icons to come
			// first. Each name has "_001_" replaced by "_011_" before loading from "Chars/".
			instList[i] = instList[i].Replace("_001_","_011_");
			//音楽に使用するキャラクターのみをシーンに生成する
			m_characters[i] = (GameObject)Instantiate(Resources.Load("Chars/" + instList[i]),Vector3.zero,Quaternion.identity);
			//作成したオブジェクトを適切なステージにペアレント
			m_characters[i].transform.parent = GameObject.Find("Concerthall/" + Initializer.m_nowConcertID + "(Clone)/Player" + m_musicUpdateData.player + "/Char" + (i + 1)).transform;
			//世界軸のローカル配置指定
			m_characters[i].transform.localPosition = new Vector3(0f,0f,0f);
		}
		
		//フィーバー演出に使用する各キャラクターのゲージスプライトのGObjを参照する(各参照先は内容を変更しない処理なため、ここだけFindにする)
		for(int i = 0; i < m_feverGaugeSprite.Length; i++)
		{
			// Gauge sprites are found by the child names Foreground0 to Foreground3. Their order
			// matches m_feverFullValArray, one slot for each possible character.
			m_feverGaugeSprite[i] = m_feverUI.transform.FindChild("Foreground" + i).GetComponent("UISprite") as UISprite;
		}

		//デバッグビルドでない場合はデバッグ用の譜面数のGObjを非表示にする
		if(!Debug.isDebugBuild)
		{
			// Release builds hide the debug note counters.
			foreach(GameObject go in m_debugNodeNum)
			{
				go.SetActive(false);
			}
		}

		//ゲームデータ関連のスクリプトObjを取得
		m_concertController = GameObject.FindWithTag("ConcertController");
		//作成済みプレハブのスクリプトを参照する
		m_concertControScript = m_concertController.GetComponent("ConcertController") as ConcertController;
		//判定説明テキストが表示される中心Objを参照する(各参照先は内容を変更しない処理なため、ここだけFindにする)
		m_gudgeUIObj_Text = GameObject.Find("UI Root (2D)/Panel/Anchor_GudgeText/Offset/TextPos");
		// Judgment text is parented at TextPos and combo digits at ComboPos.
		m_gudgeUIObj_Combo = GameObject.Find("UI Root (2D)/Panel/Anchor_GudgeText/Offset/ComboPos");

		//ライフゲージのUISpriteを参照する(各参照先は内容を変更しない処理なため、ここだけFindにする)
		m_gaugeUISprite_Life = m_gaugeUI.transform.FindChild("Foreground").GetComponent("UISprite") as UISprite;

		//フィーバー時のキャラクター人数数字のGObjを参照する
		m_feverCountSprite = m_feverCountObj.GetComponent<UISprite>();
		// These speaker sprites must be cached before initNode runs, because initNode calls
		// changeNodeBaseSpeakerFever.
		m_NodeBaseSpeakerLeftL_Sprite = m_NodeBaseSpeakerLeftL.GetComponent<UISprite>();
		m_NodeBaseSpeakerLeftR_Sprite = m_NodeBaseSpeakerLeftR.GetComponent<UISprite>();
		m_NodeBaseSpeakerRightL_Sprite = m_NodeBaseSpeakerRightL.GetComponent<UISprite>();
		m_NodeBaseSpeakerRightR_Sprite = m_NodeBaseSpeakerRightR.GetComponent<UISprite>();

		//本サービスの場合はこちらを有効にする処理
		if(!Debug.isDebugBuild)
		{
			//言語のスクリプトを参照する
			Initializer.m_subtitle = GameObject.FindWithTag("Initializer").GetComponent<Subtitle>();

			//ポップアップテキスト
			UILabel	label = m_gameOverWindow.transform.FindChild("offset/6_Label_ConfirmText").GetComponent("UILabel") as UILabel;
			// In release builds the game-over popup text and its Yes and No labels come from the
			// Subtitle component on the object tagged Initializer.
			label.text = Initializer.m_subtitle.SetPopUpMsg("game over");
			//ポップアップの問いYes
			label = m_gameOverWindow.transform.FindChild("offset/7_Btn_Yes/Label").GetComponent("UILabel") as UILabel;
			label.text = Initializer.m_subtitle.SetAnswerMsg("yes");
			//ポップアップの問いNo
			label = m_gameOverWindow.transform.FindChild("offset/8_Btn_No/Label").GetComponent("UILabel") as UILabel;
			label.text = Initializer.m_subtitle.SetAnswerMsg("no");
		}

		//ノード初期化
		initNode();
		//曲スタート
		musicStart(Initializer.m_nowPlayGlobalID);
	}
	//これより下からはGameScene特有のメソッド===========================

	//楽曲スタート時の初期化処理
	private	void initNode()
	{
		//デバッグ時にノーツの生成数値を読み込んでおく処理
		if(Debug.isDebugBuild)
		{
			//まず最初に数値を全て零にする
			foreach(GameObject go in m_debugNodeNum)
			{
				// Debug builds reset every debug note counter label to "0".
				UILabel label = go.GetComponent("UILabel") as UILabel;
				label.text = "0";
			}
		}

		//プレイする楽曲の取得
		m_playMusic = Resources.Load("Music/" + m_musicList[m_playMusicNum].music_id) as AudioClip;
		//音楽のクリップを設定する
		audio.clip = m_playMusic;

		//ライフゲージを50%にしておく
		m_playLifeVal = m_cf_playStartLifeValue;
		// Life starts at m_cf_playStartLifeValue, and the judgment methods keep it within 0 to 1.
		// Update copies it to the gauge every frame.
		m_gaugeUISprite_Life.fillAmount = m_playLifeVal;

		//楽曲経過タイムをリセットしておく
		m_musicTimeVal = 0f;

		//各変数をリセットしておく
		m_comboVal = 0;				//コンボの数
		m_countPerfect = 0;			//Perfect
		m_countGreat = 0;			//Great
		m_countGood = 0;			//Good
		m_countBad = 0;				//Bad
		m_countMiss = 0;			//Miss

		m_nowScore = 0;				//リザルトで表示するために使用する
		m_bestCombo = 0;			//リザルトで表示するために使用する

		m_nodeTotalScore_Normal = 0;		//譜面の基礎点数
		m_nodeTotalScore_Fever = 0;			//フィーバー点数
		m_nodeTotalScore_ComboBase = 0;		//コンボ基礎点数
		m_nodeTotalScore_ComboAdd = 0;		//コンボ加算点数
		// Reset here so that a retry does not carry over the end-of-song condition from the
		// previous play.
		m_nextPlayNodeNo = 0;				//次に出現させるノーツ情報配列番号
		m_feverFullCountNow = 0;			//フィーバー状態のキャラクター人数
		m_feverChanceCountNow = 0;			//フィーバーチャンス数

		m_feverCountObj.SetActive(false);			//画面上側の人数テキストを非表示にする
		m_gudgeUIObj_Fever.SetActive(false);		//フィーバーテキスト表現を非表示にする

		// The countdown restarts at 3 seconds on every start or retry.
		m_startCountTimer = 3f;		//カウントダウン用
		m_isNodeStart = false;		//音楽演奏中かどうか判定しておく
		m_NodeStartTime = 0;		//ノード開始時間
		m_NodePauseTime = 0;		//ノード一時中断時間
		m_feverStartTime = 0;		//フィーバー開始時間
		m_feverPauseTime = 0;		//フィーバー一時中断時間
		m_musicPauseTime = 0;		//一時中断時の時間格納場所
		m_pauseWindow.SetActive(false);		//ポーズ画面を非アクティブにしておく
		m_gameOverWindow.SetActive(false);	//ゲームオーバーのWindowの非アクティブ

		//入ったノーツの左右両方に存在する基礎スピーカーの見た目を通常に戻しておく
		//基礎スピーカーはNodeSpeakerSprite.csの制御下にある
		changeNodeBaseSpeakerFever(false);
		m_gudgeUIObj_Fever.SetActive(false);

		//ゲーム開始時や終了時にキャラクターアニメーションを指定させておく
		for(int i = 0; i < m_characters.Length; i++)
		{
			//キャラクターを通常動作に戻しておく
			ConcertCharacter script = m_characters[i].GetComponent<ConcertCharacter>();
			// Fever state 0 is used as normal in this class, 1 as gauge full and 2 as fever
			// chance. Every character returns to 0 with an empty gauge.
			script.setFeverState(0);
			script.setFeverGaugeVal(0f);
			//各状態時に上手く値を戻せなかったキャラクターの演出用オブジェクトを全て削除
			m_characters[i].GetComponent<ConcertCharacter>().deleteFeverEffectObj_All();
			script.setIdleTex(false);
		}

		//フィーバーの最大人数を制限する
		m_feverPlayerMax = m_musicUpdateData.player;
		//フィーバー演出を初期化
		resetFeverTime();

		//フィーバーゲージの表示を初期化
		for(int i = 0; i < m_feverGaugeSprite.Length; i++)
		{
			// All four gauge sprites are shown and emptied, even when fewer characters play.
			m_feverGaugeSprite[i].enabled = true;
			m_feverGaugeSprite[i].fillAmount = 0;
		}
		//フィーバーゲージ関連の配列を初期化
		for(int i = 0;i < m_feverFullValArray.Length;i ++)
		{
			m_feverFullValArray[i] = 0f;
		}		

		//ノーツのGObjの数が存在する場合削除しておく
		if(m_nodeSpriteObj != null)
		{
			for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
			{
				// Note objects from a previous play are destroyed before the arrays are rebuilt
				// for the chosen chart.
				Destroy(m_nodeSpriteObj[i]);
			}
		}
		//ノーツ配列の最大数を取得しておく
		m_nodeSpriteObj = new GameObject[m_musicList[m_playMusicNum].m_nodeList.Length];
		//ノーツの判定フラグを取得しておく
		m_isNodePlaying = new bool[m_musicList[m_playMusicNum].m_nodeList.Length];
		//最大スコアをノーツ全体の数で割って基礎値を出す
		m_nodeOnceScore_Perfect			= (int)(m_ci_nodeTotalScoreMax / m_nodeSpriteObj.Length  * m_cf_nodeOnceScoreRatio_Perfect);
		// Each judgment's points are an equal per-note share of m_ci_nodeTotalScoreMax times that
		// judgment's ratio. For example, a total of 1,000,000 over 500 notes gives 2,000 per note
		// before the ratio; the product is truncated to int.
		m_nodeOnceScore_Great			= (int)(m_ci_nodeTotalScoreMax / m_nodeSpriteObj.Length  * m_cf_nodeOnceScoreRatio_Great);
		m_nodeOnceScore_Good			= (int)(m_ci_nodeTotalScoreMax / m_nodeSpriteObj.Length  * m_cf_nodeOnceScoreRatio_Good);
		m_nodeOnceScore_Bad				= (int)(m_ci_nodeTotalScoreMax / m_nodeSpriteObj.Length  * m_cf_nodeOnceScoreRatio_Bad);
		m_nodeOnceScore_Miss			= (int)(m_ci_nodeTotalScoreMax / m_nodeSpriteObj.Length  * m_cf_nodeOnceScoreRatio_Miss);

		//ノーツのスプライト配列数をちゃんと生成する
		for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
		{
			//配列数と内容数分だけを初期化しておく
			m_isNodePlaying[i] = false;
			
			//デバッグ時は時間表記の書式を確認する
			if(Debug.isDebugBuild)
			{
				//:を基準に文字列を分ける
				string	str = m_musicList[m_playMusicNum].m_nodeList[i].time;
				// Debug builds check the time format. Every colon-separated part must be two
				// characters, minutes must be below 3 and seconds below 60; violations are only
				// logged.
				string[]	stringSplit = str.Split(new char[]{':'});
				//各要素の桁数を調べる
				foreach(string s in stringSplit)
				{
					//2桁でなければ警告を表示する
					if(s.Length != 2)
					{
						Debug.LogError("MusicNum : " + m_playMusicNum + " No : " + i + " s.Length != 2");
					}

				}
				//文字を数値化して3以上であれば警告を表示する
				if(Convert.ToInt32(stringSplit[0]) >= 3)
				{
					Debug.LogError("MusicNum : " + m_playMusicNum + " No : " + i + " strSplit[0]) >= 3");
				}

				//文字を数値化して60以上であれば警告を表示する
				if(Convert.ToInt32(stringSplit[1]) >= 60)
				{
					Debug.LogError("MusicNum : " + m_playMusicNum + " No : " + i + " strSplit[1]) >= 60");
				}
				
			}
			//数値化して渡す
			int	startMin	= Convert.ToInt32(m_musicList[m_playMusicNum].m_nodeList[i].time.Substring(0,2));
			// The time is read at fixed positions as mm:ss:ff, with ff in hundredths. For example,
			// "01:23:45" gives 1 min, 23 s and 45; the next line turns 45 into 450 ms, so time_num
			// becomes 83450.
			int	startSec	= Convert.ToInt32(m_musicList[m_playMusicNum].m_nodeList[i].time.Substring(3,2));
			int	startFrame	= Convert.ToInt32(m_musicList[m_playMusicNum].m_nodeList[i].time.Substring(6));
			startFrame *= 10;//100単位に直したfから1000単位へ変更する
			//TimeSpanを使って1000単位でノードIDを管理出来るように変換する
			TimeSpan timer	= new TimeSpan(0,0,startMin,startSec,startFrame);

			//時間をミリ秒にして配列にしまう
			m_musicList[m_playMusicNum].m_nodeList[i].time_num = (long)timer.TotalMilliseconds;
			//そのままのノーツ番号
			m_musicList[m_playMusicNum].m_nodeList[i].no = i;
			//再生済みフラグをリセットする
			m_musicList[m_playMusicNum].m_nodeList[i].isPlay = false;

			//========ノーツ情報の異常値チェック

			if(Debug.isDebugBuild)
			{
				// Debug builds log any note with a field outside these ranges: a positive time,
				// node_type 0-2, node_no and pos_no 0-5, speed under 4, pushTime under 10 and
				// nodeAlpha under 3.
				if(m_musicList[m_playMusicNum].m_nodeList[i].time_num <= 0 ||
					m_musicList[m_playMusicNum].m_nodeList[i].node_type >= 3 ||
					m_musicList[m_playMusicNum].m_nodeList[i].node_no >= 6 ||
					m_musicList[m_playMusicNum].m_nodeList[i].pos_no >= 6 ||
					m_musicList[m_playMusicNum].m_nodeList[i].speed >= 4f ||
					m_musicList[m_playMusicNum].m_nodeList[i].pushTime >= 10f ||
					m_musicList[m_playMusicNum].m_nodeList[i].nodeAlpha >= 3)
				{
					Debug.LogError(	"MusicNum : " + m_playMusicNum +
									" No : " + m_musicList[m_playMusicNum].m_nodeList[i].no +
									" time_num : " + m_musicList[m_playMusicNum].m_nodeList[i].time_num +
									" node_type : " + m_musicList[m_playMusicNum].m_nodeList[i].node_type +
									" node_no : " + m_musicList[m_playMusicNum].m_nodeList[i].node_no +
									" pos_no : " + m_musicList[m_playMusicNum].m_nodeList[i].pos_no +
									" speed : " + m_musicList[m_playMusicNum].m_nodeList[i].speed +
									" pushTime : " + m_musicList[m_playMusicNum].m_nodeList[i].pushTime +
									" nodeAlpha : " + m_musicList[m_playMusicNum].m_nodeList[i].nodeAlpha);
				}
				//ノーツの種類がロングなのに、押下時間の指定がない場合エラーを出力する
				if(m_musicList[m_playMusicNum].m_nodeList[i].node_type == 1 && m_musicList[m_playMusicNum].m_nodeList[i].pushTime == 0)
				{
					// A long note (node_type 1) with a pushTime of 0 is also logged.
					Debug.LogError(	"MusicNum : " + m_playMusicNum +
									" No : " + m_musicList[m_playMusicNum].m_nodeList[i].no +
									" node_type : " + m_musicList[m_playMusicNum].m_nodeList[i].node_type +
									" pushTime : " + m_musicList[m_playMusicNum].m_nodeList[i].pushTime);
				}
			}
		}

		// Pause is cleared and the countdown marked unfinished, so Update runs the countdown
		// branch before any note logic.
		m_isMusicPause = false;
		m_isStartCountEnd = false;	//カウントダウンが終わってないフラグ
		//指定時間中断の一時停止のシーン内にあるNodeを有効化する処理
		stopNodePlay(false);

		//------------------プレイ中のカメラメソッド-------------------------------

		//カメラの動きのリセット
		m_concertControScript.reSetCameraMove();
		//カメラの初期化
		m_concertControScript.setDefaultCameraPos();
	}
		
	//楽曲開始メソッド
	public	void	musicStart(int index)
	{
		//リトライ時に曲が被ってきてしまうのを防ぐ
		((AudioSource)m_mainCamera.camera.GetComponent("AudioSource")).Stop();
		//曲IDを音楽リストにそのまま変換して格納する
		m_playMusicNum  = index;
		//ノードの初期化
		initNode();
		//楽曲を開始させる
		StartNode();

	}

	//楽曲開始メソッド　(上記メソッドの文字列対応)
	public	void	musicStart(string globalID)
	{
		//リトライ時に曲が被ってきてしまうのを防ぐ
		((AudioSource)m_mainCamera.camera.GetComponent("AudioSource")).Stop();
		//曲IDを音楽リストから検索する
		for(int i = 0;i < m_musicList.Length; i++)
		{
			// Linear search for the first chart with this global ID. If none matches,
			// m_playMusicNum keeps its previous value.
			if(m_musicList[i].global_id == globalID)
			{
				m_playMusicNum = i;
				break;
			}
		}
		//ノードの初期化
		initNode();
		//楽曲を開始させる
		StartNode();
	}

	//楽曲開始時の処理
	private	void StartNode()
	{
		//カウントが始まったフラグ
		m_isCountStart = 1;

		//曲開始時間を指定しておく
		DateTime	startTime		= DateTime.Now;
		// The stamp is taken when the countdown begins, not at audio.Play, so elapsed time in
		// Update includes the 3-second countdown.
		TimeSpan	timeNow			= new TimeSpan(startTime.Ticks);
		m_NodeStartTime				= (long)timeNow.TotalMilliseconds;
	}
	
	//本格的に音楽が開始されたフラグ作成用
	private	void StartNodeGo()
	{
		//楽曲開始フラグ
		m_isNodeStart = true;
		
		//各経過時間は零にしておく
		audio.Play();		//音楽開始
		// Play is called first and the position is then forced to zero, so the clip starts from
		// its beginning.
		audio.time = 0f;	//時間は0にしておく

		//演奏中の曲に応じてキャラクターのアニメーションを指定させる
		foreach(GameObject go in m_characters)
		{
			if(go != null){
				ConcertCharacter script = go.GetComponent("ConcertCharacter") as ConcertCharacter;
				// Every existing character switches to its playing animation.
				script.setPlayTex(false);
			}
		}

		//1秒あたりのノーツ数
		float	notesPerSecond = (float)m_nodeSpriteObj.Length / m_playMusic.length;
		// The fever maximum starts from notes per second; for example, 300 notes over 150 s give 2
		// notes/s.
		m_nodeTotalFeverScoreMax = 0f;
		//キャラクターの人数分のフィーバー加算点を合計する
		for(int i = 0;i < m_characters.Length;i ++)
		{
			// Each character adds notesPerSecond * 7 * Perfect points * its multiplier. With 2
			// notes/s, 2,000 Perfect points and multipliers of 1 and 2, two characters add 28,000
			// + 56,000 = 84,000.
			m_nodeTotalFeverScoreMax += notesPerSecond * 7 * (m_nodeOnceScore_Perfect * m_feverModeScoreMultiple_Array[i]);
		}
		//楽曲の長さに応じて補正する
		m_nodeTotalFeverScoreMax *= (m_playMusic.length / ((25 / notesPerSecond) * m_characters.Length + 7 * m_characters.Length));
		
		//コンボボーナス点を取得しておく
		int	 comboValue = 0;
		//ノーツの数に応じてボーナス点を設定する
		if(		m_nodeSpriteObj.Length >= 50 &&		m_nodeSpriteObj.Length <= 99)		{	comboValue = m_cf_comboScoreValueAdd_50_99;		}
		else if(m_nodeSpriteObj.Length >= 100 &&	m_nodeSpriteObj.Length <= 149)		{	comboValue = m_cf_comboScoreValueAdd_100_149;	}
		else if(m_nodeSpriteObj.Length >= 150 &&	m_nodeSpriteObj.Length <= 199)		{	comboValue = m_cf_comboScoreValueAdd_150_199;	}
		else if(m_nodeSpriteObj.Length >= 200 &&	m_nodeSpriteObj.Length <= 249)		{	comboValue = m_cf_comboScoreValueAdd_200_249;	}
		else if(m_nodeSpriteObj.Length >= 250 &&	m_nodeSpriteObj.Length <= 299)		{	comboValue = m_cf_comboScoreValueAdd_250_299;	}
		else if(m_nodeSpriteObj.Length >= 300 &&	m_nodeSpriteObj.Length <= 349)		{	comboValue = m_cf_comboScoreValueAdd_300_349;	}
		else if(m_nodeSpriteObj.Length >= 350 &&	m_nodeSpriteObj.Length <= 399)		{	comboValue = m_cf_comboScoreValueAdd_350_399;	}
		else if(m_nodeSpriteObj.Length >= 400)											{	comboValue = m_cf_comboScoreValueAdd_400;		}
		else																			{	comboValue = 0;									}
		
		//最大スコアは 基礎点 + フィーバー演出時加算点 + コンボ基礎点　+　コンボボーナス加算点
		m_nodeTotalScore_Max = 0;
		// The line above scales the fever sum by length / ((25 / notesPerSecond + 7) *
		// characters): 150 / 39, about 3.85, turns 84,000 into roughly 323,000. The combo bonus is
		// picked by note count (300 notes gives the 300-349 value, under 50 gives 0). The maximum
		// is the sum of all four parts, and the rank ratio divides by it.
		m_nodeTotalScore_Max = System.Convert.ToInt32(m_ci_nodeTotalScoreMax + m_nodeTotalFeverScoreMax + m_cf_comboScoreValueBase + comboValue);
		//最大スコアを出力
		if(Debug.isDebugBuild)
		{
			Debug.Log(	"CharNum : " + m_characters.Length +
						" MusicNum : " + m_playMusicNum +
						" music_name : " + m_musicList[m_playMusicNum].music_name +
						" music_id : " + m_musicList[m_playMusicNum].music_id +
						" global_id : " + m_musicList[m_playMusicNum].global_id +
						" NodeLength : " + m_nodeSpriteObj.Length +
						" MusicLength : " + m_playMusic.length + 
						" m_nodeTotalFeverScoreMax : " + m_nodeTotalFeverScoreMax +
						" m_nodeTotalScore_Max : " + m_nodeTotalScore_Max);
		}

		//各楽曲演出用の演出を作成
		StartCoroutine(m_concertControScript.setCameraController(0));
	}

	//カウントダウンが終わったかどうかを返却する
	public	bool isStartCountEnd()
	{
		// Lets other components check whether the countdown has ended.
		return m_isStartCountEnd;
	}

	/// <summary>
	/// Overridden with an empty body, so the base class FixedUpdate does nothing in this scene.
	/// </summary>
	protected override void FixedUpdate () {}

	/// <summary>
	/// Runs one frame in a fixed order. First come the pause gate, Escape handling and the
	/// countdown. Only after the countdown, with music started, come the progress bar, life and
	/// fever gauges, promotion to fever-ready, character taps, fever timeout, note spawning and the
	/// end check.
	/// </summary>
	protected override void Update () {
		if(m_isMusicPause == true)
		{
			// While paused or after game over, nothing below runs, including the Escape handling.
			return;
		}
		//戻るキーが押された場合
		if (Input.GetKeyDown(KeyCode.Escape)) {
			//一時中断
			musicPause();
			//リザルト画面が開いている場合は楽曲選択に戻る
			if(m_resultWindow.activeInHierarchy)
			{
				// musicPause returns early here because m_isStartCountEnd is already false once
				// results show, so Escape simply leaves the scene.
				returnMusicList();
			}
		}

		//カウントダウン開始フラグが立っている場合
		if(m_isCountStart != 0)
		{
			//カウントダウンの間は楽曲一時中断のボタンを操作できないようにしておく
			m_pauseButton.GetComponent<UIButton>().isEnabled = false;

			//カウントダウン表示を有効にする
			m_countLabel.SetActive(true);

			//カウントダウンのGObjに登録されているのはUISprite、
			//スプライト場に登録されているテキストスプライトをカウントダウンのテキストに変更する
			UISprite	countLabel = m_countLabel.GetComponent("UISprite") as UISprite;
			// The sprite uses the rounded-up seconds left, so 2.4 s shows the "3" image.
			countLabel.spriteName = "game_play_start" + Mathf.CeilToInt(m_startCountTimer);
			//カウントを減らしていく
			m_startCountTimer -= Time.deltaTime;

			//カウントが0以下になったらゲームを開始する
			if(m_startCountTimer <= 0f)
			{
				// 1 means the countdown came from StartNode and starts the song; 2 means it came
				// from continueMusic and resumes it.
				if(m_isCountStart == 1)
				{
					//楽曲を開始させる
					StartNodeGo();
				} else	if(m_isCountStart == 2)
				{
					//ポーズ時間から再開する
					continueMusicGo();
				}

				//カウントダウンが終わったフラグを上げる
				m_isStartCountEnd = true;

				//カウントダウンを初期値に戻して非アクティブにする
				m_startCountTimer = 3;
				m_countLabel.SetActive(false);

				//もしカウントダウンフラグが立っていたらフラグを消す
				if(m_isCountStart != 0)
				{
					m_isCountStart = 0;
				}
				//楽曲一時中断ボタンの操作を開放する
				m_pauseButton.GetComponent<UIButton>().isEnabled = true;

			}
		}

		//カウントダウンが終わっていない場合　returnする
		if(!m_isStartCountEnd){return;}
		
		//曲開始フラグが立っている場合
		if(m_isNodeStart)
		{
			//楽曲の経過割合を計算する
			m_musicTimeVal = 1f - ((m_playMusic.length - audio.time) / m_playMusic.length);

			//楽曲経過タイムのスライダーを取得して、音楽演奏時間に応じてスライダーを移動させる
			UISlider	slider = m_musicTimeBar.GetComponent("UISlider") as UISlider;
			// This value equals audio.time divided by the clip length; for example, 45 s into a
			// 150 s clip sets the slider to 0.3.
			slider.value = m_musicTimeVal;

			//ライフゲージ
			m_gaugeUISprite_Life.fillAmount = m_playLifeVal;

			Transform	tran = null;
			UISprite	sprite = null;

			//フィーバーゲージの表示を更新する
			for(int i = 0;i < m_feverGaugeSprite.Length; i++)
			{
				// Gauge sprites mirror m_feverFullValArray every frame; the judgment methods only
				// change the array.
				m_feverGaugeSprite[i].fillAmount = m_feverFullValArray[i];
			}
			//フィーバーフラグがtrueの場合
			if(m_isFeverMode)
			{
				//フィーバーゲージの減りを表現する
				tran = m_feverUI.transform.FindChild("ForegroundFever");
				// The fever time gauge is found by name again each frame during fever.
				sprite = tran.GetComponent("UISprite") as UISprite;
				sprite.fillAmount = m_feverTimeVal;
			}
			//フィーバー状態が満たされているキャラクター数で処理を分岐する
			if(m_feverFullCountNow == 0)
			{
				m_feverCountObj.SetActive(false);
			}else
			{
				m_feverCountObj.SetActive(true);
				m_feverCountSprite.spriteName = "game_fever_state_num" + m_feverFullCountNow;
			}

			//最大人数より小さい場合かつ、対象のゲージが満たされた場合
			if(m_feverFullCountNow != m_feverPlayerMax)
			{
				// While not every allowed gauge is full, a current gauge at 1 or more passes its
				// overflow on: 1.15 leaves 1 here and 0.15 in the next slot. The last allowed
				// gauge passes nothing on.
				if(m_feverFullValArray[m_feverFullCountNow] >= 1f)
				{
					if(m_feverFullCountNow < m_feverPlayerMax - 1)
					{
						m_feverFullValArray[m_feverFullCountNow + 1] = m_feverFullValArray[m_feverFullCountNow] - 1f;
						m_feverFullValArray[m_feverFullCountNow] = 1f;
					}
					//フィーバーに遷移したキャラクターを加算する
					m_feverFullCountNow ++;
					//フィーバーゲージが貯まったキャラクターが設定できる人数を超えている場合
					if(m_feverFullCountNow >= m_feverPlayerMax)
					{
						// The count is capped at m_feverPlayerMax, and the last allowed gauge is
						// held at exactly 1.
						m_feverFullCountNow = m_feverPlayerMax;
						m_feverFullValArray[m_feverFullCountNow - 1] = 1f;
					}

					//フィーバーゲージが貯まったキャラクターのエフェクトを指定させる
					if(m_feverFullCountNow == 1)
					{
						//先頭のキャラクターに演出がかかる様に値を指定させる
						setFeverFullEffect(0);

					}else
					{
						//各々のキャラクターを探索して順番に演出を行わせる
						for(int i = 0;i < m_characters.Length; i++)
						{
							//キャラクターに設定されているクラスからフィーバーステータスを取得する
							ConcertCharacter script = m_characters[i].GetComponent<ConcertCharacter>();
							//対象のキャラクターが通常状態の場合はフィーバー状態にする
							if(script.getFeverState() == 0)
							{
								// The first fill always marks character 0. Each later fill marks
								// the first character still in fever state 0.
								setFeverFullEffect(i);
								break;
							}
						}
					}
				}
			}

			//フィーバー時の処理
			if(1 <= Input.touchCount && m_feverFullCountNow != 0)
			{
				//入力を確認している間ループさせる
				for (int i = 0; i < Input.touchCount; ++i) {
					//押下が開始された場合
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						//メインカメラとUIカメラから入力判定処理で使用する
						Ray ray		= m_mainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
						Ray uiray	= m_uiCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);

						//入力結果を格納するため
						RaycastHit	hit;	//キャラクター
						RaycastHit	uiHit;	//UI
						// A tap counts only if the main-camera ray hits a collider tagged
						// PlayingChar and the UI-camera ray hits nothing. The block runs only
						// while at least one character is fever-ready.
						if( Physics.Raycast(ray, out hit, Mathf.Infinity) && 
							!Physics.Raycast(uiray, out uiHit, Mathf.Infinity) &&
							(hit.collider.CompareTag("PlayingChar")))
						{
							//フィーバーチャンスの演出を行う
							setFeverChanceEffect(hit);
						}

					}
				}
			}

			//デバッグモードでのビルド時の処理
			if(Debug.isDebugBuild)
			{
				//フィーバーゲージが貯まっていて、左クリックされた場合に演出を行う
				if(Input.GetMouseButtonDown(0) && m_feverFullCountNow != 0)
				{
					// Debug builds also accept a left mouse click, using the same raycast rules as
					// touches.
					Ray ray		= m_mainCamera.camera.ScreenPointToRay(Input.mousePosition);
					Ray uiray	= m_uiCamera.camera.ScreenPointToRay(Input.mousePosition);

					//結果格納型
					RaycastHit	hit;
					RaycastHit	uiHit;
					//このヒット処理にUIがヒットしなくて かつ入力物がキャラクター判定だった場合
					if( Physics.Raycast(ray, out hit, Mathf.Infinity) && 
						!Physics.Raycast(uiray, out uiHit, Mathf.Infinity) &&
						(hit.collider.CompareTag("PlayingChar")))
					{
						//フィーバーチャンスの演出を行う
						setFeverChanceEffect(hit);
					}
				}
			}

			//フィーバーチャンス数が一人以上、フィーバータイムが0でない場合　かつフィーバー演出状態の場合
			if(m_feverChanceCountNow != 0 && m_feverTimeVal != 0 && m_isFeverMode)
			{
				//フィーバーゲージで実行した時間を計算する
				DateTime	feverTime	= DateTime.Now;
				// During fever, m_feverTimeVal is recomputed from the time left before
				// m_cf_feverEndTime ms since m_feverStartTime. Fever ends once that time has
				// passed. The nonzero check stops this after resetFeverTime zeroes the value.
				TimeSpan	timeNow		= new TimeSpan(feverTime.Ticks);

				//フィーバー開始からの経過時間
				long	lTime = (long)timeNow.TotalMilliseconds - m_feverStartTime;

				//フィーバーゲージを徐々に減らす
				m_feverTimeVal = (m_cf_feverEndTime - lTime) / m_cf_feverEndTime;

				//指定時間以上経過した場合はフィーバーを終了する
				if(lTime >= m_cf_feverEndTime)
				{
					// Restores normal note icons, clears fever mode and returns fever-chance
					// characters to state 0.
					resetFeverSystemProc();
				}

			}

			//ノードの再生を監視する
			for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
			{
				//まだ出現していないノードの場合
				if(!m_isNodePlaying[i] && !m_musicList[m_playMusicNum].m_nodeList[i].isPlay)
				{
					//システム時間を取得して現在のノーツ出現数に応じて生成していく
					DateTime	time = DateTime.Now;
					// A note spawns once now - start + speed * 1000 + 100 + sync offset reaches
					// its time_num. For example, time_num 83450 with speed 1.5 and offset 0 spawns
					// 81,850 ms after StartNode.
					TimeSpan	timeNow = new TimeSpan(time.Ticks);
					//現在の時間 - ノート開始時間 + ノーツの速度による補正 + 100 + シンク同期の微調整
					long	lTime = (long)((long)timeNow.TotalMilliseconds - m_NodeStartTime + 
											m_musicList[m_playMusicNum].m_nodeList[i].speed * 1000f + 
											100f + Initializer.m_nowSyncValue);
					//現在の時間がノーツの出現時間を超えていた場合
					if(lTime >= m_musicList[m_playMusicNum].m_nodeList[i].time_num)
					{
						//次のスプライトのノーツ配列番号を作成する
						m_nextPlayNodeNo = i + 1;

						//出現したノーツのフラグを更新する
						m_isNodePlaying[i] = true;
						//音楽情報配列の再生完了チェックをONにする
						m_musicList[m_playMusicNum].m_nodeList[i].isPlay = true;


						//ノードのパターンに応じて処理を分岐する
						switch(m_musicList[m_playMusicNum].m_nodeList[i].node_type)
						{
							//タップ(単発処理)
							case 0:
								// pos_no 0 and 1 use slot 0 (2 in fever) and other positions use
								// slot 1 (3 in fever). The fever look is chosen at spawn time.
								if(m_musicList[m_playMusicNum].m_nodeList[i].pos_no < 2)
								{
									//フィーバー状態かどうか
									if(m_isFeverMode == false)
									{
										//流れるNodeのスプライトを生成して親オブジェクトを設定する
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefab[0]);
									}
									else
									{
										//フィーバー
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefab[2]);
									}
								}
								else
								{
									//フィーバー状態かどうか
									if(m_isFeverMode == false)
									{
										//流れるNodeのスプライトを生成して親オブジェクトを設定する
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefab[1]);
									}
									else
									{
										//フィーバー
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefab[3]);
									}
								}

								//生成したノードにノート情報を適応していく
								NodeTab	nTab = m_nodeSpriteObj[i].GetComponent("NodeTab") as NodeTab;
								// The spawned component receives the chart entry, which supplies
								// its timing and judgment data.
								nTab.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
								break;

							//ロング処理
							case 1:
								// Long notes follow the same slot layout, using m_nodePrefabLong.
								if(m_musicList[m_playMusicNum].m_nodeList[i].pos_no < 2)
								{
									//フィーバー状態かどうか
									if(m_isFeverMode == false)
									{
										//流れるNodeのスプライトを生成して親オブジェクトを設定する
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefabLong[0]);
									}
									else
									{
										//フィーバー
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefabLong[2]);
									}
								}
								else
								{
									//フィーバー状態かどうか
									if(m_isFeverMode == false)
									{
										//流れるNodeのスプライトを生成して親オブジェクトを設定する
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefabLong[1]);
									}
									else
									{
										//フィーバー
										m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																								m_nodePrefabLong[3]);
									}
								}
								
								
								//生成したノードにノート情報を適応していく
								NodeTabLong	nTabLong = m_nodeSpriteObj[i].GetComponent("NodeTabLong") as NodeTabLong;
								nTabLong.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
								break;

							//ドラッグ処理
							case 2:

								// Drags replace the chart's pos_no: node_no 0-2 store 4 and
								// node_no 3-5 store 5. The stored entry changes before it reaches
								// the note component.
								if( m_musicList[m_playMusicNum].m_nodeList[i].node_no < 3)
								{
									//左側から出発するドラッグの位置
									m_musicList[m_playMusicNum].m_nodeList[i].pos_no = 4;
								}
								else
								{
									//右側から出発するドラッグの位置
									m_musicList[m_playMusicNum].m_nodeList[i].pos_no = 5;
								}


								//フィーバー状態かどうか
								if(m_isFeverMode == false)
								{
									//流れるNodeのスプライトを生成して親オブジェクトを設定する
									m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																							m_nodePrefabDrag[m_musicList[m_playMusicNum].m_nodeList[i].node_no]);
								}
								else
								{
									//フィーバー
									m_nodeSpriteObj[i] = NGUITools.AddChild(	m_nodeStartPos[ m_musicList[m_playMusicNum].m_nodeList[i].pos_no],
																							m_nodePrefabDrag[m_musicList[m_playMusicNum].m_nodeList[i].node_no + 6]);
								}

								//生成したノードにノート情報を適応していく ドラッグ
								switch(m_musicList[m_playMusicNum].m_nodeList[i].node_no)
								{
									//左側からの出発
									case 0:
										// node_no selects the drag component to look up, so it has
										// to match the prefab picked above.
										NodeDragLeftGoR	nDrag = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoR") as NodeDragLeftGoR;
										nDrag.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
									//左側からの出発
									case 1:
										NodeDragLeftGoL	nDrag1 = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoL") as NodeDragLeftGoL;		
										nDrag1.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
									//左側からの出発
									case 2:
										NodeDragLeftGoLR	nDrag2 = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoLR") as NodeDragLeftGoLR;		
										nDrag2.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
									//右側からの出発
									case 3:
										NodeDragRightGoR	nDrag3 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoR") as NodeDragRightGoR;		
										nDrag3.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
									//右側からの出発
									case 4:
										NodeDragRightGoL	nDrag4 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoL") as NodeDragRightGoL;		
										nDrag4.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
									//右側からの出発
									case 5:
										NodeDragRightGoRL	nDrag5 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoRL") as NodeDragRightGoRL;		
										nDrag5.setNodeInfo(m_musicList[m_playMusicNum].m_nodeList[i]);
										break;
								}
								break;
						}
					}
				}
			}
			

			//ノーツがすべて出現した場合はゲーム終了のメソッドを呼び出す
			if(m_nextPlayNodeNo == m_nodeSpriteObj.Length)
			{
				//ゲーム終了処理
				if(!audio.isPlaying)
				{
					// Both flags drop first, so this branch and all play logic stop before the end
					// sequence starts.
					m_isNodeStart = false;
					m_isStartCountEnd = false;
					gameEndProduction();
				}
			}
		}
	}

	//楽曲をポーズにするメソッド
	public	void musicPause()
	{
		//ポーズ中やゲームオーバー中は処理を受け付けない
		if(!m_isStartCountEnd || m_gameOverWindow.activeInHierarchy){return;}

		//ポーズした時間を取得する
		DateTime	pauseTime	= DateTime.Now;
		TimeSpan	timeNow		= new TimeSpan(pauseTime.Ticks);
		// Note and fever pause stamps take the same moment, so continueMusicGo can restore both
		// elapsed times.
		m_NodePauseTime			= (long)timeNow.TotalMilliseconds;
		m_feverPauseTime		= (long)timeNow.TotalMilliseconds;

		//音楽演奏に関係していたフラグを落とす
		m_isMusicPause			= true;
		// Clearing this stops Update's play logic, and later calls to musicPause do nothing until
		// a resume countdown ends.
		m_isStartCountEnd		= false;
		//保険用、音楽再生時間を退避
		m_musicPauseTime		= audio.time;
		//楽曲を全て止める
		audio.Stop();
		//指定時間中断の一時停止のシーン内にあるNodeを無効化する処理
		stopNodePlay(true);

		//CameraMoveControllerのコルーチン処理
		m_concertControScript.stopCameraMove();

		//演奏に関係しているキャラクターのアニメーションを止める
		foreach(GameObject go in m_characters)
		{
			if(go != null){
				ConcertCharacter script = go.GetComponent("ConcertCharacter") as ConcertCharacter;
				// Characters fall back to their idle animation while paused.
				script.setIdleTex(false);
			}
		}

		//ポーズのアニメーションを最初から再生する
		m_pauseTwSca.ResetToBeginning();
		//scriptを有効にしてエフェクトを発生させる
		m_pauseTwSca.enabled = true;

		//ポーズボタンを操作できないようにしておいて
		m_pauseButton.GetComponent<UIButton>().isEnabled = false;
		//ポーズ画面を表示させる
		m_pauseWindow.SetActive(true);
	}
	//一時中断を知らせる
	private	void OnApplicationPause(bool pause)
	{
		// Unity calls this on suspend and resume. On suspend, the stamps are written even if
		// musicPause returned early, for example during the countdown.
		if(pause)
		{
			//ポーズ画面などを表示させる
			musicPause();	
			//ポーズした時間を取得する
			DateTime	pauseTime	= DateTime.Now;
			TimeSpan	timeNow		= new TimeSpan(pauseTime.Ticks);
			m_NodePauseTime			= (long)timeNow.TotalMilliseconds;
			m_feverPauseTime		= (long)timeNow.TotalMilliseconds;
		}else if(!pause)
		{
			//カウントダウン中にポーズ中断した場合
			if(m_isCountStart == 1)
			{
				//ポーズ中断した場合のスタートカウントダウンの時間を差し引く
				DateTime	startTime		= DateTime.Now;
				// After a suspend during the first countdown, the start is rebuilt as now minus
				// the countdown already run; with 1.2 s left, 1,800 ms are subtracted.
				TimeSpan	timeNow			= new TimeSpan(startTime.Ticks);
				//経過秒数を求めて処理を行う
				m_NodeStartTime				= (long)timeNow.TotalMilliseconds  - (long)((3f - m_startCountTimer) * 1000f);

			}else // 1回楽曲が始められていた
			if(m_isCountStart == 2)
			{
				//カウントダウンに使われている値を直接演算処理に渡して調整する
				m_NodeStartTime				= m_NodeStartTime - (long)((3f - m_startCountTimer) * 1000f);		
				// After a suspend during a resume countdown, the start, note pause and fever pause
				// stamps are all moved back by the countdown time already run.
				m_NodePauseTime				= m_NodePauseTime - (long)((3f - m_startCountTimer) * 1000f);
				m_feverPauseTime			= m_feverPauseTime - (long)((3f - m_startCountTimer) * 1000f);
			}
		}
	}
	
	//ポーズ画面の(戻る)ボタンメソッド
	public	void continueMusic()
	{
		//楽曲中断フラグを取り外しておく
		m_isMusicPause = false;
		//再開用のカウントを有効にする
		m_isCountStart = 2;
		
		//ポーズウィンドウを非アクティブにしておく
		m_pauseWindow.SetActive(false);
	}

	/// <summary>
	/// Runs when the resume countdown ends and moves each start stamp forward by the pause length.
	/// For example, start 10,000, paused at 40,000 and resumed at 55,000 gives a new start of
	/// 25,000, so 30,000 ms are still elapsed.
	/// </summary>
	public	void continueMusicGo()
	{
		//ポーズ画面時の時間で元のノート開始時間を補ってやる
		DateTime	currentTime			= DateTime.Now;
		TimeSpan	timeNow				= new TimeSpan(currentTime.Ticks);
		//現在の時刻から開始時間とポーズ時間の差を削って、音楽開始時間を取得し直す
		m_NodeStartTime					= (long)timeNow.TotalMilliseconds - (m_NodePauseTime - m_NodeStartTime);
		//上記同様フィーバー開始時間も取得する
		m_feverStartTime				= (long)timeNow.TotalMilliseconds - (m_feverPauseTime - m_feverStartTime);
		//楽曲一時中断ボタンの操作を開放しておく
		m_pauseButton.GetComponent<UIButton>().isEnabled = true;
		//楽曲を再度演奏する
		audio.Play();
		//ポーズした時点の再生位置に戻す
		audio.time = m_musicPauseTime;
		
		//指定時間中断の一時停止のシーン内にあるNodeを有効化する処理
		stopNodePlay(false);
		//演奏に関係しているキャラクターのアニメーションを指定させる
		foreach(GameObject go in m_characters)
		{
			if(go != null){
				ConcertCharacter script = go.GetComponent("ConcertCharacter") as ConcertCharacter;
				// Characters return to their playing animation.
				script.setPlayTex(false);
			}
		}

		//フィーバーゲージが貯まっていない状態の場合はカメラの動きを再開する
		if(m_feverFullCountNow == 0 && m_feverChanceCountNow == 0)
		{
			// Camera movement resumes only when no character is fever-ready and none is in fever
			// chance.
			m_concertControScript.reStartCameraMove();
		}
	}

	//楽曲選択へ戻るボタンが押された場合の処理
	public	void returnMusicList()
	{

		//メインカメラの音を再生する
		((AudioSource)m_mainCamera.camera.GetComponent("AudioSource")).Play();

		//楽曲を止める
		audio.Stop();
		
		//各ウィンドウを非アクティブにしておく
		m_resultWindow.SetActive(false);
		m_pauseWindow.SetActive(false);
		m_gameOverWindow.SetActive(false);
		
		//シーンのオブジェクトを破棄してローディング画面へ遷移する
		Destroy(gameObject);
		// This object and the ConcertController object are destroyed before the LoadingPage scene
		// loads.
		Destroy(m_concertController.gameObject);
		Application.LoadLevel("LoadingPage");
	}
	
	//楽曲を同じ曲でもう一回やるメソッド
	public	void restartSameMusic()
	{

		//音を止める
		audio.Stop();

		//各ウィンドウを非アクティブにしておく
		m_resultWindow.SetActive(false);
		// musicStart(int) reruns initNode and StartNode on the same chart index.
		m_pauseWindow.SetActive(false);
		m_gameOverWindow.SetActive(false);
		
		//もう一度同じ曲を演奏する処理
		musicStart(m_playMusicNum);
	}
	
	//指定時間中断を行った場合、一時停止のシーン内にあるNodeを無効化して演奏を一時停止する、逆も同じ調整を行う
	private	void stopNodePlay(bool isStop)
	{
		// Only spawned notes get the stop flag. Node type, and node_no for drags, pick the
		// component, and long notes also stop their line object.
		for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
		{
			//すでに出現したノードであれば、一時停止フラグを渡す
			if(m_isNodePlaying[i])
			{
				//ノードのタイプ別に処理を行う
				switch(m_musicList[m_playMusicNum].m_nodeList[i].node_type)
				{
				case 0:
					NodeTab	nTab = m_nodeSpriteObj[i].GetComponent("NodeTab") as NodeTab;	
					nTab.stopNode(isStop);
					break;
				case 1:
					NodeTabLong	nTabLong = m_nodeSpriteObj[i].GetComponent("NodeTabLong") as NodeTabLong;
					nTabLong.stopNode(isStop);
					nTabLong.getNodeTabLongLineObj().GetComponent<NodeTabLong>().stopNode(isStop);
					break;
				case 2:
					//ドラッグ
					switch(m_musicList[m_playMusicNum].m_nodeList[i].node_no)
					{
						//左側からの出発
						case 0:
							NodeDragLeftGoR	nDrag = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoR") as NodeDragLeftGoR;
							nDrag.stopNode(isStop);
							break;
						//左側からの出発
						case 1:
							NodeDragLeftGoL	nDrag1 = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoL") as NodeDragLeftGoL;		
							nDrag1.stopNode(isStop);
							break;
						//左側からの出発
						case 2:
							NodeDragLeftGoLR	nDrag2 = m_nodeSpriteObj[i].GetComponent("NodeDragLeftGoLR") as NodeDragLeftGoLR;		
							nDrag2.stopNode(isStop);
							break;
						//右側からの出発
						case 3:
							NodeDragRightGoR	nDrag3 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoR") as NodeDragRightGoR;		
							nDrag3.stopNode(isStop);
							break;
						//右側からの出発
						case 4:
							NodeDragRightGoL	nDrag4 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoL") as NodeDragRightGoL;		
							nDrag4.stopNode(isStop);
							break;
						//右側からの出発
						case 5:
							NodeDragRightGoRL	nDrag5 = m_nodeSpriteObj[i].GetComponent("NodeDragRightGoRL") as NodeDragRightGoRL;		
							nDrag5.stopNode(isStop);
							break;
					}
					break;
				}
			}
		}
	}

	//フィーバー時のノード画像を変更する処理
	private	void setFeverNodeIcon()
	{
		// Swaps the sprite of every spawned note to its fever look. Notes spawned later already
		// get the fever prefab in Update.
		for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
		{
			//すでに出現したノードの場合
			if(m_isNodePlaying[i])
			{
				UISprite sprite = m_nodeSpriteObj[i].GetComponent("UISprite") as UISprite;
				//ノードのタイプ別に処理を行う
				switch(m_musicList[m_playMusicNum].m_nodeList[i].node_type)
				{
				case 0:
					sprite.spriteName = "game_node_feverL";
					break;
				case 1:
					sprite.spriteName = "game_node_feverL";
					NodeTabLong	nTabLong = m_nodeSpriteObj[i].GetComponent("NodeTabLong") as NodeTabLong;
					nTabLong.getNodeTabLongLineObj().GetComponent<UISprite>().spriteName = "game_node_fever_long_line";
					break;
				case 2:
					//ドラッグ
					switch(m_musicList[m_playMusicNum].m_nodeList[i].node_no)
					{
						//左側からの出発　左Rへの矢印
						case 0:
							sprite.spriteName = "game_node_fever_left_goR";
							break;
						//左側からの出発　左Lへの矢印
						case 1:
							sprite.spriteName = "game_node_fever_left_goL";
							break;
						//左側からの出発　左LRへの矢印
						case 2:
							sprite.spriteName = "game_node_fever_left_goLR";
							break;
						//右側からの出発　右Lへの矢印
						case 3:
							sprite.spriteName = "game_node_fever_left_goL";
							break;
						//右側からの出発　右Rへの矢印
						case 4:
							sprite.spriteName = "game_node_fever_left_goR";
							break;
						//右側からの出発　右LRへの矢印
						case 5:
							sprite.spriteName = "game_node_fever_left_goLR";
							break;
					}
					break;
				}
			}
		}
	}
		
	//フィーバー終了時のノード画像を通常に戻す処理
	private	void setNormalNodeIcon()
	{
		// Reverses setFeverNodeIcon. A long note whose line object is missing keeps its line
		// sprite unchanged.
		for(int i = 0;i < m_nodeSpriteObj.Length;i ++)
		{
			//すでに出現したノードの場合
			if(m_isNodePlaying[i])
			{
				UISprite sprite = m_nodeSpriteObj[i].GetComponent("UISprite") as UISprite;
				//ノードのタイプ別に処理を行う
				switch(m_musicList[m_playMusicNum].m_nodeList[i].node_type)
				{
				case 0:
					sprite.spriteName = "game_node_tabL";
					break;
				case 1:
					sprite.spriteName = "game_node_long";
					NodeTabLong	nTabLong = m_nodeSpriteObj[i].GetComponent("NodeTabLong") as NodeTabLong;
					GameObject go = nTabLong.getNodeTabLongLineObj();
					if(go != null){
						go.GetComponent<UISprite>().spriteName = "game_node_long_line";
					}
					break;
				case 2:
					//ドラッグ
					switch(m_musicList[m_playMusicNum].m_nodeList[i].node_no)
					{
						//左側からの出発　左Rへの矢印
						case 0:
							sprite.spriteName = "game_node_left_goR";
							break;
						//左側からの出発　左Lへの矢印
						case 1:
							sprite.spriteName = "game_node_left_goL";
							break;
						//左側からの出発　左LRへの矢印
						case 2:
							sprite.spriteName = "game_node_left_goLR";
							break;
						//右側からの出発　右Lへの矢印
						case 3:
							sprite.spriteName = "game_node_left_goL";
							break;
						//右側からの出発　右Rへの矢印
						case 4:
							sprite.spriteName = "game_node_left_goR";
							break;
						//右側からの出発　右LRへの矢印
						case 5:
							sprite.spriteName = "game_node_left_goLR";
							break;
					}
					break;
				}
			}
		}
	}
	
	//判定のテキスト描画 val(接触した位置、または判定値を指定する)
	public	void gudgeNodeRenderTextBase(float val, bool isPosGudge = false, float spriteHeight = 0f, float colHeight = 0f)
	{
		//基礎スコアを格納
		int		gudgeVal = 0, gudgeScore = 0;//スプライトのインデックス、スコア値
		//ライフの増減値
		float	lifeVal = 0f;
		// gudgeVal indexes m_gudgeTextPrefab: 0 Perfect, 1 Great, 2 Good, 3 Bad, 4 Miss, and 5 a
		// Perfect during fever.
		int		gudgeScore_Fever = 0;
		
		//判定位置から演算する場合
		if(isPosGudge)
		{
			//ノードのヒット位置が判定ライン付近の場合(Perfect判定を行う)
			if(	(val <= m_nodeDownScreenPosY + m_cf_nodePosJudge_Perfect && val >= m_nodeDownScreenPosY) ||
				m_isFeverMode)
			{
				// Here val is a y position and each band is an offset above m_nodeDownScreenPosY.
				// Any hit is Perfect during fever, and a y below m_nodeDownScreenPosY fails every
				// band and becomes a Miss.
				gudgeVal	= 0;
				gudgeScore	= m_nodeOnceScore_Perfect;
				lifeVal		= m_cf_playLifeValueOnce_Perfect;
				m_countPerfect ++;
				if(m_isFeverMode)
				{
					gudgeVal = 5;
					// A fever Perfect also earns Perfect points times the current chance count's
					// multiplier, totalled in m_nodeTotalScore_Fever.
					gudgeScore_Fever = (m_nodeOnceScore_Perfect * m_feverModeScoreMultiple_Array[m_feverChanceCountNow - 1]);
				}
			} else
			//ノードのヒット位置がPerfect　と　Great　の間 (Great判定を行う)
			if(	(val <= m_nodeDownScreenPosY + m_cf_nodePosJudge_Great && val > (m_nodeDownScreenPosY + m_cf_nodePosJudge_Perfect)))
			{
				gudgeVal	= 1;
				gudgeScore	= m_nodeOnceScore_Great;
				lifeVal		= m_cf_playLifeValueOnce_Great;
				m_countGreat ++;
			} else
			//ノードのヒット位置がGreat　と　Good　の間 (Good判定を行う)
			if(	(val <= m_nodeDownScreenPosY + m_cf_nodePosJudge_Good && val > (m_nodeDownScreenPosY + m_cf_nodePosJudge_Great)))
			{
				gudgeVal	= 2;
				gudgeScore	= m_nodeOnceScore_Good;
				lifeVal		= m_cf_playLifeValueOnce_Good;
				m_countGood ++;
			} else
			//ノードのヒット位置がGood　と　Bad　の間 (Bad判定を行う)
			if(	(val <= m_nodeDownScreenPosY + m_cf_nodePosJudge_Bad && val > (m_nodeDownScreenPosY + m_cf_nodePosJudge_Good)))
			{
				gudgeVal	= 3;
				gudgeScore	= m_nodeOnceScore_Bad;
				lifeVal		= m_cf_playLifeValueOnce_Bad;
				m_countBad ++;
			} else
			{
				//ノードのヒット位置がBad　より下　の間 (Miss判定を行う)
				gudgeVal	= 4;
				gudgeScore	= m_nodeOnceScore_Miss;
				lifeVal		= m_cf_playLifeValueOnce_Miss;
				m_countMiss ++;
			}
		} else
		{
			//フィーバー状態の場合
			if(m_isFeverMode && val >= 0.5f)
			{
				// Here val is compared with the m_cf_nodeAlphaJudge thresholds from Perfect down.
				// During fever, any value of 0.5 or more is raised to 1 and so becomes Perfect.
				val = 1f;
			}
			//判定値が9割以上
			if(	val >= m_cf_nodeAlphaJudge_Perfect)
			{
				gudgeVal	= 0;
				gudgeScore	= m_nodeOnceScore_Perfect;
				lifeVal		= m_cf_playLifeValueOnce_Perfect;
				m_countPerfect ++;
				if(m_isFeverMode)
				{
					gudgeVal = 5;
					gudgeScore_Fever = (m_nodeOnceScore_Perfect * m_feverModeScoreMultiple_Array[m_feverChanceCountNow - 1]);
				}
			} else
			//判定値がGreatとPerfectの間
			if(	((val < m_cf_nodeAlphaJudge_Perfect) &&
				(val >= m_cf_nodeAlphaJudge_Great)))
			{
				gudgeVal	= 1;
				gudgeScore	= m_nodeOnceScore_Great;
				lifeVal		= m_cf_playLifeValueOnce_Great;
				m_countGreat ++;
			} else
			//判定値がGreat　と　Good　の間
			if(	(val < m_cf_nodeAlphaJudge_Great &&
				(val >= m_cf_nodeAlphaJudge_Good)))
			{
				gudgeVal	= 2;
				gudgeScore	= m_nodeOnceScore_Good;
				lifeVal		= m_cf_playLifeValueOnce_Good;
				m_countGood ++;
			} else
			//判定値がGood　と　5割の間
			if(	((val < m_cf_nodeAlphaJudge_Good) &&
				(val >= m_cf_nodeAlphaJudge_Bad)))
			{
				gudgeVal	= 3;
				gudgeScore	= m_nodeOnceScore_Bad;
				lifeVal		= m_cf_playLifeValueOnce_Bad;
				m_countBad ++;
			} else
			{
				//判定値が5割を切った場合
				gudgeVal	= 4;
				gudgeScore	= m_nodeOnceScore_Miss;
				lifeVal		= m_cf_playLifeValueOnce_Miss;
				m_countMiss ++;
			}
		}

		//コンボを渡す
		//フィーバー状態の時はMiss以外であればコンボが継続されるようにしている
		if(m_isFeverMode && gudgeVal != 4)
		{
			// In fever every judgment except Miss extends the combo. Otherwise only Perfect and
			// Great extend it, and anything else resets it to 0.
			m_comboVal ++;
		}else
		if(gudgeVal <= 1)
		{
			m_comboVal ++;
		}else
		{
			m_comboVal = 0;
		}
		//リザルトで表示するコンボの値を最高値を取得しておく
		if(m_comboVal > m_bestCombo)
		{
			m_bestCombo = m_comboVal;
		}
		
		
		// Outside fever, while not every allowed gauge is full, Perfect, Great and Good fill the
		// current gauge. Bad and Miss add nothing, and Update handles the overflow.
		if(m_isFeverMode == false)
		{
			//フィーバーが満たされていない場合
			if(m_feverFullCountNow != m_feverPlayerMax)
			{
				//判定値を渡す
				switch(gudgeVal)
				{
					case 0:
					case 5:
						//フィーバーゲージの加算処理
						m_feverFullValArray[m_feverFullCountNow] += m_cf_getOnceFeverGauge_Perfect;
						break;
					case 1:
						//フィーバーゲージの加算処理
						m_feverFullValArray[m_feverFullCountNow] += m_cf_getOnceFeverGauge_Great;
						break;
					case 2:
						//フィーバーゲージの加算処理
						m_feverFullValArray[m_feverFullCountNow] += m_cf_getOnceFeverGauge_Good;
						break;
				}
			}
		}
		
		//フィーバー状態のMiss判定時
		if(m_isFeverMode && gudgeVal == 4)
		{
			//フィーバーゲージで実行した時間を計算する
			DateTime	feverTime	= DateTime.Now;
			// A Miss in fever ends it only after m_cf_feverDefenseTime ms have passed since it
			// began; an earlier Miss leaves fever running.
			TimeSpan	timeNow		= new TimeSpan(feverTime.Ticks);
			//フィーバー開始からの経過時間
			long	lTime = (long)timeNow.TotalMilliseconds - m_feverStartTime;
			//一定時間が経過していた場合はフィーバーを終了させる
			if(lTime >= m_cf_feverDefenseTime)
			{
				feverChanceTimeMiss();
				resetFeverSystemProc();
			}
		}

		//スコアを加算させていく
		m_nodeTotalScore_Normal += gudgeScore;
		//ライフゲージ	 m_playLifeVal　は演算なのでオブジェクトへの反映はUpdate時に行う
		m_playLifeVal += lifeVal;
		// Life is capped at 1. At 0 game over starts, and because it sets m_isMusicPause, later
		// judgments cannot start it again.
		if(m_playLifeVal >= 1f)
		{
			m_playLifeVal = 1f;
		}else
		if(m_playLifeVal <= 0f)
		{
			//最小値を超えた場合の処理
			m_playLifeVal = 0f;

			//ゲームオーバー演出が連続で行われないようにする
			if(m_isMusicPause == false)
			{
				gameOverProduction();
			}
		}

		//フィーバーボーナスを渡す
		m_nodeTotalScore_Fever += gudgeScore_Fever;

		//演出用
		//前回の判定テキストを削除して新しく生成する
		Destroy(m_saveGudgeText);
		// The judgment text shown is the prefab at index gudgeVal.
		m_saveGudgeText = NGUITools.AddChild(	m_gudgeUIObj_Text,
															m_gudgeTextPrefab[gudgeVal]);
		
		//コンボがある場合はコンボ数を表示する
		if(m_comboVal != 0)
		{
			//スプライトを文字列に変換する
			string	str = m_comboVal.ToString();
			// The old combo digit objects are destroyed before the new ones are created.
			for(int i = 0;i < m_saveComboText.Length;i ++)
			{
				Destroy(m_saveComboText[i]);
			}

			// Digits are built from the right, with i = 0 as the ones digit. For a combo of 123
			// with 70-wide sprites, 3, 2 and 1 sit at x offsets 70, 0 and -70, centred on
			// ComboPos.
			for(int i = 0;i < str.Length;i ++)
			{
				//生成した要素を保存しておく親は一つで子供が複数になることになる
				m_saveComboText[i] = NGUITools.AddChild(	m_gudgeUIObj_Combo,
																		m_gudgeComboTextPrefab);
				//スプライトの幅のリサイズ処理を行う
				UISprite	spr = m_saveComboText[i].GetComponent("UISprite") as UISprite;
				// The width is forced before it is read, so spacing does not depend on the
				// prefab's size.
				spr.SetDimensions (70,114);

				//スプライト画像の横幅を格納しておく
				float	w = spr.width;
				//画像の横幅の半分を格納しておく
				float	hw = w / 2;
				//中心にコンボ数が来るように、文字数に合わせて横に座標を並べる
				float	wposX = hw * (str.Length - 1) - i * w;
				m_saveComboText[i].transform.localPosition = 
								new Vector3( m_saveComboText[i].transform.localPosition.x + wposX, 
											 m_saveComboText[i].transform.localPosition.y, 
											 m_saveComboText[i].transform.localPosition.z);

				//数値を格納する変数
				string strVal = string.Empty;
				//文字列を分解して格納する
				strVal = str.Substring(str.Length - i - 1,1);

				//フィーバータイム中なのかどうか
				if(m_isFeverMode == false)
				{
					// Fever uses the separate fever digit sprites.
					spr.spriteName = "Play_combo_" + strVal;
				}else
				{
					spr.spriteName = "Play_combo_fever_" + strVal;
				}
			}
		}
	}

	//リザルト画面に表示させる文字列を生成している処理
	private	void renderResultWindow()
	{
		//コンボ数に応じたコンボボーナス加算点
		if(m_comboVal >= 50 && m_comboVal <= 99)
		{
			// The bonus comes from the combo still running at the end (m_comboVal), not from
			// m_bestCombo. An unbroken final run of 120 picks the 100-149 value, and under 50
			// gives 0.
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_50_99;
		}else if(m_comboVal >= 100 && m_comboVal <= 149)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_100_149;
		}else if(m_comboVal >= 150 && m_comboVal <= 199)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_150_199;
		}else if(m_comboVal >= 200 && m_comboVal <= 249)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_200_249;
		}else if(m_comboVal >= 250 && m_comboVal <= 299)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_250_299;
		}else if(m_comboVal >= 300 && m_comboVal <= 349)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_300_349;
		}else if(m_comboVal >= 350 && m_comboVal <= 399)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_350_399;
		}else if(m_comboVal >= 400)
		{
			m_nodeTotalScore_ComboAdd = m_cf_comboScoreValueAdd_400;
		}else{
			m_nodeTotalScore_ComboAdd = 0;
		}

		//perfect*2 と great*1を足して、ノーツの全体数*2で割り、80000をかける
		m_nodeTotalScore_ComboBase = System.Convert.ToInt32((float)(m_countPerfect * 2 + m_countGreat * 1) / (float)m_nodeSpriteObj.Length / 2 * m_cf_comboScoreValueBase);
		//現スコア
		m_nowScore = m_nodeTotalScore_Normal + m_nodeTotalScore_Fever + m_nodeTotalScore_ComboBase + m_nodeTotalScore_ComboAdd;

		// The combo base above is m_cf_comboScoreValueBase times (2 per Perfect + 1 per Great) /
		// (2 × notes); 80 Perfect and 10 Great out of 100 give 0.85 of it. The score is base plus
		// fever plus combo base plus combo bonus.
		if(Debug.isDebugBuild)
		{
			Debug.Log("m_nodeOnceScore_Perfect : " + m_nodeOnceScore_Perfect);
			Debug.Log("m_nodeOnceScore_Great : " + m_nodeOnceScore_Great);
			Debug.Log("m_nodeOnceScore_Good : " + m_nodeOnceScore_Good);
			Debug.Log("m_nodeOnceScore_Bad : " + m_nodeOnceScore_Bad);
			Debug.Log("m_nodeOnceScore_Miss : " + m_nodeOnceScore_Miss);


			Debug.Log(	"m_countPerfect : " + m_countPerfect +
						" , m_countGreat : " + m_countGreat +
						" , m_countGood : " + m_countGood +
						" , m_countBad : " + m_countBad +
						" , m_countMiss : " + m_countMiss);
			Debug.Log(	"m_nowScore : " + m_nowScore +
						" , m_nodeTotalScore_Normal : " + m_nodeTotalScore_Normal +
						" , m_nodeTotalScore_Fever : " + m_nodeTotalScore_Fever);
			Debug.Log(	"m_nodeTotalScore_ComboBase : " + m_nodeTotalScore_ComboBase +
						" , m_nodeTotalScore_ComboAdd : " + m_nodeTotalScore_ComboAdd +
						" , m_nodeSpriteObj.Length : " + m_nodeSpriteObj.Length);
		}
		//ベストスコアを更新しておく
		if(m_nowScore > m_bestScore)
		{
			// The best score is raised before display and saving, so both show the higher of the
			// old best and this play.
			m_bestScore = m_nowScore;
		}

		//曲のラベルをリザルト画面にセットする
		Transform	tran = m_resultWindow.transform.FindChild("Offset/27_Label_text_musicName");
		UILabel	label = tran.GetComponent("UILabel") as UILabel;
		label.text = Subtitle.SetSongName(m_musicList[m_playMusicNum].music_id);

		//曲の難易度をリザルト画面にセットする
		tran = m_resultWindow.transform.FindChild("Offset/28_Sprite_musicDifficulty/Label_text_musicDifficulty");
		label = tran.GetComponent("UILabel") as UILabel;
		string	diffString = string.Empty;
		// Difficulty comes from the character at index 12 of the global ID: "1" gives Easy, "2"
		// Normal and "3" Hard. Any other value leaves the label empty.
		if(Initializer.m_nowPlayGlobalID.Substring(12,1) == "1")
		{
			diffString = "Easy";
		}else if(Initializer.m_nowPlayGlobalID.Substring(12,1) == "2"){
			diffString = "Normal";
		}else if(Initializer.m_nowPlayGlobalID.Substring(12,1) == "3"){
			diffString = "Hard";
		}
		label.text = diffString;

		//リザルト画面のランク表示用
		tran = m_resultWindow.transform.FindChild("Offset/5_Sprite_rankMark");
		UISprite	rank = tran.GetComponent("UISprite") as UISprite;
		//ランク判定	現在獲得したスコア / 可能な楽曲の最大スコア
		float	rankMark = (float)m_nowScore / (float)m_nodeTotalScore_Max;

		//保存用のランク値
		int		rankMarkInt = 0;

		// Rank compares the score as a fraction of m_nodeTotalScore_Max with the S, A, B and C
		// thresholds, with D below them. rankMarkInt (5 for S down to 1 for D) is saved.
		if(rankMark >= m_cf_resultScoreRankMark_S)
		{
			rank.spriteName = "result_rankMark_S";
			rankMarkInt = 5;
		}else
		if(rankMark < m_cf_resultScoreRankMark_S && rankMark >= m_cf_resultScoreRankMark_A)
		{
			rank.spriteName = "result_rankMark_A";
			rankMarkInt = 4;
		}else
		if(rankMark < m_cf_resultScoreRankMark_A && rankMark >= m_cf_resultScoreRankMark_B)
		{
			rank.spriteName = "result_rankMark_B";
			rankMarkInt = 3;
		}else
		if(rankMark < 0.4f && rankMark >= m_cf_resultScoreRankMark_C)
		{
			rank.spriteName = "result_rankMark_C";
			rankMarkInt = 2;
		}else{
			rank.spriteName = "result_rankMark_D";
			rankMarkInt = 1;
		}
		
		//各判定の回数をリザルト画面に書き込む
		tran = m_resultWindow.transform.FindChild("Offset/15_LabelOffset/0_NumPerfect");
		label = tran.GetComponent("UILabel") as UILabel;
		label.text = m_countPerfect.ToString();
		tran = m_resultWindow.transform.FindChild("Offset/15_LabelOffset/1_NumGreat");
		label = tran.GetComponent("UILabel") as UILabel;
		label.text = m_countGreat.ToString();
		tran = m_resultWindow.transform.FindChild("Offset/15_LabelOffset/2_NumGood");
		label = tran.GetComponent("UILabel") as UILabel;
		label.text = m_countGood.ToString();
		tran = m_resultWindow.transform.FindChild("Offset/15_LabelOffset/3_NumBad");
		label = tran.GetComponent("UILabel") as UILabel;
		label.text = m_countBad.ToString();
		tran = m_resultWindow.transform.FindChild("Offset/15_LabelOffset/4_NumMiss");
		label = tran.GetComponent("UILabel") as UILabel;
		label.text = m_countMiss.ToString();
		
		//達成した一番のスコアをリザルト画面にセットする
		tran = m_resultWindow.transform.FindChild("Offset/9_Label_text_Num");
		label = tran.GetComponent("UILabel") as UILabel;
		string str = m_bestScore.ToString();
		string str_Comma = string.Empty;
		// Walks the digits from the right, adding a comma after every third one unless it is the
		// last, then reverses the result: 1234567 becomes 765,432,1 and then 1,234,567.
		for( int i=0 ; i < str.Length ; ++i )
		{
			str_Comma += str[str.Length - i - 1];
			if( i % 3 == 2 && i != str.Length - 1 )
			{
				str_Comma += ",";
			}
		}
		char[] chr = str_Comma.ToCharArray();
		Array.Reverse(chr);
		str_Comma = new string(chr);
		label.text = str_Comma;

		//Perfect 1つで 2pt、Great 1つで1pt獲得できて、
		//ノーツの全体数*2を100%とする達成率を演算する
		tran = m_resultWindow.transform.FindChild("Offset/16_compGaugeBar");
		// A Perfect counts as a whole note and a Great as half a note, capped at 1. For example,
		// 80 Perfect and 10 Great out of 100 notes give 0.85, shown as "85.0%".
		float	rate = (float)m_countPerfect / (float)m_nodeSpriteObj.Length;
		rate += (float)m_countGreat / (float)m_nodeSpriteObj.Length / 2 ;
		//１倍を超えていた場合は1倍として計算する
		if(rate > 1f)
		{
			rate = 1f;
		}
		tran.GetComponent<UISlider>().value = rate;
		//スライダーのテキストを小数点一桁までにして％表記にする
		tran = m_resultWindow.transform.FindChild("Offset/16_compGaugeBar/CompNum");
		tran.GetComponent<UILabel>().text = (((rate * 100f)).ToString("N1") + "%");

		//リザルト時現在のスコアの表現
		tran = m_resultWindow.transform.FindChild("Offset/7_Sprite_totalNumPos");
		// Score digits use the larger prefab, a comma y offset of -48 and a comma width of 33. The
		// bonus rows below use -32 and 23.
		scoreNumberingProc(tran.gameObject, m_resultScoreNumPrefab, m_resultScoreCommaPrefab, m_nowScore, -48f, 33f);

		//リザルト時現在の最大コンボ数
		tran = m_resultWindow.transform.FindChild("Offset/21_Sprite_comboNumPos");
		UISprite	comboSpr;
		

		//もし子供がいれば消去する
		string	comboStr = m_bestCombo.ToString();
		// Old children are destroyed first, so a repeated call does not stack digits.
		while(0 < tran.childCount)
		{
			NGUITools.Destroy(tran.GetChild(0).gameObject);
		}
		//スプライトテキストの作成処理、現在のスコアの表現と同じ処理
		for(int i = 0;i < comboStr.Length;i ++)
		{
			
			GameObject	go;
			go = NGUITools.AddChild(	tran.gameObject,
													m_resultComboFeverNumPrefab);
			comboSpr = go.GetComponent("UISprite") as UISprite;

			//挿入する数値を取り出す
			string	numStr = comboStr.Substring(comboStr.Length - i - 1 , 1);
			comboSpr.spriteName = "result_number_" + numStr;
			
			//スプライト画像の横幅を格納しておく
			float	spriteWidth = comboSpr.width;
			
			//画像の横幅の半分を格納しておく
			float	spriteHalfWidth = (spriteWidth / 2);
			
			//数値を渡して中心になるように再配置する
			float	wposX = spriteHalfWidth * (comboStr.Length - 1) - i * spriteWidth;
			// Placed by the same centring rule as the in-play combo, using each sprite's own
			// width.
			go.transform.localPosition = new Vector3(go.transform.localPosition.x + wposX, 
												go.transform.localPosition.y, 
												go.transform.localPosition.z);
		}
		
		//リザルト時現在のコンボボーナスを表示する
		tran = m_resultWindow.transform.FindChild("Offset/22_Sprite_comboScorePos");
		scoreNumberingProc(tran.gameObject, m_resultComboFeverNumPrefab, m_resultComboFeverCommaPrefab, m_nodeTotalScore_ComboBase + m_nodeTotalScore_ComboAdd, -32f, 23f);

		//リザルト時現在のフィーバーボーナスを表示する
		tran = m_resultWindow.transform.FindChild("Offset/24_Sprite_feverNumPos");
		scoreNumberingProc(tran.gameObject, m_resultComboFeverNumPrefab, m_resultComboFeverCommaPrefab, m_nodeTotalScore_Fever, -32f, 23f);

		//スコア保存処理
		bool	isNewRecord = UpdateMusicDataByGlobalID(Initializer.m_nowPlayGlobalID, rate, m_bestScore, rankMarkInt);
		//パッケージデータを保存しておく
		SaveNowMusic();

		//ニューレコードの場合は表示を有効化する
		tran = m_resultWindow.transform.FindChild("Offset/29_Label_text_newRecord");
		// The return value of UpdateMusicDataByGlobalID, called above with the rate, best score
		// and rank, decides whether the new-record label shows. SaveNowMusic runs in between.
		if(isNewRecord)
		{
			tran.gameObject.SetActive(true);

			//まだシェアしていない楽曲の場合はシェアを行う
			for(int i = 0;i < Initializer.m_updateChar.Length;i ++)
			{
				for(int j = 0;j < Initializer.m_updateChar[i].updateMusic.Length;j ++)
				{
					// Matching entries in Initializer.m_updateChar that are not yet shared get
					// comma-joined fields in m_nowShareItem, and then SetFBShare is called. The
					// break leaves only the inner loop.
					if(Initializer.m_updateChar[i].updateMusic[j].globalID == Initializer.m_nowPlayGlobalID)
					{
						if(!Initializer.m_updateChar[i].updateMusic[j].isShared)
						{
							string	strRate = "0.3";
							
							//シェアに送る文字列を格納
							Initializer.m_nowShareItem = "4," + 
														 Initializer.m_nowPlayMusicID + "," + 
														 m_bestScore.ToString() + "," + 
														 strRate + "," +
														 Initializer.m_nowPlayGlobalID;
							
							//定型文シェアを開く
							SetFBShare();
							
							break;
						}
					}
				}
			}
		}else
		{
			tran.gameObject.SetActive(false);
		}
	}
	
	//コンボ数 フィーバーの値のスプライトテキスト表現をする処理 + スコアなど
	private	void scoreNumberingProc(GameObject parent, GameObject NumPrefab, GameObject commaPrefab, int val, float posY, float commaSpriteW)
	{
		//文字列用のテキスト
		string	sprStr = string.Empty;
		//各スプライトテキストの文字幅を取得しておく変数
		float	spriteWidth = 0f;
		//画像の横幅の半分を格納しておく
		float	spriteHalfWidth = 0f;
		//コンマの幅の合計
		float	spriteWidth_Plus = 0f;
		//コンマの位置計算用
		float	spriteHalfWidth_Plus = commaSpriteW;
		
		//数値を渡して中心になるように再配置する
		float	wposX = 0f;
		// Digits are laid out from the right like the combo text, and each also moves left by the
		// width of the commas already placed. A comma follows every third digit unless it is the
		// leftmost and is shifted down by posY. Its x uses spriteHalfWidth_Plus, which starts at
		// commaSpriteW and drops by half the total comma width at each comma.
		float wposX_Plus = 0f;
		
		//スプライト格納場所
		GameObject	go;
		
		//スコアを文字列化する
		string	str = val.ToString();
		
		//親フィールドの中にスプライトテキストを同じ数作って入れる
		UISprite	uiSprite = null;
		
		//子供がいたら削除しておく
		while(0 < parent.transform.childCount)
		{
			//親から外した上でオブジェクト破棄処理をしておく
			NGUITools.Destroy(parent.transform.GetChild(0).gameObject);
		}
		
		//スプライトテキストの作成処理
		for(int i = 0;i < str.Length;i ++)
		{
			
			go = NGUITools.AddChild(	parent,
													NumPrefab);
			uiSprite = go.GetComponent("UISprite") as UISprite;
			
			//挿入する数値を取り出す
			sprStr = str.Substring(str.Length - i - 1 , 1);
			//数値のスプライトに変換
			uiSprite.spriteName = "result_number_" + sprStr;
			
			//スプライト画像の横幅を格納しておく
			spriteWidth = uiSprite.width;
			
			//画像の横幅の半分を格納しておく
			spriteHalfWidth = (spriteWidth / 2);
			
			//数値を渡して中心になるように再配置する コンマの分だけずらす
			wposX = (spriteHalfWidth) * (str.Length - 1) - i * spriteWidth;
			wposX -= spriteWidth_Plus;
			
			go.transform.localPosition = new Vector3(go.transform.localPosition.x + wposX,
												go.transform.localPosition.y,
												go.transform.localPosition.z);
			
			//コンマ処理 3桁ごとにコンマを入れる
			if(i % 3 == 2 && i != str.Length - 1)
			{
				//追加してコンマを入れる
				go = NGUITools.AddChild(	parent,
													commaPrefab);
				uiSprite = go.GetComponent("UISprite") as UISprite;
				// Total comma width so far, which shifts every later digit left.
				spriteWidth_Plus += uiSprite.width;
				
				//コンマが入った場合は半分の量ずつずらしていく
				spriteHalfWidth_Plus -= spriteWidth_Plus / 2;
				
				wposX_Plus = (spriteHalfWidth) * (str.Length - 1) - (i + 1) * spriteWidth + spriteHalfWidth_Plus;
				
				//数値を挿入する
				go.transform.localPosition = new Vector3(go.transform.localPosition.x + wposX_Plus,
													go.transform.localPosition.y + posY,
													go.transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Waits one second, then restores full volume and every character's playing animation.
	/// missNodeRenderTextBase starts it after lowering the volume to 0.7.
	/// </summary>
	private	IEnumerator	endMissVolumeAndTexProc()
	{
		yield return new WaitForSeconds(1.0f);
		audio.volume = 1f;
		for(int i = 0;i < m_characters.Length;i ++)
		{
			ConcertCharacter	script = m_characters[i].GetComponent<ConcertCharacter>();
			script.setPlayTex(true);
		}
	}
	//判定のテキスト描画　失敗系
	public	void missNodeRenderTextBase()
	{
		//みんなにミス告知
		for(int i = 0;i < m_characters.Length;i ++)
		{
			// Records a Miss without going through gudgeNodeRenderTextBase. It shows the Miss text
			// (prefab 4), lowers life, resets the combo and counts the miss, with no score change,
			// and plays the miss animation on every character.
			ConcertCharacter	script;
			//キャラクターに設定されているクラスを取得する
			script = m_characters[i].GetComponent<ConcertCharacter>();
			//全てのキャラクターに演出をかける
			script.setDisTex(false,true);
		}

		// Each miss starts its own restore coroutine, so full volume returns one second after each
		// one.
		audio.volume = 0.7f;
		StartCoroutine(endMissVolumeAndTexProc());
		//バイブレーションを有効にしていた場合　端末を震わせる
		if(Initializer.m_vibrationMode)
		{
			Handheld.Vibrate ();
		}
		//フィーバー状態のMiss判定時
		if(m_isFeverMode)
		{
			//フィーバーゲージで実行した時間を計算する
			DateTime	feverTime	= DateTime.Now;
			// Same fever rule as in gudgeNodeRenderTextBase: fever ends only after
			// m_cf_feverDefenseTime has passed.
			TimeSpan	timeNow		= new TimeSpan(feverTime.Ticks);
			//フィーバー開始からの経過時間
			long	lTime = (long)timeNow.TotalMilliseconds - m_feverStartTime;
			//一定時間が経過していた場合はフィーバーを終了させる
			if(lTime >= m_cf_feverDefenseTime)
			{
				feverChanceTimeMiss();
				resetFeverSystemProc();
			}
		}

		//前回生成したスプライトオブジェクトを削除しておく
		Destroy(m_saveGudgeText);
		m_saveGudgeText = NGUITools.AddChild(	m_gudgeUIObj_Text,
															m_gudgeTextPrefab[4]);

		// Life only drops here, so only the lower bound is checked.
		m_playLifeVal += m_cf_playLifeValueOnce_Miss;
		if(m_playLifeVal <= 0f)
		{
			m_playLifeVal = 0f;

			//ゲームオーバー演出が連続で行われないようにする
			if(m_isMusicPause == false)
			{
				gameOverProduction();
			}

		}
		m_comboVal = 0;
		m_countMiss ++;
		
	}	
	
	//フィーバーゲージが貯まったキャラクターに演出を行う関数
	private	void setFeverFullEffect(int index)
	{
		// Marks the character at index as fever-ready (state 1), adds its ready effects, plays
		// m_feverFullSound and points the camera at its Char slot under the stage's Player node.
		ConcertCharacter	script;
		//キャラクターに設定されているクラスを取得する
		script = m_characters[index].GetComponent<ConcertCharacter>();
		
		script.setFeverState(1);

		//キャラクターオブジェクトにエフェクトを重ね合わせる
		script.createFeverEffectCircleObj_O();
		script.createFeverEffectSpikesObj();
		script.createFeverEffectText3DObj();

		//フィーバー状態になった時の効果音を再生する
		AudioSource.PlayClipAtPoint(m_feverFullSound, script.transform.position);

		//対象のキャラクターにフォーカスをあてるカメラの切り替えを行う
		Transform	tran = GameObject.Find("Concerthall/" + Initializer.m_nowConcertID + "(Clone)/Player" + m_musicUpdateData.player + "/Char" + (index + 1)).transform;
		m_concertControScript.setFeverFullCamera(tran);
	}
	
	//フィーバー演出 許可時の処理
	private	void setFeverChanceEffect(RaycastHit hitChar)
	{
		// The tapped collider must carry ConcertCharacter and be in state 1; any other character
		// is ignored.
		ConcertCharacter	script = hitChar.transform.GetComponent<ConcertCharacter>();
		//フィーバーゲージが貯まったキャラクター以外は処理を受け付けない
		if(script.getFeverState() != 1)
		{
			return;
		}
		
		//フィーバー演出時のNode画像変更処理
		setFeverNodeIcon();

		//フィーバーゲージを一つ分消費する
		if(m_feverFullCountNow != m_feverPlayerMax)
		{
			// Using a gauge moves the next slot's partial fill down one. For example, with four
			// slots, two full and 0.4 in slot 2, the count drops to 1, slot 1 takes 0.4 and slot 2
			// becomes 0. When every allowed gauge is full, only the last one is emptied.
			m_feverFullValArray[m_feverFullCountNow - 1] = m_feverFullValArray[m_feverFullCountNow];
			m_feverFullValArray[m_feverFullCountNow] = 0f;
		}else
		{
			//最大値が4だった場合3を参照するのでインデックス処理を -1
			m_feverFullValArray[m_feverFullCountNow - 1] = 0f;
		}
		// One fewer character is fever-ready once it enters fever chance.
		m_feverFullCountNow --;

		//歓声の効果音を再生する
		AudioSource.PlayClipAtPoint(m_cheerSound[m_feverChanceCountNow] , hitChar.transform.position);

		//キャラクターのアニメーションを設定する
		script.setFeverState(2);
		script.setCheerTex(false,false);
		//フィーバーゲージ満タン時のエフェクトを削除する
		script.deleteFeverEffectObj_SpikesObj();
		script.deleteFeverEffectObj_CircleObj_O();
		script.deleteFeverEffectObj_Text3D();

		//プレイヤーの頭上のエフェクトや、周りのエフェクトを作る
		script.createFeverEffectChanceObj();
		script.createFeverEffectCircleObj_P();

		//入ったノーツの左右両方に存在する基礎スピーカーの見た目をフィーバー演出用に変化させておく
		//基礎スピーカーはNodeSpeakerSprite.csの制御下にある
		changeNodeBaseSpeakerFever(true);

		//フィーバーチャンスを行ったキャラクター数を保存しておく
		m_feverChanceCountNow ++;
		
		//フィーバーゲージの残り時間の設定を調整する
		m_feverTimeVal = 1;

		//フィーバーフラグを立てる
		m_isFeverMode = true;

		//ステージのライトを無効にしておく
		m_directionalLight.SetActive(false);

		//フィーバータイム用のGudgeタイトルを演出する
		m_gudgeUIObj_Fever.SetActive(true);

		// The multiplier for the new chance count is drawn as fever digits centred under NumPos,
		// after the previous digits are destroyed.
		string multipleStr = m_feverModeScoreMultiple_Array[m_feverChanceCountNow - 1].ToString();
		Transform tran = m_gudgeUIObj_Fever.transform.FindChild("Offset/NumPos");
		for(int i = 0;i < m_feverCountObjSave.Length;i ++)
		{
			Destroy(m_feverCountObjSave[i]);
		}

		for(int i = 0;i < multipleStr.Length;i ++)
		{
			m_feverCountObjSave[i] = NGUITools.AddChild(	tran.gameObject,
																		m_gudgeUIObj_FeverPrefab);
			UISprite	uiSprite = m_feverCountObjSave[i].GetComponent("UISprite") as UISprite;

			//スプライト画像の横幅を格納しておく
			float	spriteWidth = uiSprite.width;
			
			//画像の横幅の半分を格納しておく
			float	spriteHalfWidth = (spriteWidth / 2);
			
			//数値を渡して中心になるように再配置する
			float	wposX = spriteHalfWidth * (multipleStr.Length - 1) - i * spriteWidth;
			m_feverCountObjSave[i].transform.localPosition = new Vector3(m_feverCountObjSave[i].transform.localPosition.x + wposX, 
															m_feverCountObjSave[i].transform.localPosition.y, 
															m_feverCountObjSave[i].transform.localPosition.z);

			
			//数値を格納する変数
			string strVal = string.Empty;
			//文字列を分解して格納する
			strVal = multipleStr.Substring(multipleStr.Length - i - 1,1);
			uiSprite.spriteName = "Play_combo_fever_" + strVal;
		}

		//曲の経過ゲージの色をフィーバー用に変更する
		UISprite sprite = null;
		Transform timeBarTran = m_musicTimeBar.transform.FindChild("Foreground");
		sprite = timeBarTran.GetComponent("UISprite") as UISprite;
		// The progress bar switches to the fever colour, the character gauges hide and the fever
		// time gauge appears.
		sprite.color = new Color32(0x03,0x76,0xf1,0xff);

		//フィーバーゲージを非表示にする
		for(int i = 0;i < m_feverGaugeSprite.Length; i++)
		{
			m_feverGaugeSprite[i].enabled = false;
		}

		//フィーバータイムのゲージを有効にしておく
		tran = m_feverUI.transform.FindChild("ForegroundFever");
		sprite = tran.GetComponent("UISprite") as UISprite;
		sprite.enabled = true;

		//フィーバーに入ったタイミングを取得してフィーバー開始の時間を取得しておく
		DateTime	feverTime		= DateTime.Now;
		TimeSpan	timeNow			= new TimeSpan(feverTime.Ticks);
		// Each chance restarts the fever clock, so a second chance during fever extends it from
		// this moment.
		m_feverStartTime			= (long)timeNow.TotalMilliseconds;
	}
	
	//フィーバー状態を元に戻すメソッド
	private	void resetFeverTime()
	{
		//入ったノーツの左右両方に存在する基礎スピーカーの見た目を通常に戻しておく
		//基礎スピーカーはNodeSpeakerSprite.csの制御下にある
		changeNodeBaseSpeakerFever(false);

		//フィーバータイム表現を非アクティブにしておく
		m_gudgeUIObj_Fever.SetActive(false);
		for(int i = 0;i < m_feverCountObjSave.Length;i ++)
		{
			Destroy(m_feverCountObjSave[i]);
		}
		

		//フィーバーチャンス数を0に戻す
		m_feverChanceCountNow -= m_feverChanceCountNow;

		//フィーバー状態のキャラクターがいない場合はカメラの動きを再開する
		if(m_feverFullCountNow == 0 && m_feverChanceCountNow == 0)
		{
			// m_feverChanceCountNow was just zeroed, so only a remaining fever-ready character
			// blocks the camera restart.
			m_concertControScript.reStartCameraMove();
		}

		//フィーバータイムゲージを初期化する
		m_feverTimeVal = 0;

		//フィーバー終了を通知
		m_isFeverMode = false;
		m_feverStartTime = 0;

		//ステージのライトを有効にしておく
		m_directionalLight.SetActive(true);

		//フィーバーが終了した場合は見た目を戻す
		
		//通常時の曲の経過ゲージ
		UISprite	sprite = null;
		Transform	tran = m_musicTimeBar.transform.FindChild("Foreground");
		sprite = tran.GetComponent("UISprite") as UISprite;
		// The progress bar returns to its normal colour, the gauges show again, and the fever time
		// gauge is hidden and emptied.
		sprite.color = new Color32(0xfe,0x8e,0x16,0xff);
		
		//フィーバーゲージの表示
		for(int i = 0;i < m_feverGaugeSprite.Length; i++)
		{
			m_feverGaugeSprite[i].enabled = true;
		}
		
		//フィーバータイムのゲージ
		tran = m_feverUI.transform.FindChild("ForegroundFever");
		sprite = tran.GetComponent("UISprite") as UISprite;
		//フィーバーゲージを非アクティブにする
		sprite.enabled = false;
		//フィーバーゲージを初期化する
		sprite.fillAmount = 0f;
	}
	
	//フィーバーチャンスを行ったキャラクターのエフェクトを削除、状態を戻す関数
	private	void resetFeverChanceEffect()
	{
		// Only characters in state 2 return to 0 and lose their chance effects; fever-ready
		// characters keep state 1.
		for(int i = 0;i < m_characters.Length; i++)
		{
			//キャラクターに設定されているクラスからフィーバーステータスを取得する
			ConcertCharacter script = m_characters[i].GetComponent<ConcertCharacter>();
			int	scriptFever = script.getFeverState();
			//対象のキャラクターがフィーバーチャンス状態の場合は打ち消す処理を行う
			if(scriptFever == 2)
			{
				//キャラクターのアニメーションを戻す
				script.setFeverState(0);

				//エフェクトを削除する
				script.deleteFeverEffectObj_CircleObj_P();
				script.deleteFeverEffectObj_ChanceObj();
			}
		}
	}
	
	//フィーバーを解除するメソッド
	private	void resetFeverSystemProc()
	{
		//フィーバー演出時に変更したNode画像を通常状態に戻す処理
		setNormalNodeIcon();
		
		//フィーバーの解除メソッドを呼んでおく
		resetFeverTime();
		
		//フィーバーチャンスが行われたキャラクターのエフェクトを消す
		resetFeverChanceEffect();
		
	}
	
	//フィーバー中に失敗した場合に処理を行うメソッド
	private	void feverChanceTimeMiss()
	{
		//失敗した時の効果音を再生する
		AudioSource.PlayClipAtPoint(m_disappointSound, gameObject.transform.position);

		//演奏に関係しているキャラクターのアニメーションを設定する
		for(int i = 0;i < m_characters.Length; i++)
		{
			//キャラクターに設定されているクラスからフィーバーステータスを取得する
			ConcertCharacter script = m_characters[i].GetComponent<ConcertCharacter>();
			// Only characters in fever chance get the failure animation. It is called before
			// resetFeverSystemProc, so state 2 is still set here.
			int	scriptFever = script.getFeverState();
			//対象のキャラクターがフィーバーチャンス状態の場合はチャンス失敗演出を行う
			if(scriptFever == 2)
			{
				script.setDisTex(false,false);
			}
		}
	}

	//ゲームオーバー演出が始まる瞬間の処理を記述するメソッド
	private   void	gameOverProduction()
	{
		// The gauge is emptied here directly, because once m_isMusicPause is set below, Update no
		// longer copies m_playLifeVal.
		m_gaugeUISprite_Life.fillAmount = 0;

		//失敗した時の効果音を再生する
		AudioSource.PlayClipAtPoint(m_disappointSound, gameObject.transform.position);

		for(int i = 0;i < m_characters.Length;i ++)
		{
			ConcertCharacter	script;
			//キャラクターに設定されているクラスを取得する
			script = m_characters[i].GetComponent<ConcertCharacter>();
			script.setDisTex(true,false);
		}

		m_isMusicPause = true;
		//楽曲を止める
		audio.Stop();

		//CameraMoveControllerのコルーチン処理
		m_concertControScript.stopCameraMove();
		//余韻が残った後にゲームオーバーのWindowが出現するコルーチンを発動させる
		StartCoroutine(startGameOverProc());
	}

	//ゲームオーバー演出を遅延させているメソッド
	private	IEnumerator	startGameOverProc()
	{
		// The game-over window opens after two seconds.
		yield return new WaitForSeconds(2f);
		m_gameOverWindow.SetActive(true);
	}

	//ゲーム終了時演出を行うメソッド
	private   void	gameEndProduction()
	{
		//ゲーム終了の効果音を再生する
		AudioSource.PlayClipAtPoint(m_gameEndSound, gameObject.transform.position);

		// Plays the end sound, gives every character the cheer animation, resets the camera and
		// calls SaveAllData. Results follow 4 seconds later, so SaveNowMusic in renderResultWindow
		// runs after this save.
		for(int i = 0;i < m_characters.Length;i ++)
		{
			ConcertCharacter	script;
			//キャラクターに設定されているクラスを取得する
			script = m_characters[i].GetComponent<ConcertCharacter>();
			script.setCheerTex(true,false);
		}


		//カメラの初期化
		m_concertControScript.setDefaultCameraPos();
		m_concertControScript.stopCameraMove();

		//パッケージデータの保存
		SaveAllData();

		//４秒間余韻が残った後に曲成績処理のコルーチンを発動させる
		StartCoroutine(startGameEndProc());
	}
	
	//曲成績画面を遅延させているメソッド
	private	IEnumerator	startGameEndProc()
	{
		// After 4 seconds the result sound plays, the window opens and renderResultWindow fills
		// it.
		yield return new WaitForSeconds(4f);
		
		//音楽リザルトが始まるタイミングで効果音を鳴らす
		AudioSource.PlayClipAtPoint(m_resultSound, gameObject.transform.position);
		
		//リザルト画面のWindowを有効にする
		m_resultWindow.SetActive(true);
		
		//リザルト画面にデータを反映させる
		renderResultWindow();
	}

	//入ったノーツの左右両方に存在する基礎スピーカーの見た目の色を変えるだけ
	private	void changeNodeBaseSpeakerFever(bool isFever)
	{
		// Only the sprite names change; all four speakers take the same name.
		if(!isFever)
		{
			m_NodeBaseSpeakerLeftL_Sprite.spriteName = "game_node_base_speakerLR";
			m_NodeBaseSpeakerLeftR_Sprite.spriteName = "game_node_base_speakerLR";
			m_NodeBaseSpeakerRightL_Sprite.spriteName = "game_node_base_speakerLR";
			m_NodeBaseSpeakerRightR_Sprite.spriteName = "game_node_base_speakerLR";
		}else
		{
			//フィーバー時の色に切り替える
			m_NodeBaseSpeakerLeftL_Sprite.spriteName = "game_node_fever_speakerLR";
			m_NodeBaseSpeakerLeftR_Sprite.spriteName = "game_node_fever_speakerLR";
			m_NodeBaseSpeakerRightL_Sprite.spriteName = "game_node_fever_speakerLR";
			m_NodeBaseSpeakerRightR_Sprite.spriteName = "game_node_fever_speakerLR";
		}
	}
	
	//入ったノーツの左右両方に存在する基礎スピーカーを引数で受け取った場所で音を出す
	public	void pushNodeBaseSpeaker(int pos, int nodeType = 0)
	{
		// pos 0-3 pick a speaker directly. pos 4 (left drags) picks LeftL for nodeType 0 and LeftR
		// otherwise; pos 5 (right drags) picks RightR for nodeType 4 and RightL otherwise.
		GameObject go = null;
		switch(pos)
		{
			case 0: go = m_NodeBaseSpeakerLeftL;
					break;
			case 1: go = m_NodeBaseSpeakerLeftR;
					break;
			case 2: go = m_NodeBaseSpeakerRightL;
					break;
			case 3: go = m_NodeBaseSpeakerRightR;
					break;
			case 4:
					if(nodeType == 0)
					{
						go = m_NodeBaseSpeakerLeftL;
					}else
					{
						go = m_NodeBaseSpeakerLeftR;
					}
					break;
			case 5:
					if(nodeType == 4)
					{
						go = m_NodeBaseSpeakerRightR;
					}else
					{
						go = m_NodeBaseSpeakerRightL;
					}
					break;
			default: break;
		}

		// The chosen speaker's NodeSpeakerSprite then runs its effect.
		NodeSpeakerSprite script = go.GetComponent<NodeSpeakerSprite>();
		script.setNodeBaseSpeakerProc();
	}
}
