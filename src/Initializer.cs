/*
 * Holds the game state that every scene shares in static fields. It loads that state from the
 * player's JSON save, or from the bundled GameData text asset when no save exists, and writes all
 * of it back after each change. Awake loads only when nothing is loaded yet and takes the Subtitle
 * from the object tagged Initializer, which the Facebook texts need. The look-up and update
 * methods walk each character's song list by globalID. The Facebook part keeps a stack of windows
 * with only the top one shown; SetFacebookNotice must run first in a scene, and a share then goes
 * through login, feed and a reward that raises the character's completion and is saved.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Facebook.MiniJSON;

public class Initializer : ViewController {
	/*==============================
	Game state (shared by every scene)
	==============================*/
	#region StaticVariable
	public static string m_nowSceneName = string.Empty;		//Title, Practice or Concert
	public static string m_nowConcertID = string.Empty;		//concert hall in use (255_)
	public static string m_nowRoomID = string.Empty;		//practice room in use (254_)
	public static string m_nowPlayCharID = string.Empty;
	public static string m_nowPlayGlobalID = string.Empty;
	public static string m_nowPlayMusicID = string.Empty;
	public static string m_nowShareItem = string.Empty;		//share content as FacebookData reads it
	public static int m_nowSyncValue = 0;					//note offset in ms (-300 to +300)
	public static bool m_vibrationMode = true;
	public static bool m_isShowTutorial = true;				//true until the tutorial has been shown
	public static Subtitle m_subtitle;
	public static CharUpdateData[] m_updateChar;
	public static RoomUpdateData[] m_updateRoom;			//practice rooms (254_)
	public static RoomUpdateData[] m_updateCon;				//concert halls (255_)
	
	/* Facebook windows of the current scene, the one on top shown */
	private static GameObject m_fbShareWnd;
	private static GameObject m_fbLoginWnd;
	private static GameObject m_fbRewardWnd;
	private static GameObject m_fbFailWnd;
	/// <summary>
	/// Windows opened by ShowFBWindow, most recent on top; only the top one is active, and the ones
	/// under it are shown again as CheckFBStack pops.
	/// </summary>
	private static Stack<GameObject> m_fbStack = new Stack<GameObject>();
	#endregion
	
	/*==============================
	Initialize
	==============================*/
	#region Initialize
	protected virtual void Awake(){
		// The statics outlive a scene change, so a null character array is what marks "not loaded
		// yet"; later scenes reuse the data in memory instead of rereading the file.
		if(m_updateChar == null){
			LoadAllData();
		}
		// When no tagged object with a Subtitle exists, m_subtitle keeps whatever an earlier scene
		// set, which may be null; the Facebook methods call it without a check.
		GameObject initObj = GameObject.FindWithTag("Initializer");
		if(initObj != null && initObj.GetComponent<Subtitle>() != null){
			m_subtitle = initObj.GetComponent<Subtitle>();
		}
	}
	#endregion
	
	/*==============================
	Load and save
	==============================*/
	#region SaveLoad
	private static string SaveFileName(){
		return Application.persistentDataPath + "/gameData.json";
	}
	
	/*
	 * The player's saved data, else the default data. True when data was loaded.
	 */
	public static bool LoadAllData(){
		string text = null;
		// The bundled GameData asset is read only while no save file exists, so after the first
		// SaveAllData the player's file is always the one read.
		if(File.Exists(SaveFileName())){
			text = File.ReadAllText(SaveFileName());
		}else{
			TextAsset asset = Resources.Load("GameData") as TextAsset;
			if(asset != null){
				text = asset.text;
			}
		}
		if(text == null){
			return false;
		}
		// Unreadable JSON or a top level that is not an object returns false before any static is
		// touched, so the previous state (or nulls) remains.
		Dictionary<string, object> data = Json.Deserialize(text) as Dictionary<string, object>;
		if(data == null){
			return false;
		}
		
		// Value supplies the default for a missing or null key. Booleans and strings are cast
		// directly, so a value of the wrong JSON type throws. Numbers go through Convert because
		// the parser does not hand them back as int or float.
		m_isShowTutorial = (bool)Value(data, "tutorial", true);
		m_nowSyncValue = System.Convert.ToInt32(Value(data, "syncValue", 0));
		m_vibrationMode = (bool)Value(data, "vibration", true);
		m_nowRoomID = (string)Value(data, "nowRoomID", string.Empty);
		m_nowConcertID = (string)Value(data, "nowConcertID", string.Empty);
		
		// "chars", "rooms" and "halls" are required: the indexer throws when a key is absent,
		// unlike the optional keys read through Value.
		List<object> chars = (List<object>)data["chars"];
		m_updateChar = new CharUpdateData[chars.Count];
		for(int i = 0; i < chars.Count; i++){
			m_updateChar[i] = LoadChar((Dictionary<string, object>)chars[i]);
		}
		m_updateRoom = LoadRooms((List<object>)data["rooms"]);
		m_updateCon = LoadRooms((List<object>)data["halls"]);
		return true;
	}
	
	private static CharUpdateData LoadChar(Dictionary<string, object> c){
		CharUpdateData ch = new CharUpdateData();
		ch.charID = (string)c["charID"];
		ch.charState = (bool)Value(c, "charState", false);
		ch.isShared = (bool)Value(c, "isShared", false);
		ch.goalComplete = System.Convert.ToInt32(Value(c, "goalComplete", 0));
		ch.nowComplete = System.Convert.ToSingle(Value(c, "nowComplete", 0));
		
		List<object> music = (List<object>)c["music"];
		ch.updateMusic = new MusicUpdateData[music.Count];
		for(int i = 0; i < music.Count; i++){
			Dictionary<string, object> m = (Dictionary<string, object>)music[i];
			MusicUpdateData mu = new MusicUpdateData();
			mu.globalID = (string)m["globalID"];
			mu.musicID = (string)m["musicID"];
			// A song without sortNum takes its position in the list, e.g. the third entry gets 2.
			mu.sortNum = System.Convert.ToInt32(Value(m, "sortNum", i));
			mu.player = System.Convert.ToInt32(Value(m, "player", 1));
			mu.instIcon1 = (string)Value(m, "instIcon1", string.Empty);
			mu.instIcon2 = (string)Value(m, "instIcon2", string.Empty);
			mu.instIcon3 = (string)Value(m, "instIcon3", string.Empty);
			mu.instIcon4 = (string)Value(m, "instIcon4", string.Empty);
			mu.goalComplete = System.Convert.ToInt32(Value(m, "goalComplete", 0));
			mu.nowComplete = System.Convert.ToSingle(Value(m, "nowComplete", 0));
			mu.bestScore = System.Convert.ToInt32(Value(m, "bestScore", 0));
			mu.nowRank = System.Convert.ToInt32(Value(m, "nowRank", 0));
			mu.isShared = (bool)Value(m, "isShared", false);
			ch.updateMusic[i] = mu;
		}
		
		//a song's three difficulties lie together in updateMusic
		ch.eachMusicComplete = new float[music.Count / 3];
		ch.shareCharComp = new bool[3];
		ch.shareMusicComp = new bool[music.Count];
		List<object> list = (List<object>)Value(c, "eachMusicComplete", new List<object>());
		for(int i = 0; i < list.Count; i++){
			ch.eachMusicComplete[i] = System.Convert.ToSingle(list[i]);
		}
		list = (List<object>)Value(c, "shareCharComp", new List<object>());
		for(int i = 0; i < list.Count; i++){
			ch.shareCharComp[i] = (bool)list[i];
		}
		list = (List<object>)Value(c, "shareMusicComp", new List<object>());
		for(int i = 0; i < list.Count; i++){
			ch.shareMusicComp[i] = (bool)list[i];
		}
		return ch;
	}
	
	private static RoomUpdateData[] LoadRooms(List<object> rooms){
		RoomUpdateData[] result = new RoomUpdateData[rooms.Count];
		for(int i = 0; i < rooms.Count; i++){
			Dictionary<string, object> r = (Dictionary<string, object>)rooms[i];
			result[i] = new RoomUpdateData();
			result[i].roomID = (string)r["roomID"];
			result[i].roomEnable = (bool)Value(r, "roomEnable", false);
			result[i].roomSizeIndex = System.Convert.ToInt32(Value(r, "roomSizeIndex", 0));
		}
		return result;
	}
	
	private static object Value(Dictionary<string, object> dic, string key, object defaultValue){
		object result;
		// A key whose value is JSON null counts as missing and gets the default too.
		if(dic.TryGetValue(key, out result) && result != null){
			return result;
		}
		return defaultValue;
	}
	
	/*
	 * Writes the whole game data to the player's save file.
	 */
	public static void SaveAllData(){
		// Without loaded data nothing is written, so an empty state never replaces an existing
		// save.
		if(m_updateChar == null){
			return;
		}
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["tutorial"] = m_isShowTutorial;
		data["syncValue"] = m_nowSyncValue;
		data["vibration"] = m_vibrationMode;
		data["nowRoomID"] = m_nowRoomID;
		data["nowConcertID"] = m_nowConcertID;
		
		List<object> chars = new List<object>();
		foreach(CharUpdateData ch in m_updateChar){
			Dictionary<string, object> c = new Dictionary<string, object>();
			c["charID"] = ch.charID;
			c["charState"] = ch.charState;
			c["isShared"] = ch.isShared;
			c["goalComplete"] = ch.goalComplete;
			c["nowComplete"] = ch.nowComplete;
			// The arrays are written as lists, which LoadChar reads back through Value with the
			// same key names.
			c["eachMusicComplete"] = new List<float>(ch.eachMusicComplete);
			c["shareCharComp"] = new List<bool>(ch.shareCharComp);
			c["shareMusicComp"] = new List<bool>(ch.shareMusicComp);
			List<object> music = new List<object>();
			foreach(MusicUpdateData mu in ch.updateMusic){
				Dictionary<string, object> m = new Dictionary<string, object>();
				m["globalID"] = mu.globalID;
				m["musicID"] = mu.musicID;
				m["sortNum"] = mu.sortNum;
				m["player"] = mu.player;
				m["instIcon1"] = mu.instIcon1;
				m["instIcon2"] = mu.instIcon2;
				m["instIcon3"] = mu.instIcon3;
				m["instIcon4"] = mu.instIcon4;
				m["goalComplete"] = mu.goalComplete;
				m["nowComplete"] = mu.nowComplete;
				m["bestScore"] = mu.bestScore;
				m["nowRank"] = mu.nowRank;
				m["isShared"] = mu.isShared;
				music.Add(m);
			}
			c["music"] = music;
			chars.Add(c);
		}
		data["chars"] = chars;
		data["rooms"] = SaveRooms(m_updateRoom);
		data["halls"] = SaveRooms(m_updateCon);
		
		// The whole file is rewritten on every save; there is no partial update.
		File.WriteAllText(SaveFileName(), Json.Serialize(data));
	}
	
	private static List<object> SaveRooms(RoomUpdateData[] rooms){
		List<object> result = new List<object>();
		foreach(RoomUpdateData room in rooms){
			Dictionary<string, object> r = new Dictionary<string, object>();
			r["roomID"] = room.roomID;
			r["roomEnable"] = room.roomEnable;
			r["roomSizeIndex"] = room.roomSizeIndex;
			result.Add(r);
		}
		return result;
	}
	
	/*
	 * Saves after a song has been played (the song's data is part of the whole).
	 */
	public static void SaveNowMusic(){
		SaveAllData();
	}
	#endregion
	
	/*==============================
	Look-ups and updates
	==============================*/
	#region Data
	public RoomUpdateData FindConcertUpdateDataByID(string id){
		// Halls are searched before practice rooms, so an id found in both returns the hall; an id
		// found in neither gives null.
		foreach(RoomUpdateData room in m_updateCon){
			if(room.roomID == id){
				return room;
			}
		}
		foreach(RoomUpdateData room in m_updateRoom){
			if(room.roomID == id){
				return room;
			}
		}
		return null;
	}
	
	public MusicUpdateData FindMusicUpdateDataByGlobalID(string charID, string globalID){
		// Returns the first song with this globalID under the first matching character id, or
		// null.
		foreach(CharUpdateData ch in m_updateChar){
			if(ch.charID == charID){
				foreach(MusicUpdateData mu in ch.updateMusic){
					if(mu.globalID == globalID){
						return mu;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Takes the highest bestScore of this globalID over every character; it is 0 when the id is
	/// not found.
	/// </summary>
	public int FindPreviousBestScoreByGlobalID(string globalID){
		int best = 0;
		foreach(CharUpdateData ch in m_updateChar){
			foreach(MusicUpdateData mu in ch.updateMusic){
				if(mu.globalID == globalID && mu.bestScore > best){
					best = mu.bestScore;
				}
			}
		}
		return best;
	}
	
	/*
	 * Keeps the best completion (0 to 1), score and rank of the song; true when the score is a new record.
	 * The character's eachMusicComplete (a song's three difficulties) and nowComplete follow its songs.
	 */
	public bool UpdateMusicDataByGlobalID(string globalID, float rate, int bestScore, int rank){
		// Every character holding this globalID is updated, not only the first one found, and
		// isNewRecord turns true when any of them is beaten.
		bool isNewRecord = false;
		foreach(CharUpdateData ch in m_updateChar){
			for(int i = 0; i < ch.updateMusic.Length; i++){
				MusicUpdateData mu = ch.updateMusic[i];
				if(mu.globalID != globalID){
					continue;
				}
				if(bestScore > mu.bestScore){
					mu.bestScore = bestScore;
					isNewRecord = true;
				}
				if(rank > mu.nowRank){
					mu.nowRank = rank;
				}
				if(rate > mu.nowComplete){
					float gain = rate - mu.nowComplete;
					mu.nowComplete = rate;
					// Only a higher rate counts, and only its gain is added. Example with 9 songs:
					// a rate of 0.6 over 0.3 gives a gain of 0.3, so group i/3 rises by 0.1 and
					// nowComplete by 0.3/9 ≈ 0.033; both are capped at 1.
					ch.eachMusicComplete[i / 3] = Mathf.Min(1f, ch.eachMusicComplete[i / 3] + gain / 3f);
					ch.nowComplete = Mathf.Min(1f, ch.nowComplete + gain / ch.updateMusic.Length);
				}
			}
		}
		return isNewRecord;
	}
	
	public string GetNowPlayMusicID(){
		return m_nowPlayMusicID;
	}
	
	public bool GetNowTutorialBool(){
		return m_isShowTutorial;
	}
	
	/*
	 * The tutorial has been shown: it is not shown again.
	 */
	public void SetTutorialBool(){
		m_isShowTutorial = false;
		SaveAllData();
	}
	#endregion
	
	/*==============================
	Facebook share
	==============================*/
	#region Facebook
	/*
	 * Finds the scene's Facebook windows under UI Root (2D)/Panel/AnchorFacebook, fills their texts and hides them.
	 */
	public void SetFacebookNotice(){
		// The stack is emptied first so windows of an earlier scene are never restored. Without
		// the anchor the method returns at once, leaving the window fields as they were.
		m_fbStack.Clear();
		GameObject anchor = GameObject.Find("UI Root (2D)/Panel/AnchorFacebook");
		if(anchor == null){
			return;
		}
		m_fbShareWnd = anchor.transform.FindChild("1_FBShare").gameObject;
		m_fbLoginWnd = anchor.transform.FindChild("2_FBLogin").gameObject;
		m_fbRewardWnd = anchor.transform.FindChild("3_FBReward").gameObject;
		m_fbFailWnd = anchor.transform.FindChild("4_FBFail").gameObject;
		
		// Needs m_subtitle set by Awake. The share window's confirm text is left blank here
		// because SetFBShare fills it for each share item.
		SetWndText(m_fbShareWnd, "offset/5_Label_Title", m_subtitle.SetFacebookMsg("share"));
		SetWndText(m_fbShareWnd, "offset/7_Btn_Yes/Label", m_subtitle.SetFacebookMsg("share button"));
		SetWndText(m_fbShareWnd, "offset/8_Btn_No/Label", m_subtitle.SetFacebookMsg("no share"));
		SetWndText(m_fbLoginWnd, "offset/6_Label_ConfirmText", m_subtitle.SetFacebookMsg("login"));
		SetWndText(m_fbLoginWnd, "offset/7_Btn_Yes/Label", m_subtitle.SetAnswerMsg("yes"));
		SetWndText(m_fbLoginWnd, "offset/8_Btn_No/Label", m_subtitle.SetAnswerMsg("no"));
		SetWndText(m_fbRewardWnd, "offset/5_Label_Title", m_subtitle.SetFacebookMsg("reward title"));
		SetWndText(m_fbFailWnd, "offset/5_Label_Title", m_subtitle.SetFacebookMsg("fail title"));
		SetWndText(m_fbFailWnd, "offset/6_Label_ConfirmText", m_subtitle.SetFacebookMsg("fail info"));
		
		m_fbShareWnd.SetActive(false);
		m_fbLoginWnd.SetActive(false);
		m_fbRewardWnd.SetActive(false);
		m_fbFailWnd.SetActive(false);
	}
	
	private void SetWndText(GameObject wnd, string path, string text){
		wnd.transform.FindChild(path).GetComponent<UILabel>().text = text;
	}
	
	private void ShowFBWindow(GameObject wnd){
		// The window underneath is hidden but kept on the stack, so closing the new one shows it
		// again.
		if(m_fbStack.Count > 0){
			m_fbStack.Peek().SetActive(false);
		}
		m_fbStack.Push(wnd);
		wnd.SetActive(true);
	}
	
	/*
	 * Shows the share window with the post for m_nowShareItem.
	 */
	public void SetFBShare(){
		SetWndText(m_fbShareWnd, "offset/6_Label_ConfirmText", FacebookData.SetFBFeedMsg(m_nowShareItem));
		ShowFBWindow(m_fbShareWnd);
	}
	
	/*
	 * Posts m_nowShareItem when logged in, else asks to log in.
	 */
	public void CallFBFeed(){
		// With nothing to share, the error pop-up appears only when a PracticeController is tagged
		// in the scene; anywhere else the call does nothing.
		if(string.IsNullOrEmpty(m_nowShareItem)){
			GameObject practice = GameObject.FindWithTag("PracticeController");
			if(practice != null){
				practice.GetComponent<PracticeController>().ShowErrorPopBx("shareList");
			}
			return;
		}
		if(!FB.IsLoggedIn){
			ShowFBWindow(m_fbLoginWnd);
			return;
		}
		FB.Feed(FacebookData.SetFBLinkName(), FacebookData.SetFBFeedMsg(m_nowShareItem), FacebookData.SetFBPicture(m_nowShareItem), FeedCallback);
	}
	
	private void FeedCallback(FBResult result){
		if(result.Error != null){
			ShowFBWindow(m_fbFailWnd);
			return;
		}
		// The reward is granted and saved before the item is cleared, so a later empty item cannot
		// repeat it.
		string reward = GiveShareReward(m_nowShareItem);
		m_nowShareItem = string.Empty;
		SaveAllData();
		
		// Every open window is closed, leaving the reward window alone on the stack.
		while(m_fbStack.Count > 0){
			m_fbStack.Pop().SetActive(false);
		}
		SetWndText(m_fbRewardWnd, "offset/6_Label_ConfirmText", m_subtitle.SetFacebookMsg("reward first") + 
					m_subtitle.SetFacebookMsg("reward second") + reward + m_subtitle.SetFacebookMsg("reward third"));
		ShowFBWindow(m_fbRewardWnd);
	}
	
	/*
	 * Marks the share item shared and adds its reward (in %) to the character's completion. Returns the reward.
	 * Items: "1,charID,rew" "2,type,charID,score,rew,where" "3,type,musicID,score,rew,where" "4,musicID,score,rew,globalID"
	 */
	private string GiveShareReward(string item){
		string[] list = item.Split(',');
		// The reward field sits at a different place for each type: list[2] for "1", list[3] for
		// "4" and list[4] for "2" and "3"; e.g. "3,a,m01,900,5,7" gives "5".
		string reward = list[0] == "1" ? list[2] : list[4];
		if(list[0] == "1"){
			reward = list[2];
		}else if(list[0] == "4"){
			reward = list[3];
		}
		foreach(CharUpdateData ch in m_updateChar){
			bool isTarget = false;
			if(list[0] == "1" && ch.charID == list[1]){
				ch.isShared = true;
				isTarget = true;
			}else if(list[0] == "2" && ch.charID == list[2]){
				// list[5] indexes the three shareCharComp slots.
				ch.shareCharComp[int.Parse(list[5])] = true;
				isTarget = true;
			}else if(list[0] == "3"){
				int where = int.Parse(list[5]);
				// where - where % 3 is the first difficulty of the song group, e.g. where 7 checks
				// updateMusic[6]; a character with too few songs is skipped.
				if(where < ch.updateMusic.Length && ch.updateMusic[where - where % 3].musicID == list[2]){
					ch.shareMusicComp[where] = true;
					isTarget = true;
				}
			}else if(list[0] == "4"){
				foreach(MusicUpdateData mu in ch.updateMusic){
					if(mu.globalID == list[4]){
						mu.isShared = true;
						isTarget = true;
					}
				}
			}
			if(isTarget){
				// The reward is a percentage, e.g. "5" adds 0.05, parsed with the invariant
				// culture so "2.5" reads the same in every locale. It is added once for each
				// matching character, even when type "4" flags several of its songs.
				ch.nowComplete = Mathf.Min(1f, ch.nowComplete + float.Parse(reward, CultureInfo.InvariantCulture) / 100f);
			}
		}
		return reward;
	}
	
	/*
	 * Logs in to Facebook, then shares.
	 */
	public void CallFBLogin(){
		// The login window is closed only when it is the one on top.
		if(m_fbStack.Count > 0 && m_fbStack.Peek() == m_fbLoginWnd){
			m_fbStack.Pop().SetActive(false);
		}
		// Asks for the publish_actions permission; LoginCallback then decides between sharing and
		// the fail window.
		FB.Login("publish_actions", LoginCallback);
	}
	
	private void LoginCallback(FBResult result){
		// A successful login retries the feed, which now skips the login window because the player
		// is logged in.
		if(FB.IsLoggedIn){
			CallFBFeed();
		}else{
			ShowFBWindow(m_fbFailWnd);
		}
	}
	
	/*
	 * Closes the Facebook window on top and shows the one under it.
	 */
	public void CheckFBStack(){
		// After the pop the new top, if any, is made active again because ShowFBWindow hid it.
		if(m_fbStack.Count > 0){
			m_fbStack.Pop().SetActive(false);
		}
		if(m_fbStack.Count > 0){
			m_fbStack.Peek().SetActive(true);
		}
	}
	#endregion
}
