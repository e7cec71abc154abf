/*
 * Base MonoBehaviour that holds build-wide constants and screen-size fields for subclasses, plus
 * empty virtual Start, Update and FixedUpdate to override. Its static helpers save and load files
 * under Application.persistentDataPath. Node data is written to nodeData.dat as a
 * BinaryFormatter-serialized s_musicList array, and reading it back passes every type name through
 * NodeDataBinder.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class ViewController : MonoBehaviour {
	/*==============================
	コスト関係
	==============================*/
	#region CostVariable
	public const float m_baseScreenSizeX = 1920.0f;		//基準スクリーンサイズ
	public const float m_baseScreenSizeY = 1080.0f;
	
	public const int m_countryBuild = 2;
	public const int m_edition = 0;
	public const bool m_debugVer = false;			//デバッグ版にするか否か
	public const bool m_notDead = false;			//死なないモード
	#endregion	
	
	/*==============================
	変数広場
	==============================*/
	#region MemberVariable
	/* 定数変数 */
	public static string m_version = "Version 1.2";
	/* protected変数 */
	protected float m_nowScreenSizeX;				//現在のスクリーンサイズ
	protected float m_nowScreenSizeY;
	protected float m_baseAndNowScreenRatioX;		//基準と現在のスクリーンの比率
	protected float m_baseAndNowScreenRatioY;
	protected float m_nodeDownScreenPosY;
	#endregion
	
	/*==============================
	初期化メソッド
	==============================*/
	#region Initialize
	protected virtual void Start () {
	}
	
	#endregion
	
	/*==============================
	フレーム毎処理
	==============================*/
	#region EveryFrame
	/**
	 * Update内で処理
	 * <p>
	 * 引数：なし
	 * </p>
	 */
	protected virtual void Update () {
		
	}
	
	/**
	 * FixedUpdate内で処理
	 * <p>
	 * 引数：なし
	 * </p>
	 */
	protected virtual void FixedUpdate () {
		
	}
	#endregion
		
	/*==============================
	一般メソッド
	==============================*/
	#region FuncBlock
	/*
	 * セーブ実行
	 */
	public static void SaveData(){
		string fileName = Application.persistentDataPath + "/exploration.archive";		//セーブデータのファイル名
		
		//セーブする
		StreamWriter sw = File.CreateText(fileName);
		// Each call overwrites exploration.archive with this one fixed line, since File.CreateText
		// truncates any existing file.
		sw.WriteLine("text datas");
		sw.Close();
	}
	
	public static IEnumerator LoadData(){
		string fileName = Application.persistentDataPath + "/exploration.archive";		//セーブデータの読み込みファイル名
		Debug.Log(fileName);
		//ロードする
		if (File.Exists(fileName))
		{
			WWW www = new WWW("file://" + fileName);
			// Suspends until the WWW request finishes, so isDone is true by the time the check
			// below runs.
			yield return www;
			Debug.Log("File is");
			
			if (www.isDone)
			{
				Debug.Log(www.text);
			}
		}else{
			Debug.Log("File is not");
			yield return null;
		}
		
	}
	
	public static void SaveNodeData(s_musicList[] musicList){
		
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create replaces any earlier nodeData.dat, so each save holds just the array passed
		// in.
		FileStream file = File.Create(Application.persistentDataPath + "/nodeData.dat");
		
		bf.Serialize(file, musicList);
		file.Close();
	}
	
	public static s_musicList[] LoadNodeData(){
		// Stays null when no save file exists, so callers must handle a null result.
		s_musicList[] musicList = null;
		if(File.Exists(Application.persistentDataPath + "/nodeData.dat")){
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new NodeDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/nodeData.dat" , FileMode.Open);
			
			try{
			// Throws InvalidCastException if the stored root is not an s_musicList array, and
			// SerializationException if the binder rejects a type; finally closes the file either
			// way.
			musicList = (s_musicList[])bf.Deserialize(file);
			}finally{
			file.Close();
			}
		}
		return musicList;
	}
	
	/*
	 * ノードデータの読み込みで許可する型のみを通す
	 */
	private sealed class NodeDataBinder : SerializationBinder {
		/// <summary>
		/// Resolves the named type, strips array ranks (s_musicList[][] checks s_musicList), and
		/// accepts it only if that element type is in s_musicList's assembly or is a primitive, an
		/// enum or string. For example, List&lt;int&gt; is refused because List&lt;int&gt; itself
		/// is none of these. A name that does not resolve gives null and is refused too.
		/// </summary>
		public override System.Type BindToType(string assemblyName, string typeName){
			System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
			System.Type elementType = type;
			while(elementType != null && elementType.IsArray){
				elementType = elementType.GetElementType();
			}
			if(elementType != null && (elementType.Assembly == typeof(s_musicList).Assembly || elementType.IsPrimitive || elementType.IsEnum || elementType == typeof(string))){
				return type;
			}
			throw new SerializationException("Unexpected type in node data: " + typeName);
		}
	}
	
	#endregion
}
