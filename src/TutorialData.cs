/*
 * Holds the fixed English tutorial captions as static methods on a plain class, so no instance or
 * scene object is needed to read them. Each method takes no arguments, reads no state and returns
 * the same text on every call. The number and suffix in each name are the only thing grouping the
 * captions.
 */
using UnityEngine;

public class TutorialData{
	/// <summary>
	/// The two intro captions carry no group number; the numbered groups 1 through 9 follow.
	/// </summary>
	public static string SetTutorialMsg_Intro(){
		string msg = string.Empty;
		msg = "Welcome to Supia village~! Coco will let you know that the things you need to live in here~!";
		return msg;
	}

	public static string SetTutorialMsg_IntroGame(){
		string msg = string.Empty;
		msg = "From now! You can play with me! It's easy if you read these well. So shall we start?";
		return msg;
	}

	public static string SetTutoriaMsg1_OptionLabel(){
		string msg = string.Empty;
		msg = "You can adjust the game option.";
		return msg;
	}

	public static string SetTutoriaMsg1_SNSLabel(){
		string msg = string.Empty;
		msg = "You can share the game through SNS.";
		return msg;
	}

	public static string SetTutoriaMsg1_SelectLabel(){
		string msg = string.Empty;
		msg = "You can change a practice room and a concert hall.";
		return msg;
	}

	public static string SetTutoriaMsg1_PlaylistLabel(){
		string msg = string.Empty;
		msg = "You can choose song titles to play.";
		return msg;
	}

	/// <summary>
	/// The ① and ② prefixes order paired captions within a group: choosing images comes first, then
	/// pressing Select.
	/// </summary>
	public static string SetTutoriaMsg2_ImgLabel(){
		string msg = string.Empty;
		msg = "① Please choose images for your practice room that you want to change.";
		return msg;
	}

	public static string SetTutoriaMsg2_BtnLabel(){
		string msg = string.Empty;
		msg = "② After choosing the images, please press [Select] button.";
		return msg;
	}

	public static string SetTutoriaMsg3_ImgLabel(){
		string msg = string.Empty;
		msg = "① Please choose images for your concert hall that you want to change.";
		return msg;
	}

	/// <summary>
	/// Returns exactly the same text as SetTutoriaMsg2_BtnLabel. The two are separate methods, so
	/// changing one leaves the other as it is.
	/// </summary>
	public static string SetTutoriaMsg3_BtnLabel(){
		string msg = string.Empty;
		msg = "② After choosing the images, please press [Select] button.";
		return msg;
	}

	public static string SetTutoriaMsg4_ArrowLabel(){
		string msg = string.Empty;
		msg = "If you press the Arrow, you can see the character that you has gained.";
		return msg;
	}

	public static string SetTutoriaMsg4_CompleteLabel(){
		string msg = string.Empty;
		msg = "The more you go up your song complete, the more the character complete will be gone up.";
		return msg;
	}

	public static string SetTutoriaMsg4_InstLabel(){
		string msg = string.Empty;
		msg = "There are musical instruments that characters can play with.";
		return msg;
	}

	public static string SetTutoriaMsg4_SelectCharLabel(){
		string msg = string.Empty;
		msg = "If you choose a character, you can see the song list.";
		return msg;
	}

	public static string SetTutoriaMsg5_SongDifficultLabel(){
		string msg = string.Empty;
		msg = "You can change the difficulty levels of songs.";
		return msg;
	}

	public static string SetTutoriaMsg5_SongCompleteLabel(){
		string msg = string.Empty;
		msg = "If you play better, the song complete will be gone up.";
		return msg;
	}

	/// <summary>
	/// Same ①/② pairing as groups 2 and 3: choose a song before pressing Play.
	/// </summary>
	public static string SetTutoriaMsg5_SelectSongLabel(){
		string msg = string.Empty;
		msg = "① Please choose a song first.";
		return msg;
	}

	public static string SetTutoriaMsg5_PlayBtnLabel(){
		string msg = string.Empty;
		msg = "② After choosing a song, please press [Play] button.";
		return msg;
	}

	public static string SetTutoriaMsg6_HPBarLabel(){
		string msg = string.Empty;
		msg = "If you don't play well, responses from the audience will be decreased.";
		return msg;
	}
	
	public static string SetTutoriaMsg6_FeverBarLabel(){
		string msg = string.Empty;
		msg = "If you play well, you can fill the FEVER Gage.";
		return msg;
	}

	public static string SetTutoriaMsg6_PauseLabel(){
		string msg = string.Empty;
		msg = "You can stop for a moment while playing.";
		return msg;
	}

	/// <summary>
	/// The Long, Single and Drag captions each describe one kind of NOTE input, namely hold and
	/// release, tap once, and drag along the arrow.
	/// </summary>
	public static string SetTutoriaMsg6_LongNodeLabel(){
		string msg = string.Empty;
		msg = "Please detach your fingers after pressing them as soon as the bar with NOTE is finished.";
		return msg;
	}

	public static string SetTutoriaMsg6_SingleNodeLabel(){
		string msg = string.Empty;
		msg = "Please touch NOTE one time along with playing.";
		return msg;
	}
	
	public static string SetTutoriaMsg6_DragNodeLabel(){
		string msg = string.Empty;
		msg = "Please drag NOTE following the arrow.";
		return msg;
	}

	/// <summary>
	/// The FEVER captions in groups 7 and 8 restate tips that also appear among Subtitle's common
	/// character messages. They are separate literals, so wording changes must be made in both
	/// places to stay consistent.
	/// </summary>
	public static string SetTutoriaMsg7_FvCharLabel(){
		string msg = string.Empty;
		msg = "You can do FEVER if you press a character when you see [FEVER] over a character's head.";
		return msg;
	}

	public static string SetTutoriaMsg7_FvNumberLabel(){
		string msg = string.Empty;
		msg = "You can file FEVER as many as the number of characters that you are playing.";
		return msg;
	}

	public static string SetTutoriaMsg8_FvModeLabel(){
		string msg = string.Empty;
		msg = "In FEVER condition, only Perfet and Miss are existed.";
		return msg;
	}

	public static string SetTutoriaMsg8_FvBonusLabel(){
		string msg = string.Empty;
		msg = "You can get higher score if you keep using FEVER.";
		return msg;
	}

	public static string SetTutoriaMsg8_FvGuageLabel(){
		string msg = string.Empty;
		msg = "If you use FEVER again, the Gage will be fulfilled again.";
		return msg;
	}

	/// <summary>
	/// Group 9 covers option settings: vibration on a miss, NOTE timing, and replaying the
	/// tutorial.
	/// </summary>
	public static string SetTutoriaMsg9_VibLabel(){
		string msg = string.Empty;
		msg = "You can turn on or off the vibration mode which is operated when you miss.";
		return msg;
	}

	public static string SetTutoriaMsg9_SyncLabel(){
		string msg = string.Empty;
		msg = "You can control the timing of NOTEs dropping.";
		return msg;
	}

	public static string SetTutoriaMsg9_AgainLabel(){
		string msg = string.Empty;
		msg = "You can see Tutorial again.";
		return msg;
	}
}
