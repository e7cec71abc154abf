/*
 * Sets up a falling note when the game starts it and reacts to NGUI tween callbacks and calls from
 * NodeController. nodeStart must run after setNodeInfo, because every lane lookup, tween setting
 * and the sound name read m_nodeInfo. It caches the screen scale, finds the shared NodeController,
 * turns the note's lane number (pos_no) into an end point, rotation and tween settings, and loads
 * the touch sound. Pausing, collider toggling, effect spawning and judge text all act on the
 * tweens and controller cached there. On destroy, the note clears its slot in the controller's
 * m_isNodePlaying array.
 */
using UnityEngine;

public class NodeBase : MonoBehaviour
{
		public GameObject m_effectPrefab;
		public GameObject m_effectFeverPrefab;
		public GameObject m_effectPrefab_New;
		public GameObject m_effectFeverPrefab_New;
	
		protected GameObject m_effectObj;
		protected GameObject m_effectObj_New;
		protected AudioClip m_nodeTouchSound;
	
		protected s_nodeInfo m_nodeInfo;
		protected TweenPosition m_twPos;
		protected TweenAlpha m_twAlp;
		protected BoxCollider m_boxCollider;
		
		protected tk2dSpriteAnimator m_tk2dAnim;
		
		protected float m_spriteWidth;
		protected float m_spriteHeight;
		protected float m_boxColWidth;
		protected float m_boxColHeight;
	
		protected bool m_isTwPosFinish;
		protected bool m_isTwAlpFinish;
		protected bool m_isNodeStop;
		
		protected GameObject m_nodeControllerObj;
		protected NodeController m_nodeControllerScript;
	
		protected float m_nowScreenSizeX;
		protected float m_nowScreenSizeY;
		protected float m_baseAndNowScreenRatioX;
		protected float m_baseAndNowScreenRatioY;
		protected float m_nodeDownScreenPosY;
	
		protected bool m_isButtonPress;
	
		protected void nodeStart(int nodeType = 0)
		{
			// 画面サイズ取得
			m_nowScreenSizeX = Screen.width;
			m_nowScreenSizeY = Screen.height;
			// Ratios from the actual screen to a 1920x1080 base, e.g. 0.667 on a 2880-wide screen.
			m_baseAndNowScreenRatioX = ViewController.m_baseScreenSizeX / m_nowScreenSizeX;
			m_baseAndNowScreenRatioY = ViewController.m_baseScreenSizeY / m_nowScreenSizeY;				
			// The drop target uses the X ratio for both axes, so it scales with width. For
			// example, 1280x720 gives ratio 1.5 and a target of -(720*1.5) = -1080, and 2048x1536
			// gives 0.9375 and -1440.
			m_nodeDownScreenPosY = -(m_nowScreenSizeY * m_baseAndNowScreenRatioX);
			
			m_nodeControllerObj = GameObject.FindWithTag("NodeController");
			m_nodeControllerScript = m_nodeControllerObj.GetComponent("NodeController") as NodeController;
			
			UISprite nodeSprite = (UISprite)GetComponent("UISprite");
			// 描画サイズを覚えておく
			m_spriteWidth = nodeSprite.width;
			m_spriteHeight = nodeSprite.height;
			nodeSprite.depth = 3;
			
			// 出現位置設定
			Vector3 endPos = new Vector3();
			// Every lane gets the same end point. Only the rotation differs: lanes 2, 3 and 5 turn
			// half round about y, and lane 4 does not. A pos_no outside 0 to 5 keeps
			// endPos at zero.
			switch(m_nodeInfo.pos_no)
			{
				// 左上
				case 0:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					break;
				// 左下
				case 1:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					break;
				// 右上
				case 2:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					transform.localRotation = Quaternion.Euler(0.0f , 180.0f , 0.0f);
					break;
				// 右下
				case 3:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					transform.localRotation = Quaternion.Euler(0.0f , 180.0f , 0.0f);
					break;
				// 中央上
				case 4:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					break;
				// 中央下
				case 5:
					endPos = new Vector3(0 , m_nodeDownScreenPosY , 0);
					transform.localRotation = Quaternion.Euler(0.0f , 180.0f , 0.0f);
					break;
					
			}
			
			
			
			m_twPos = GetComponent<TweenPosition>();
			m_twAlp = GetComponent<TweenAlpha>();
			
			// nodeAlpha 0 leaves the alpha tween as the prefab set it. 1 enables it with the
			// prefab's from and to values, and 2 enables it as a fade from 1 to 0.
			if(m_nodeInfo.nodeAlpha == 1)
			{
				m_twAlp.enabled = true;
			}else if(m_nodeInfo.nodeAlpha == 2)
			{
				m_twAlp.enabled = true;
				m_twAlp.from = 1;
				m_twAlp.to = 0;	
			}
			
			m_twPos.eventReceiver = gameObject;
			m_twAlp.eventReceiver = gameObject;
			
			m_twPos.to = endPos;
			m_twPos.method = getNodeMovingMethod();
			// speed is the travel time in seconds, so 2.0 means the note reaches endPos in two
			// seconds. The fade runs for the same length, starting 0.1 s later.
			m_twPos.duration = m_nodeInfo.speed;
			m_twAlp.duration = m_nodeInfo.speed;
			m_twAlp.delay = 0.1f;
			
			m_boxCollider = gameObject.GetComponent<BoxCollider>();
			if(m_boxCollider != null)
			{
				// The collider starts off, so the note cannot be touched until boxColliderOnOff or
				// stopNode(false) enables it. Its size is cached before that for the judge text.
				m_boxCollider.enabled = false;
				m_boxColWidth = m_boxCollider.size.x;
				m_boxColHeight = m_boxCollider.size.y; 
			}
			
			// SEの取得
			string seFileName = "102" + m_nodeControllerScript.GetNowPlayMusicID().Substring(3);
			m_nodeTouchSound = Resources.Load("Sound/" + seFileName)as AudioClip;
			
 
			// 設定されていない場合には 102_001_00001 を流す
			if(m_nodeTouchSound == null)
			{
				m_nodeTouchSound = Resources.Load("Sound/102_001_00001")as AudioClip;		
			} 
		}
		
		/// <summary>
		/// Does nothing when the note has no BoxCollider.
		/// </summary>
		public void boxColliderOnOff(bool isOn)
		{
			if(m_boxCollider != null)
			{
				m_boxCollider.enabled = isOn;
			}
		}
		
		/// <summary>
		/// Requires nodeStart to have run, because the tweens are used without a null check.
		/// </summary>
		public void stopNode(bool isStop)
		{
			m_isNodeStop = isStop;
			
			if(isStop == true)
			{
				if(m_boxCollider != null)
				{
					m_boxCollider.enabled = false;
				}
				
				m_twPos.enabled = false;
				m_twAlp.enabled = false;
			}else if(isStop == false)
			{
				// Resuming always enables the collider, whatever its state before the pause.
				if(m_boxCollider != null)
				{
					m_boxCollider.enabled = true;
				}
				
				m_twPos.enabled = true;
				// The alpha tween is resumed only while the note is below full opacity.
				if(m_twAlp.value < 1.0f)
				{
					m_twAlp.enabled = true;
				}
			}
		}
		
		// NodeControllerから呼び出して m_nodeInfo に値をセットする
		public void setNodeInfo(s_nodeInfo info)
		{
			m_nodeInfo = info;
		}
		
	    /// <summary>
	    /// TweenAlpha.Begin returns a new 1-second fade to 0 and replaces the cached m_twAlp. Later
	    /// pause, resume and TwAlpFinish therefore act on this fade instead of the start-up tween.
	    /// </summary>
	    protected virtual void TwPosFinish()
	    {
	    	m_twAlp = TweenAlpha.Begin(gameObject , 1.0f , 0);
	        m_twAlp.eventReceiver = gameObject;
	        m_twAlp.callWhenFinished = "TwAlpFinish";
	      	m_isTwPosFinish = true;
	    }
		
	    protected virtual void TwAlpFinish()
	    {
	    	// A fade that finishes at any alpha above 0, such as a fade-in ending at 1, leaves the
	    	// flag false.
	    	if(m_twAlp.value <= 0f)
	    	{
	    		m_isTwAlpFinish = true;
	    	}
	    }
	
		/// <summary>
		/// Sends judge text to the controller by alpha value, with the position flag off and zero
		/// sizes.
		/// </summary>
		protected virtual void gudgeNodeRenderTextAlp(float val)
		{
			m_nodeControllerScript.gudgeNodeRenderTextBase(val , false , 0 , 0);
		}

		/// <summary>
		/// Sends judge text to the controller by vertical position, with the sprite and collider
		/// heights for placing it.
		/// </summary>
		protected virtual void gudgeNodeRenderTextPos(float posY , float spriteHeight , float colHeight)
		{
			m_nodeControllerScript.gudgeNodeRenderTextBase(posY , true , spriteHeight , colHeight);
		}

		protected virtual void missNodeRenderText()
		{
			m_nodeControllerScript.missNodeRenderTextBase();	
		}
	
		protected virtual GameObject AddChildeffectPrefab()
		{
			GameObject returnobj;
		
			// The fever flag is read when the effect is spawned, so a note spawned before fever
			// starts still gets the fever effect if it is hit during fever. The effect is parented
			// under the lane's button object.
			if(m_nodeControllerScript.m_isFeverMode == false)
			{
				returnobj = NGUITools.AddChild(getNodeSpeakerParentObject() , m_effectPrefab);
			}else{
				returnobj = NGUITools.AddChild(getNodeSpeakerParentObject() , m_effectFeverPrefab);
			}
			
			return returnobj;
		}
	
		protected virtual GameObject AddChildeffectPrefab_New()
		{
			GameObject returnobj;
		
			if(m_nodeControllerScript.m_isFeverMode == false)
			{
				returnobj = NGUITools.AddChild(getNodeSpeakerParentObject() , m_effectPrefab_New);
			}else{
				returnobj = NGUITools.AddChild(getNodeSpeakerParentObject() , m_effectFeverPrefab_New);
			}
			
			return returnobj;
		}

		public GameObject getNodeStartParentObject()
		{
			GameObject returnobj = null;
			
			// Lanes 4 and 5 use the left and right anchors, like the side lanes. Any other pos_no,
			// or a path missing from the scene, returns null.
			switch(m_nodeInfo.pos_no)
			{
				// 左上
				case 0:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosLeft/Offset/Left1");
					break;
				// 左下	
				case 1:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosLeft/Offset/Left2");
					break;
				// 右上
				case 2:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosRight/Offset/Right3");
					break;
				// 右下
				case 3:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosRight/Offset/Right4");
					break;
				// 中央上
				case 4:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosLeft/Offset/Left5");
					break;
				// 中央下
				case 5:
					returnobj = GameObject.Find("UI Root (2D)/Panel/Anchor_NodeStartPosRight/Offset/Right6");
					break;
			}
			
			return returnobj;
		}
	
		public GameObject getNodeSpeakerParentObject()
		{
			GameObject returnobj = null;
			
			// Lanes 4 and 5 return the anchor's Offset object itself, not a button under it.
			switch(m_nodeInfo.pos_no)
			{
				// 左上
				case 0:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonLeft1");
					break;
				// 左下	
				case 1:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset/ButtonRight1");
					break;
				// 右上
				case 2:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseRight/Offset/ButtonLeft2");
					break;
				// 右下
				case 3:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseRight/Offset/ButtonRight2");
					break;
				// 中央上
				case 4:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseLeft/Offset");
					break;
				// 中央下
				case 5:
					returnobj = GameObject.Find("UI Root (2D)/Panel_Effect/Anchor_NodeBaseRight/Offset");
					break;
			}
			
			return returnobj;
		}
	
		public UITweener.Method getNodeMovingMethod()
		{
			UITweener.Method returnMoving = UITweener.Method.Linear;
			
			// The match is case-sensitive. Any unlisted string, including the default "Linear",
			// gives Linear.
			switch(m_nodeInfo.moving)
			{
				case "EaseIn":
					returnMoving = UITweener.Method.EaseIn;
					break;
				case "EaseOut":
					returnMoving = UITweener.Method.EaseOut;
					break;
				case "EaseInOut":
					returnMoving = UITweener.Method.EaseInOut;
					break;
				case "BounceIn":
					returnMoving = UITweener.Method.BounceIn;
					break;
				case "BounceOut":
					returnMoving = UITweener.Method.BounceOut;
					break;
			}
			
			return returnMoving;
		}
	
	    private void OnDestroy()
	    {
	    	// ノード再生中フラグを落とす
	    	if(m_nodeControllerScript != null)
	    	{
	    		// no indexes the controller's playing-flag array, so it must be within that
	    		// array's bounds.
	    		m_nodeControllerScript.m_isNodePlaying[m_nodeInfo.no] = false;
	    	}
	    }
}

[System.Serializable]
public class s_nodeInfo
{
		[HideInInspector]
		public int no;
		[HideInInspector]
		public long time_num;
		
		public string time = "00:00:00";
		public int node_type = 0;
		public int node_no = 0;
		/// <summary>
		/// Lane index 0 to 5, which selects the end rotation, the start parent and the effect
		/// parent.
		/// </summary>
		public int pos_no = 0;
		/// <summary>
		/// Travel and fade duration in seconds.
		/// </summary>
		public float speed = 2.0f;
		public float pushTime;
		/// <summary>
		/// 0 keeps the prefab's fade, 1 enables the prefab's fade, and 2 fades from opaque to
		/// clear.
		/// </summary>
		public int nodeAlpha = 0;
	
		[HideInInspector]
		public bool isPlay = false;
		[HideInInspector]
		public string moving = "Linear";
}

[System.Serializable]
public class s_musicList
{
		[HideInInspector]
		public int no;
		public string global_id = string.Empty;
		public string music_id = string.Empty;
		public string music_name = string.Empty;
		/// <summary>
		/// The song's notes, one s_nodeInfo each.
		/// </summary>
		public s_nodeInfo[] m_nodeList;
}
