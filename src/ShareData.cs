/*
 * Holds plain data classes for character, music and room progress updates and share flags, plus a
 * static helper that builds share-post text and picture links. The helper takes one
 * comma-separated string whose first field picks the kind of post: 1 is a new character, 2 a
 * character completion tier, 3 a song completion tier and 4 a new best score. SetFBFeedMsg and
 * SetFBPicture read the same string with the same field positions, so both must be given the same
 * layout. An unknown kind makes either method return an empty string.
 */
using UnityEngine;

/// <summary>
/// Per-character update record; charState true marks an updated character, and the arrays carry
/// per-music completion and share flags.
/// </summary>
public class CharUpdateData
{
	public string charID 						= "unknown";

	public float[] eachMusicComplete;
	public float nowComplete;
	public int goalComplete;

	public bool charState; //True means updated else False
	public bool isFirst;
	public bool isShared; //Is new char data shared
	public bool[] shareCharComp;
	public bool[] shareCharAlarmFirst;
	public bool[] shareMusicComp;
	public bool[] shareMusicAlarmFirst;
	public MusicUpdateData[] updateMusic;

}
/// <summary>
/// Per-song update record; musicState true marks an updated song, and the four instrument icon
/// names default to empty text.
/// </summary>
public class MusicUpdateData
{
	public string musicID 				= "unknown";
	public string globalID 				= "unknown";
	
	public float nowComplete;

	public bool musicState; //True means updated else False
	public bool isFirst;
	public bool isShared;//Is new music data shared
	
	public int goalComplete;
	public int player;
	public int bestScore;
	public int nowRank;

	public string instIcon1				= string.Empty;
	public string instIcon2				= string.Empty;
	public string instIcon3				= string.Empty;
	public string instIcon4				= string.Empty;
	public int sortNum = 0;

	void Start () {
	}

	void Update () {
	}

}
/// <summary>
/// Per-room record with an enabled flag and a size index.
/// </summary>
public class RoomUpdateData
{
	public string roomID 					= "unknown";

	public bool roomEnable ;
	public bool isFirst;
	public int roomSizeIndex;

}
/// <summary>
/// Share flags for a new character, plus per-entry flags for character completion, music completion
/// and best score.
/// </summary>
public class CharShareData
{
	public bool shareNewChar;
	public bool[] shareCharComp;
	public bool[] shareMusicComp;
	public bool[] shareBestScore;
}
public class FacebookData
{
	/// <summary>
	/// Always returns the same fixed link name.
	/// </summary>
	public static string SetFBLinkName(){
		string result = string.Empty;
		result = "Concert Of Animals";
		
		return result;
	}
	
	public static string SetFBFeedMsg(string shareData){
		// Throws if the string has fewer fields than the chosen kind reads; for example, kind 4
		// needs at least five fields.
		string[] tempList = shareData.Split(','); 
		string result = string.Empty;
		string linkItem = string.Empty;
		string localName = string.Empty;
		// This closing text is appended for every known kind, even when a tier field matches no
		// case and this text is all that remains.
		linkItem = "\nIf you start now, a great New year gift\nwill be waiting for you!";
		switch (tempList[0]) {
			case "1": 
				localName = Subtitle.SetCharName(tempList[1]);
				result = "Now you can play music together with [" + localName + 
						"]! \nShall we go and play music together with [" + localName + 
						"]?\n Cute and cool friends like [" + localName +
						"] are waiting for you in the animal concert. ";
				result += linkItem;
				break;
			case "2": 
				localName = Subtitle.SetCharName(tempList[2]);
				// Field 1 is the tier, 1 to 3, and field 2 is the character ID, whose display name
				// the tier text quotes three times.
				switch (tempList[1]) {
				case "1": 
					result = "[" + localName + 
						" complete 70%]! You played music together very well! \nI'll give you the cooper-colored trophy with [" + 
						localName + "] as a gift! \nWill you play music together with [" + localName +
						"]? \nThe concert of animals is waiting for you. ";
					break;
				case "2": 
					result = "[" + localName +
						" complete 85%]! You played music together very well! \nI'll give you the silver-colored trophy with [" + 
						localName + "] as a gift! \nWill you play music together with [" + localName +
						"]? \nThe concert of animals is waiting for you. ";
					break;
				case "3": 
					result = "[" + localName +
						" complete 95%]! You played music together very well! \nI'll give you the gold-colored trophy with [" + 
						localName + "] as a gift! \nWill you play music together with [" + localName +
						"]? \nThe concert of animals is waiting for you. ";
					break;
				}
				result += linkItem;
				break;
			case "3": 
				// For kind 3, field 2 is the song ID and field 1 is the tier, 1 to 3.
				localName = Subtitle.SetSongName(tempList[2]);
				switch (tempList[1]) {
				case "1": 
					result = "[" + localName +
						" complete 90%]! \nWow! You are playing very well! \nThe cooper-colored trophy is sparkling. \nShall we play music together? \nThe concert of animals is waiting for you. ";
					break;
				case "2": 
					result = "[" + localName +
						" complete 95%]! \nWow! You are playing very well! \nThe silver-colored trophy is sparkling. \nShall we play music together? \nThe concert of animals is waiting for you. ";
					break;
				case "3": 
					result = "[" + localName +
						" complete 100%]! \nWow! You are playing very well! \nThe gold-colored trophy is sparkling. \nShall we play music together? \nThe concert of animals is waiting for you. ";
					break;
				}
				result += linkItem;
				break;
			case "4":
				string difficultyName = string.Empty;
				localName = Subtitle.SetSongName(tempList[1]);
				// Kind 4 reads the song ID from field 1, the score from field 2, and the single
				// character at index 12 of field 4 for the difficulty label. Any other character
				// leaves no label, and a field shorter than 13 characters throws.
				if(tempList[4].Substring(12,1) == "1"){
					difficultyName = "(Easy)";
				}else if(tempList[4].Substring(12,1) == "2"){
					difficultyName = "(Normal)";
				}else if(tempList[4].Substring(12,1) == "3"){
					difficultyName = "(Hard)";
				}
				// The score is shown in quotes with thousands separators.
				result = "[" + localName + "" + difficultyName + "] " + '"'+ ReturnCommaScore(tempList[2]) + '"' + " You broke the highest score! Will you challenge my record? The concert of animals is waiting for you. ";
				result += linkItem;
			break;
		}
		
		return result;
	}
	
	/// <summary>
	/// Inserts thousands separators by copying the digits backwards, adding a comma after every
	/// third digit unless it is the last, and then reversing. For example, "1234567" becomes
	/// "765,432,1" and then "1,234,567", while "123" gets no comma and an empty string returns
	/// empty.
	/// </summary>
	private static string ReturnCommaScore(string score){
		string result = string.Empty;
		for(int i = 0; i < score.Length; i++){
			result += score[score.Length - i - 1];
			
			if(i % 3 == 2){
				if(i != score.Length - 1){
					result += ",";
				}
			}
		}
		char[] chr = result.ToCharArray();
        System.Array.Reverse(chr);
        result = new string(chr);
		return result;
	}
	
	public static string SetFBPicture(string shareData){
		string[] tempList = shareData.Split(',');
		string result = string.Empty;
		
		// Picks the picture by kind: 1 by the character ID in field 1, 2 by the tier in field 1
		// and the character ID in field 2, 3 by the tier in field 1, and 4 a fixed picture;
		// unknown values give an empty string.
		switch (tempList[0]) {
			case "1": 
				result = NewCharPicture(tempList[1]);
				break;
			case "2": 
				result = CharCompPicture(tempList[1], tempList[2]);
				break;
			case "3": 
				result = MusicCompTrophy(tempList[1]);
				break;
			case "4": 
				result = "http://i.imgur.com/fIfASub.png";
				break;
		}
		return result;
	}
	
	/// <summary>
	/// Maps each of ten character IDs to a picture link; an unknown ID gives an empty string.
	/// </summary>
	private static string NewCharPicture(string charID){
		string result = string.Empty;
		switch (charID) {
			case "200_001_00001" : 
				result = "http://i.imgur.com/ft3M7fj.png"; //Maki
				break;
			case "200_001_00002" : 
				result = "http://i.imgur.com/etSdXni.png"; //Snowman
				break;
			case "200_001_00003" : 
				result = "http://i.imgur.com/5weR1Yc.png"; //Randall
				break;
			case "200_001_00004" : 
				result = "http://i.imgur.com/xtxx55k.png"; //Gummy	
				break;
			case "200_001_00005" : 
				result = "http://i.imgur.com/0XwJAm2.png"; //Splippy
				break;
			case "200_001_00006" : 
				result = "http://i.imgur.com/1bcM2vn.png"; //Beluga
				break;
			case "200_001_00007" : 
				result = "http://i.imgur.com/LwudqUW.png"; //Pinky
				break;
			case "200_001_00008" : 
				result = "http://i.imgur.com/Xf38Rba.png"; //Hodgepodge
				break;
			case "200_001_00009" : 
				result = "http://i.imgur.com/0bQcwAd.png"; //Blue & Bloo
				break;
			case "200_001_00010" : 
				result = "http://i.imgur.com/X5hsBJn.png"; //Elephan King
				break;
		}
		return result;
	}
	
	/// <summary>
	/// Chooses one of three ten-entry tables by tier, then the character ID within it; an unknown
	/// tier or ID gives an empty string.
	/// </summary>
	private static string CharCompPicture(string type, string charID){
		string result = string.Empty;
		switch (type) {
			case "1" : 
				switch (charID) {
					case "200_001_00001" : 
							result = "http://i.imgur.com/4qppNUv.png"; //Maki
						break;
					case "200_001_00002" : 
							result = "http://i.imgur.com/wF0TOfI.png"; //Snowman
						break;
					case "200_001_00003" : 
							result = "http://i.imgur.com/LEr0m2b.png"; //Randall
						break;
					case "200_001_00004" : 
							result = "http://i.imgur.com/NFWYNmL.png"; //Gummy	
						break;
					case "200_001_00005" : 
							result = "http://i.imgur.com/bsxnNUI.png"; //Splippy
						break;
					case "200_001_00006" : 
							result = "http://i.imgur.com/DYINiK1.png"; //Beluga
						break;
					case "200_001_00007" : 
							result = "http://i.imgur.com/Nm7tu9U.png"; //Pinky
						break;
					case "200_001_00008" : 
							result = "http://i.imgur.com/qZKTnLk.png"; //Hodgepodge
						break;
					case "200_001_00009" : 
							result = "http://i.imgur.com/kAHFCmI.png"; //Blue & Bloo
						break;
					case "200_001_00010" : 
							result = "http://i.imgur.com/Rt9h5Yf.png"; //Elephan King
						break;
					}
				break;
			case "2" : 
				switch (charID) {
					case "200_001_00001" : 
							result = "http://i.imgur.com/BhVWuXS.png"; //Maki
						break;
					case "200_001_00002" : 
							result = "http://i.imgur.com/TiB2k67.png"; //Snowman
						break;
					case "200_001_00003" : 
							result = "http://i.imgur.com/5G2Fhsv.png"; //Randall
						break;
					case "200_001_00004" : 
							result = "http://i.imgur.com/GSszNm3.png"; //Gummy	
						break;
					case "200_001_00005" : 
							result = "http://i.imgur.com/CBcfzvG.png"; //Splippy
						break;
					case "200_001_00006" : 
							result = "http://i.imgur.com/hXfspW6.png"; //Beluga
						break;
					case "200_001_00007" : 
							result = "http://i.imgur.com/7HrBZRT.png"; //Pinky
						break;
					case "200_001_00008" : 
							result = "http://i.imgur.com/KTOutSh.png"; //Hodgepodge
						break;
					case "200_001_00009" : 
							result = "http://i.imgur.com/0PqwYmf.png"; //Blue & Bloo
						break;
					case "200_001_00010" : 
							result = "http://i.imgur.com/iq01d2y.png"; //Elephan King
						break;
					}
				break;
			case "3" : 
				switch (charID) {
				case "200_001_00001" : 
							result = "http://i.imgur.com/v97Mqt3.png"; //Maki
						break;
					case "200_001_00002" : 
							result = "http://i.imgur.com/GN6AVRy.png"; //Snowman
						break;
					case "200_001_00003" : 
							result = "http://i.imgur.com/CtTTeDB.png"; //Randall
						break;
					case "200_001_00004" : 
							result = "http://i.imgur.com/zCgoylH.png"; //Gummy	
						break;
					case "200_001_00005" : 
							result = "http://i.imgur.com/fbIWBBE.png"; //Splippy
						break;
					case "200_001_00006" : 
							result = "http://i.imgur.com/p32Gpoj.png"; //Beluga
						break;
					case "200_001_00007" : 
							result = "http://i.imgur.com/yuKAhcT.png"; //Pinky
						break;
					case "200_001_00008" : 
							result = "http://i.imgur.com/5ijMf6d.png"; //Hodgepodge
						break;
					case "200_001_00009" : 
							result = "http://i.imgur.com/tFMwf6P.png"; //Blue & Bloo
						break;
					case "200_001_00010" : 
							result = "http://i.imgur.com/AzwStGC.png"; //Elephan King
						break;
					}
				break;
		}
		return result;
	}
	
	/// <summary>
	/// Maps tiers 1 to 3 to trophy pictures; any other value gives an empty string.
	/// </summary>
	private static string MusicCompTrophy(string type){
		string result = string.Empty;
		switch (type) {
			case "1" : 
				result = "http://i.imgur.com/EMgTpFv.png";
				break;
			case "2" : 
				result = "http://i.imgur.com/qyG051c.png";
				break;
			case "3" : 
				result = "http://i.imgur.com/34uIrfr.png";
				break;
		}	
		return result;
	}
}
