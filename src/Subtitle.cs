/*
 * Maps string keys to fixed English UI text: pop-ups, Facebook prompts, loading, exit and error
 * messages, plus names, instruments, profiles and random chatter for room, song and character IDs.
 * Most lookups compare the key against literals in order and return string.Empty when nothing
 * matches, so an unknown or null key gives empty text rather than an error. The component has no
 * fields, so calls are independent and can come in any order; the static lookups need no Subtitle
 * instance at all. Many strings carry bracketed hex color runs closed by [-] and \n line breaks
 * for the label that shows them, and some end in a space or are fragments meant to be joined with
 * other text.
 */
using UnityEngine;
using System;
using System.Linq;

public class Subtitle : MonoBehaviour {
	
	/*----------------------PopUp Common Message----------------------*/
	public string SetShareMsg(string type){
		// Only three share keys are recognised. "complete" and "reward" return a word with a
		// trailing space, so a value appended after it stays separated: "Plus " + "10" reads "Plus
		// 10". Any other key, including null, matches no case and leaves the empty string.
		string shareMsg = string.Empty;
		switch(type){
		case "newChar":
			shareMsg = "New Member!";
			break;
		case "complete":
			shareMsg = "Complete ";
			break;
		case "reward":
			shareMsg = "Plus ";
			break;
		}
		return shareMsg;
	}
	
	/// <summary>
	/// Facebook texts keyed by exact, case-sensitive match. The "login" text uses \n to split into
	/// three lines, and each line sits in its own color run ended by [-], so the runs stay balanced
	/// within the string.
	/// </summary>
	public string SetFacebookMsg(string type){
		string fbMsg = string.Empty;
		switch(type){
		case "login":
			fbMsg = "[381615]You're not logged\nin to [-][5691FF]Facebook[-]\n[08DD00]Would you like to login?[-]";
			break;
		case "share":
			fbMsg = "Share";
			break;
		case "no share":
			fbMsg = "Close";
			break;
		case "reward title":
			fbMsg = "Shared on Facebook.";
			break;
		// The three reward keys are pieces rather than whole messages. "reward first" opens and
		// closes its own color run, but "reward third" starts with a [-] that closes a run it
		// never opened and ends with a run left open. Its markup only balances once it is joined
		// with text before and after it.
		case "reward first":
			fbMsg = "[381615]Reward :[-] ";
			break;
		case "reward second":
			fbMsg = "Complete ";
			break;
		case "reward third":
			fbMsg = "% Up[-] [381615]";
			break;
		case "fail title":
			fbMsg = "You fail to Facebook share.";
			break;
		case "fail info":
			fbMsg = "Please share again...";
			break;
		case "share button":
			fbMsg = "Share on\nFacebook";
			break;
		}
		// Also reached for any unlisted key, in which case the empty initial value is returned.
		return fbMsg;
	}
	
	/// <summary>
	/// Keys are tested in order with ==, so the first match wins, and null or an unlisted key falls
	/// through every test and returns empty.
	/// </summary>
	public string SetPopUpMsg(string type){
		string popUpMsg = string.Empty;
		if(type == "normal"){
			// The leading \n leaves a blank line above. The difficulty word gets its own color,
			// and the rest switches to a second color.
			popUpMsg = "\n[0000ff]Normal[-][221218] difficulty\nis enabled now.";
		}else if(type == "hard"){
			popUpMsg = "\n[ff0000]Hard[-][221218] difficulty\nis enabled now.";
		}else if(type == "char"){
			// This text begins with a space and has no subject, so it reads as a sentence only
			// after other text, such as a name, is placed in front of it.
			popUpMsg = " [221218]is\nenabled now.";			
		}else if(type == "practice"){
			popUpMsg = "[14D62E]A New Room[-][221218] is\nenabled now.";
		}else if(type == "concert"){
			popUpMsg = "[14D62E]A New Hall[-][221218] is\nenabled now.";
		}else if(type == "review"){
			// The \n breaks keep the colored first half and the plain second half on separate
			// short lines.
			popUpMsg = "[14D62E]If you write\nreview well,[-]\n[221218]we will cheer\nfor it.";
		}else if(type == "game over"){
			popUpMsg = "Please Replay~";
		}
		return popUpMsg;
	}
	
	/// <summary>
	/// Only the exact key "yes" yields Yes. Every other value yields No, including null and "Yes"
	/// with a capital letter, since == on strings is ordinal, so this method never returns empty.
	/// </summary>
	public string SetAnswerMsg(string type){
		string answer = string.Empty;
		if(type == "yes"){
			answer = "Yes";
		}else{
			answer = "No";
		}
		return answer;
	}
	
	/// <summary>
	/// Takes no key and returns the same three-line confirmation on every call.
	/// </summary>
	public string SetExitMsg(){
		string exitMsg = string.Empty;
		exitMsg = "Are You Sure\nYou Want to\nExit?";
		return exitMsg;
	}
	/// <summary>
	/// Static, so it can be called without a Subtitle instance. The "goConcert" text starts with \n
	/// and has no subject, so it only reads fully beneath text placed before it. The practice text
	/// is complete on its own.
	/// </summary>
	public static string SetLoadingMsg(string type){
		string loadingMsg = string.Empty;
		if(type == "goConcert"){
			loadingMsg = "\nwill be played~♪";
		}else if(type == "goPractice"){
			loadingMsg = "Going back to Practice Room~♪";
		}
		return loadingMsg;
	}
	
	/// <summary>
	/// The literal comes first in each comparison, and a null key simply matches nothing. All four
	/// messages share the same three-line layout, and an unknown location returns empty.
	/// </summary>
	public string SetErrorMsg(string where){
		string errorMsg = string.Empty;
		if("playList" == where){
			errorMsg = "You have to\nchoose\na music first.";
		}else if("selectRoom" == where){
			errorMsg = "You have to\nchoose\na room first.";
		}else if("selectCon" == where){
			errorMsg = "You have to\nchoose\na hall first.";
		}else if("shareList" == where){
			errorMsg = "You have to\nchoose\na content first.";
		}
		return errorMsg;

	}
	/*----------------------PopUp Common Message----------------------*/
	
	
	/*----------------------Get Common Data----------------------*/
	public string SetRoomName(string roomID){
		// Two ID families of six entries each, one prefixed 254_ and one 255_. Both contain an
		// entry named Christmas, so a name cannot be mapped back to a single ID. IDs must match
		// exactly, including the zero padding: "254_001_00003" gives Boy Green, but "254_001_3"
		// finds nothing and returns empty.
		string roomName = string.Empty;
		if("254_001_00001" == roomID){
			roomName = "Wood Beige";
		}else if("254_001_00002" == roomID){
			roomName = "Girl Pink";
		}else if("254_001_00003" == roomID){
			roomName = "Boy Green";
		}else if("254_001_00004" == roomID){
			roomName = "Memory Orange";
		}else if("254_001_00005" == roomID){
			roomName = "Marine Blue";
		}else if("254_001_00006" == roomID){
			roomName = "Christmas";
		}else if("255_001_00001" == roomID){
			roomName = "Street Live";
		}else if("255_001_00002" == roomID){
			roomName = "Flower Garden";
		}else if("255_001_00003" == roomID){
			roomName = "Opera House";
		}else if("255_001_00004" == roomID){
			roomName = "Marine Boat";
		}else if("255_001_00005" == roomID){
			roomName = "Sweet Cookie House";
		}else if("255_001_00006" == roomID){
			roomName = "Christmas";
		}
		return roomName;
	}
	
	/// <summary>
	/// Static lookup covering 33 IDs, 101_001_00001 through 101_001_00033. Most names end in a
	/// space, but Someday, Don't Come Closer and Sad Day do not. Any code that joins these names
	/// with other text or compares them sees that difference.
	/// </summary>
	public static string SetSongName(string musicID){
		string songName = string.Empty;
		if("101_001_00001" == musicID){
			songName = "Travel of Wind ";
		}else if("101_001_00002" == musicID){
			songName = "Holding You in My Bosom ";
		}else if("101_001_00003" == musicID){
			songName = "Waltz in My Mind ";
		}else if("101_001_00004" == musicID){
			songName = "Asphalt Blues ";
		}else if("101_001_00005" == musicID){
			songName = "Dinner of a Gypsy ";
		}else if("101_001_00006" == musicID){
			songName = "Mr. Highway ";
		}else if("101_001_00007" == musicID){
			songName = "Graduation Gift ";
		}else if("101_001_00008" == musicID){
			songName = "Early Morning Dew ";
		}else if("101_001_00009" == musicID){
			songName = "Village in The Forest ";
		}else if("101_001_00010" == musicID){
			songName = "Girl's Wish ";
		}else if("101_001_00011" == musicID){
			songName = "Beyond The Horizon ";
		}else if("101_001_00012" == musicID){
			songName = "Someday";
		}else if("101_001_00013" == musicID){
			songName = "The Love, The Man ";
		}else if("101_001_00014" == musicID){
			songName = "Where I am Today ";
		}else if("101_001_00015" == musicID){
			songName = "Thinking About You ";
		}else if("101_001_00016" == musicID){
			songName = "Afternoon Break ";
		}else if("101_001_00017" == musicID){
			songName = "Sleeping in on Sunday ";
		}else if("101_001_00018" == musicID){
			songName = "Traces of You ";
		}else if("101_001_00019" == musicID){
			songName = "Orange Light ";
		}else if("101_001_00020" == musicID){
			songName = "Night Street ";
		}else if("101_001_00021" == musicID){
			songName = "Don't Come Closer";
		}else if("101_001_00022" == musicID){
			songName = "Sad Day";
		}else if("101_001_00023" == musicID){
			songName = "PongPongPong ";
		}else if("101_001_00024" == musicID){
			songName = "Looking Back ";
		}else if("101_001_00025" == musicID){
			songName = "Dream of Guri ";
		}else if("101_001_00026" == musicID){
			songName = "Cool Guy ";
		}else if("101_001_00027" == musicID){
			songName = "Don't Leave ";
		}else if("101_001_00028" == musicID){
			songName = "Starlights ";
		}else if("101_001_00029" == musicID){
			songName = "Time Travel ";
		}else if("101_001_00030" == musicID){
			songName = "Beat Shower ";
		}else if("101_001_00031" == musicID){
			songName = "Joy to the World ";
		}else if("101_001_00032" == musicID){
			songName = "Silent Night ";
		}else if("101_001_00033" == musicID){
			songName = "Jingle Bells ";
		}
		return songName;
	}
	
	/// <summary>
	/// Uses the same 200_001_000NN keys as SetCharName and SetCharInfo. One ID gives an instrument
	/// or style here and a character name there: 200_001_00002 gives Guitar here and Charlie in
	/// SetCharName. The "not open" key returns a ??? placeholder instead of empty.
	/// </summary>
	public string SetInstName(string charID){
		string instName = string.Empty;
		if("200_001_00001" == charID){
			instName = "Piano";
		}else if("200_001_00002" == charID){
			instName = "Guitar";
		}else if("200_001_00003" == charID){
			instName = "Flute";
		}else if("200_001_00004" == charID){
			instName = "Violin";
		}else if("200_001_00005" == charID){
			instName = "Trumpet";
		}else if("200_001_00006" == charID){
			instName = "R&B";
		}else if("200_001_00007" == charID){
			instName = "Saxophone";
		}else if("200_001_00008" == charID){
			instName = "Contrabass";
		}else if("200_001_00009" == charID){
			instName = "Reggae";
		}else if("200_001_00010" == charID){
			instName = "Drum";
		}else if("not open" == charID){
			instName = "???";
		}
		return instName;
	}
	
	/// <summary>
	/// Static, and keyed like SetInstName. "not open" maps to ???, which differs from the empty
	/// string returned for an unknown ID, so the two outcomes can be told apart.
	/// </summary>
	public static string SetCharName(string charID){
		string charName = string.Empty;
		if("200_001_00001" == charID){
			charName = "Coco";
		}else if("200_001_00002" == charID){
			charName = "Charlie";
		}else if("200_001_00003" == charID){
			charName = "Doremi";
		}else if("200_001_00004" == charID){
			charName = "Ringring";
		}else if("200_001_00005" == charID){
			charName = "Sebastian";
		}else if("200_001_00006" == charID){
			charName = "Lucy";
		}else if("200_001_00007" == charID){
			charName = "Leo";
		}else if("200_001_00008" == charID){
			charName = "Victor";
		}else if("200_001_00009" == charID){
			charName = "Realguri";
		}else if("200_001_00010" == charID){
			charName = "Spike";
		}else if("not open" == charID){
			charName = "???";
		}
		return charName;
	}
	public string SetCharInfo(string charID){
		string charInfo = string.Empty;
		if("200_001_00001" == charID){
			// Each profile is one string even where it is split across two source lines with +.
			// Breaks shown to the player come only from an embedded \n, as in the Doremi, Ringring
			// and Sebastian entries.
			charInfo = "Coco is a cute cat with impressive sparkling eyes and optimistic character living in Supia village. " +
				"She is a mascot of the village who says she's at her happiest when she is hanging out with her buddies including Charlie.";
		}else if("200_001_00002" == charID){
			charInfo = "Charlie, a close friend of Coco, is the best romantiest in Supia village. " +
				"He is well-known as the best guitar player at the surrounding villages and also has a nick name, 'Dandy Charlie'";
		}else if("200_001_00003" == charID){
			charInfo = "Doremi is an elegant lady who is skilled with her hands and good at almost every things such as cooking, sewing and etc.\n" +
				"She looks coy at first sight but she is a great friend who plays a flute beautifully with a pure and warm heart.";
		}else if("200_001_00004" == charID){
			charInfo = "Ringring, living in Aria village, is a cute and lovely duck who plays a violin with a calm personality.\n" +
				"She was completely absorbed in playing music together after coming to Supia village with Sebastian.";
		}else if("200_001_00005" == charID){
			charInfo = "Sebastian, well-known as a dandy in Aria village, is a trumpet player with attractive sleepy eyes.\n" +
				"He is a flog with cute big eyes and enjoys playing with friends of Supia village.";
		}else if("200_001_00006" == charID){
			charInfo = "Beautiful Lucy is a young lady who makes hearts of all sorts of men flutter because she isthe best diva in Supia village. She has a warm heart and is taking care of younger brothers and sisters very well.";
		}else if("200_001_00007" == charID){
			charInfo = "Rusy's old friend, Leo is an official saxophone player of Supia village with a cool personality. " +
				"His friends call him as 'Righteous Leo' because he helps his friends in needs at any times, and anywhere.";
		}else if("200_001_00008" == charID){
			charInfo = "Victor is a reliable panda who has been playing a key role in Supia village band since he started playing"+ 
				"a contrabass after being decoyed by his friend, Realguri. All of his friends follow and trust Victor who has a warm heart.";
		}else if("200_001_00009" == charID){
			charInfo = "Realguri, well-known as the best trouble maker in Supia village, is a folg who sings at the top of his voice sometimes. " +
				"Victor often stops him singing. But all of his friends in Supia village love him.";
		}else if("200_001_00010" == charID){
			charInfo = "Spike is a cool friend who plays a drum gloriously even though he snaps drumsticks frequently by losing control. " +
				"He looks tough but underneath he's such a romantist because he has a secret crush on Lucy. ";
		}else if("not open" == charID){
			charInfo = "??????";
		}
		return charInfo;
	}
	
	/// <summary>
	/// Returns one random line for a key. "common" draws from general gameplay tips and village
	/// remarks, and each of the ten character IDs draws from its own set of ten lines. Every call
	/// is a fresh draw with no memory of earlier picks, so the same line can come up twice in a
	/// row.
	/// </summary>
	public string SetCharMsg(string charID){
		int rand = 0;
		string charMsg = string.Empty;
		if("common" == charID){
			// The integer Random.Range excludes its upper bound, so this yields 2 through 39. Each
			// of those 38 values has a message, so the common branch always returns text; a draw
			// of 13, for example, gives the tip on FEVER judgements.
			rand = UnityEngine.Random.Range(2, 40);
			switch(rand){
			case 1:
				break;
			case 2: //guidline
				charMsg = "In the left menu, there are\ndecoration tools for a practice room.";
				break;
			case 3:
				charMsg = "In the left menu, there are\ndecoration tools for a concert hall.";
				break;
			case 4:
				charMsg = "Choosing friends in a practice room,\nyou can listen to funny conversation of them.";
				break;
			case 5:
				charMsg = "If you achieve a character,\nyou can meet a new song.";
				break;
			case 6:
				charMsg = "You can move to more difficult levels\naccording to your complete.";
				break;
			case 7:
				charMsg = "You can get a new character\naccording to character complete.";
				break;
			// Cases 8 and 13 to 21, plus 38 and 39, cover FEVER tips. TutorialData holds similar
			// FEVER captions as separate literals, so editing one set leaves the other unchanged.
			case 8: //fever guidline
				charMsg = "The more you use FEVER repeatedly,\nthe more higher points you can get.";
				break;
			case 9:
				charMsg = "You can move to more difficult levels of\nplaying according to the performance complete.";
				break;
			case 10:
				charMsg = "There are three levels of difficulty\nin playing- Easy, Normal and Hard.";
				break;
			case 11:
				charMsg = "The more you play, the more\nnew practice rooms you can get.";
				break;
			case 12:
				charMsg = "The more you play, the more\nnew concert halls you can get.";
				break;
			case 13:
				charMsg = "When there is FEVER, only Perfect\nand Miss are existed.";
				break;
			case 14:
				charMsg = "If you want to get higher score,\nyou should use FEVER effectively.";
				break;
			case 15:
				charMsg = "If you want to get a higher rank,\nstack FEVER and don't let it be stopped.";
				break;
			case 16:
				charMsg = "You can stack as many FEVER as\nthe number of characters that you play.";
				break;
			case 17:
				charMsg = "In the option menu, you can see\nTutorial again whenever you want to.";
				break;
			case 18:
				charMsg = "In the option menu, you can\ncontrol the NOTE speed.";
				break;
			case 19:
				charMsg = "Go up the complete of the current difficulty of\nthe music, you get to the next level of difficulty.";
				break;
			case 20:
				charMsg = "FEVER is full of character is\na special effect shows up around it.";
				break;
			case 21:
				charMsg = "FEVER time is if you not missed\nand all Perfect judgement.";
				break;
			case 22:
				// From here to case 35, the lines are remarks about the characters and villages
				// rather than gameplay tips.
				charMsg = "Sebastian and Ringring\nare friends.";
				break;
			case 23:
				charMsg = "Victor has many worries\nbecause Realguri is a slyboots.";
				break;
			case 24:
				charMsg = "The sound of drum that Spike plays\nis fantastic. Come quickly and see Spike.";
				break;
			case 25:
				charMsg = "Leo is good at playing a saxophone,\nlet’s play together with him.";
				break;
			case 26:
				charMsg = "Realguri likes to make a joke.";
				break;
			case 27:
				charMsg = "Supia is a quiet village\nin a forest.";
				break;
			case 28:
				charMsg = "Aria village is next to\nSupia village with a lake.";
				break;
			case 29:
				charMsg = "Coco is a mascot of Supia village.";
				break;
			case 30:
				charMsg = "The sound of flute that Doremi plays\nis beautiful. Let's play together with her.";
				break;
			case 31:
				charMsg = "Lucy is the best diva. If you once\nlisten to her voice, you will love it.";
				break;
			case 32:
				charMsg = "Charlie is a guitarist\nwho knows romance in Supia village.";
				break;
			case 33:
				charMsg = "Spike is very strong but doesn't exercise\nhis power mindlessly. He use it to help his friends.";
				break;
			case 34:
				charMsg = "Victor has a multi-faceted talent\nwho can do anything.";
				break;
			case 35:
				charMsg = "If you see Realguri,\nplease let Victor know.";
				break;
			case 36:
				charMsg = "What are you thinking about?";
				break;
			case 37:
				charMsg = "The complete of the character go up,\nand come out a new character.";
				break;
			case 38:
				charMsg = "If you use a continuous stacking the FEVER\ncan be a more high scores.";
				break;
			case 39:
				charMsg = "If you touch the FEVER full character,\nand in to the Fever time.";
				break;
			}
		}else if("200_001_00001" == charID){ //coco dialog
			// Range(1, 11) yields 1 to 10, which matches the ten cases, so a known character ID
			// always gets a line. Every character branch below uses the same bounds.
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "It's always a big fun\nto play a piano~♪";
				break;
			case 2:
				charMsg = "Let's say to Chalie\nto play together~!";
				break;
			case 3:
				charMsg = "I'm very happy because\nthe weather is beautiful. Mew~♪";
				break;
			case 4:
				charMsg = "Let's say to Lucy\nto go out together~♪";
				break;
			case 5:
				charMsg = "What kind of place\nis Aria village? ";
				break;
			case 6:
				charMsg = "I'm very happy to\nhang out with friends~";
				break;
			case 7:
				charMsg = "Shall I say to my friends to explore\nthe Supia forest together? ";
				break;
			case 8:
				charMsg = "The sound of piano\nmakes me dance. Mew~";
				break;
			case 9:
				charMsg = "Don't you think this clothes with\na piano print is so pretty? ";
				break;
			case 10:
				charMsg = "Let's ask to Doremi to make\na hat with a piano pattern~";
				break;
			}
		}else if("200_001_00002" == charID){ //charlie dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "I'm the best guitar player\nin Supia village! Bowwow!";
				break;
			case 2:
				charMsg = "Let's say to Coco\nto play together~!";
				break;
			case 3:
				charMsg = "Leaves wet with dews\nare full of life~♪";
				break;
			case 4:
				charMsg = "What is Ringring doing now?";
				break;
			case 5:
				charMsg = "I want to play music together\nwith friends of Aria village~";
				break;
			case 6:
				charMsg = "What do you think\nromance is? Bowwow?";
				break;
			case 7:
				charMsg = "When I read poetry,\nI'm happy the most.";
				break;
			case 8:
				charMsg = "I think Sebastian is\na man of style too.";
				break;
			case 9:
				charMsg = "Which nice clothes\nshall I wear today? Bowwow?";
				break;
			case 10:
				charMsg = "Suspenders are always right.\nThey are so cool! ";
				break;
			}
		}else if("200_001_00003" == charID){ //doremi dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "What kinds of clothes\nshall I make today?";
				break;
			case 2:
				charMsg = "I’ll have a practice on a flute\nin the practice room!";
				break;
			case 3:
				charMsg = "When delicious foods are\nshared, it tastes better~♪";
				break;
			case 4:
				charMsg = "What do you think about this ribbon\nthat I made? It's so pretty, isn't it? ";
				break;
			case 5:
				charMsg = "I like the sweet sound\nflowing from a flute~♪";
				break;
			case 6:
				charMsg = "The beautiful performance\nmakes me happy~";
				break;
			case 7:
				charMsg = "Coco will visit me soon.\nWhat shall I treat her?";
				break;
			case 8:
				charMsg = "I want to grow together\nwith Ringring~";
				break;
			case 9:
				charMsg = "Considering things is\na good habit.";
				break;
			case 10:
				charMsg = "The happniess isn't in the distance.\nDon't forget it!";
				break;
			}
		}else if("200_001_00004" == charID){ //ringring dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Sopia village is calm\nand I like it~ Ring~♪";
				break;
			case 2:
				charMsg = "The violin is my best friend.";
				break;
			case 3:
				charMsg = "Where was Sebastian off to? ";
				break;
			case 4:
				charMsg = "Let's say to Lucy\nto go out together~♪";
				break;
			case 5:
				charMsg = "The melody flowing from\na violin makes me calm.";
				break;
			case 6:
				charMsg = "Doremi gave the ribbon\nto me as a gift.";
				break;
			case 7:
				charMsg = "I want to become better\nfriends with Doremi. Can I? ";
				break;
			case 8:
				charMsg = "What kinds of gifts\nshall I give to Doremi?";
				break;
			case 9:
				charMsg = "I want to show Aria villiage\nto friends from Supia village.";
				break;
			case 10:
				charMsg = "The lake in Aria village\nis so nice! Ring~♪";
				break;
			}
		}else if("200_001_00005" == charID){ //sebastian dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "My fedora completed my fashion!\nWhat do you think about my hat?";
				break;
			case 2:
				charMsg = "Playing a trumper\nisn't for everyone~";
				break;
			case 3:
				charMsg = "What should I do with friends of\nSupia villige for fun~♪";
				break;
			case 4:
				charMsg = "The clothes that Doremi\nmade are the best!";
				break;
			case 5:
				charMsg = "The best dandy boy in town\nis me! Sebastian~!";
				break;
			case 6:
				charMsg = "I think Charlie is the best dandy\nin Supia village.";
				break;
			case 7:
				charMsg = "I like a blue color the best! ";
				break;
			case 8:
				charMsg = "I think there are many dandies\nin Supia village too.";
				break;
			case 9:
				charMsg = "Leo's jacket of leather\nlooks so cool too!";
				break;
			case 10:
				charMsg = "It's a good thing that Ringring\nis getting on with friends from Supia.";
				break;
			}
		}else if("200_001_00006" == charID){ //lucy dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Some said someone likes me.\nDo you think it's true?";
				break;
			case 2:
				charMsg = "I'm very happy\nthat you like my song~♪";
				break;
			case 3:
				charMsg = "I'll go out with Coco,\nRingring and Doremi~♪";
				break;
			case 4:
				charMsg = "I think songs have\na healing power.";
				break;
			case 5:
				charMsg = "Spike gave me\na bouquet. I'm glad~♪";
				break;
			case 6:
				charMsg = "Do you think Spike\nreally likes me? ";
				break;
			case 7:
				charMsg = "Coco is a very cute\nyounger sister.";
				break;
			case 8:
				charMsg = "Leo is an old friend of mine and I feel like\nhe is one of my family members!";
				break;
			case 9:
				charMsg = "Only good and nice friends\nlive in this village~";
				break;
			case 10:
				charMsg = "I'm happy the most\nwhen I'm singing.";
				break;
			}
		}else if("200_001_00007" == charID){ //leo dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Friends and a loyalty are same!\nReal friendship has to have a loyalty!";
				break;
			case 2:
				charMsg = "A tough guy should know\nhow to play a saxophone!";
				break;
			case 3:
				charMsg = "Whenever you face a hard work,\nentrust it to me!";
				break;
			case 4:
				charMsg = "The sound of saxophone\nis like crowing of lion!";
				break;
			case 5:
				charMsg = "Lucy is an old friend of mine and\nI feel like she is one of my family members!";
				break;
			case 6:
				charMsg = "Spike is such a great friend!";
				break;
			case 7:
				charMsg = "We have to apply force\nto help others!";
				break;
			case 8:
				charMsg = "The jacket of leather\nsymbolizes me!";
				break;
			case 9:
				charMsg = "Sebastian seems to like\na jacket of leather too!";
				break;
			case 10:
				charMsg = "It's bad to take friends lightly!";
				break;
			}
		}else if("200_001_00008" == charID){ //victor dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Have you ever seen Realguri?";
				break;
			case 2:
				charMsg = "I love the heavy sound\nof a contrabass~♪";
				break;
			case 3:
				charMsg = "Please let me know\nif you see the troublemaker, Realguri~!";
				break;
			case 4:
				charMsg = "I'm very happy\nto play together~♪";
				break;
			case 5:
				charMsg = "I think friends\nshould help each other~";
				break;
			case 6:
				charMsg = "Realguri is a troublemaker\nbut he is not a bad friend~";
				break;
			case 7:
				charMsg = "Feel free to ask me a help\nif there are anything I can do~";
				break;
			case 8:
				charMsg = "We should live together~";
				break;
			case 9:
				charMsg = "I think the greedy makes people\nbecome estranged from their friends~";
				break;
			case 10:
				charMsg = "I feel confortable\nwhat I play music~";
				break;
			}
		}else if("200_001_00009" == charID){ //realguri dialog
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Tralala~♪ I love to sing~ Guri";
				break;
			case 2:
				charMsg = "Reggae has a spirit~♪ Guri";
				break;
			case 3:
				charMsg = "if Victor ask you where I am,\nplease pretend not to know anything~Got it? Guri";
				break;
			case 4:
				charMsg = "What's in store today for me? Guri";
				break;
			case 5:
				charMsg = "What kinds of joke will make\neveryone happy today? Guri";
				break;
			case 6:
				charMsg = "The musical performance\nshould have a spirit. Guri";
				break;
			case 7:
				charMsg = "Making jokes is same as\nplaying games to me. Guri";
				break;
			case 8:
				charMsg = "I'm happy because I have friends\nwho can make a joke together. Guri";
				break;
			case 9:
				charMsg = "In fact, I'm a favorite\nof Victor. Guri";
				break;
			case 10:
				charMsg = "Let's play together! Guri";
				break;
			}
		}else if("200_001_00010" == charID){ //spike dialog
			// This is the last branch. An ID other than "common" and the ten character IDs skips
			// every branch and returns empty. That includes "not open", which the name, instrument
			// and profile lookups accept but this method does not.
			rand = UnityEngine.Random.Range(1, 11);
			switch(rand){
			case 1:
				charMsg = "Lucy is so beautiful!";
				break;
			case 2:
				charMsg = "Play a drum as best as you can!";
				break;
			case 3:
				charMsg = "Drumsticks are snapped\nagain!";
				break;
			case 4:
				charMsg = "I'll give a gift to Lucy.";
				break;
			case 5:
				charMsg = "Does Lusy like this\nflower that I grew?";
				break;
			case 6:
				charMsg = "Do you want to see flowers?";
				break;
			case 7:
				charMsg = "No mather what I look like to you,\nI'm a delicate gorilla.";
				break;
			case 8:
				charMsg = "A drum is my spirit!";
				break;
			case 9:
				charMsg = "Leo is a really good friend of mine!";
				break;
			case 10:
				charMsg = "I want to be a supportive friend.";
				break;
			}
		}
		// Every branch ends here. A key that matched no branch leaves the empty initial value.
		return charMsg;
	}
	/*----------------------Get Common Data----------------------*/
}
