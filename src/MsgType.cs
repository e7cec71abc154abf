public class MsgType {
	/*==============================
	Kinds of speech bubble text
	==============================*/
	#region CostVariable
	public const int CommonTxt = 0;				//a common line (Subtitle.SetCharMsg("common"))
	public const int CharTxt = 1;				//the character's own line
	#endregion
}
