/*
 * Manages the NGUI chat layer: the chat window and input, the open button, a short-lived preview
 * of incoming messages, and the guild chat labels. Other code reaches it through the static
 * m_instance and feeds lines in via AddMessageToChatWnd. Each frame, Update runs the preview timer
 * and keeps placeholder and title texts in step with localization and the current chat room.
 * Button clicks arrive at OnClickBtn, which dispatches on the sender's object name.
 */
using UnityEngine;
using static ConstEHeader;

public class GS_NGUIMgr : MonoBehaviour
{
	static float PREVIEW_OPEN_TIME = 3f;
	static string CHATWND_OPEN_BTN = "ChatOpenBtn";
	static string CHATWND_CLOSE_BTN = "ChatCloseBtn";
	static string CHATWND_BANNER_BTN = "ChatBannerBtn";
	static string CHATWND_ROOM_BTN = "ChatRoomBtn";

	static string LOCALIZE_BANNER_URL = "Chat_Banner_URL";
	static string LOCALIZE_CHATINPUT_DEFAULT = "Chat_Text_Defalut";
	static string LOCALIZE_LOBBY_SELECT_DEFAULT = "Chat_Lobby_Select";

	static string LOCALIZE_CHATROOM_DEFAULT = "Chat_Lobby_Select";
	static string LOCALIZE_CHATROOM_TITLE = "Chat_Lobby_Title";

	public Camera NGUICamera;

	public GS_ChatWindow ChatWindow;
	public GS_ChatInput ChatInput;

	// 채팅 오픈
	public GameObject ChatOpenBtn;
	public GameObject ChatPreview;

	public UILabel ChatTitle;
	public UILabel RoomInputBtn;

	public GameObject GuildChat;

	float fPreview = 0f;

	bool bShowChatWnd = false;

	bool bLoadedText = false;


	int m_nChanIdx = 0;

	#region MonoBehaviour !!

	/// <summary>
	/// Assigned in Awake before the object deactivates itself, so callers can reach the manager
	/// even before Start has run.
	/// </summary>
	public static GS_NGUIMgr m_instance;

	void Awake()
	{
		m_instance = this;
		// Start and Update run only after other code activates this object.
		gameObject.SetActive(false);
	}

	void Start ()
	{
		DontDestroyOnLoad( this );

		if ( NGUICamera != null )
			NGUICamera.depth = CEngine.GS_NGUICAMERA_DEPTH;

		// The button is activated first because GetComponentInChildren skips inactive objects by
		// default. It is hidden again once it has been positioned.
		if ( ChatOpenBtn != null )
			ChatOpenBtn.SetActive(true);

		if ( ChatPreview != null )
			ChatPreview.SetActive(false);

		if ( ChatOpenBtn != null )
		{
			UISprite _openSprite = ChatOpenBtn.GetComponentInChildren<UISprite>();

			float _sizeX = 0f;
			float _sizeY = 0f;

			if ( _openSprite != null )
			{
				_sizeX = _openSprite.localSize.x;
				_sizeY = _openSprite.localSize.y;
			}

			ChatOpenBtn.transform.localPosition = GUIToNGUIPosition(0f, 0f, _sizeX, _sizeY);

			// 기본은 숨김
			ChatOpenBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Converts a margin from the bottom-left screen corner, scaled by TextureMgr.SCALE, into
	/// NGUI's center-origin coordinates for an element of the given size. For example, zero margin,
	/// a 100x50 sprite and a 1280x720 screen give (-590, -335, 0).
	/// </summary>
	Vector3 GUIToNGUIPosition( float marginx, float marginy, float sizex, float sizey )
	{
		marginx = marginx * TextureMgr.Instance.SCALE;
		marginy = marginy * TextureMgr.Instance.SCALE;

		return new Vector3(marginx - NGUITools.screenSize.x * 0.5f + (sizex * 0.5f), marginy - NGUITools.screenSize.y * 0.5f + (sizey * 0.5f), 0f);
	}

	void Update ()
	{
		// Preview Chat
		if ( fPreview > 0f )
		{
			// The preview hides once the remaining time reaches zero. PreviewChat resets it to
			// three seconds on each message.
			fPreview -= Time.smoothDeltaTime;
			if ( fPreview <= 0f )
			{
				ChatPreview.SetActive(false);
				fPreview = 0f;
			}
		}

		// This runs every frame, so a cleared field shows the localized default text again.
		if ( ChatInput != null && string.IsNullOrEmpty(ChatInput.GetInputText()) )
			ChatInput.SetInputText(Singleton<LocalizedMgr>.Instance.GetLocalText(LOCALIZE_CHATINPUT_DEFAULT, false));

		// Localized text may not be ready yet, so the room button label is retried each frame
		// until a non-empty string comes back.
		if ( !bLoadedText )
		{
			string text = Singleton<LocalizedMgr>.Instance.GetLocalText(LOCALIZE_CHATROOM_DEFAULT, false);

			if ( !string.IsNullOrEmpty(text) )
			{
				if ( RoomInputBtn != null )
					RoomInputBtn.text = text;

				bLoadedText = true;
			}

		}

		// Chat-Title
		if ( ChatTitle != null && m_nChanIdx != Singleton<LoginData>.Instance.chatRoomIndex )
		{
			m_nChanIdx = Singleton<LoginData>.Instance.chatRoomIndex;

			ChatTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(LOCALIZE_CHATROOM_TITLE, false), m_nChanIdx);
		}
	}

	#endregion

	/// <summary>
	/// Fixes UIRoot to the given manual width and height, and sets the minimum and maximum height
	/// to the same value.
	/// </summary>
	public void Init( int width, int height )
	{
		UIRoot root = GetComponent<UIRoot>();
		if ( root != null )
		{
			root.fitWidth = false;
			root.fitHeight = false;

			root.manualWidth = width;
			root.manualHeight = height;

			root.maximumHeight = height;
			root.minimumHeight = height;
		}
	}

	public void PreviewChat( string msg )
	{
		// Only Lobby !!!
		// Check BannerObj !!!
		if ( ChatPreview != null )
		{
			// In the MainMenu scene the preview always shows. In other scenes it shows only while
			// the game state is GAMESTATE_NONE.
			if ( "MainMenu" == CSceneMgr.Instance.CurrentScene.SceneResourceName)
			{

			}
			else
			{
				if ( CEngine.Instance.GAMESTATE != eGAMESTATE.GAMESTATE_NONE ) return;
			}
		}

		fPreview = PREVIEW_OPEN_TIME;

		ChatPreview.SetActive(true);

		// Only the first child that carries a UILabel receives the message.
		int childCnt = ChatPreview.transform.childCount;
		for ( int i = 0; i < childCnt; ++i )
		{
			Transform childTrans = ChatPreview.transform.GetChild(i);
			UILabel l = childTrans.GetComponent<UILabel>();
			if ( l != null )
			{
				// Set Msg !!
				l.text = msg;
				break;
			}
		}
	}

	// Add Message ToChatWhd
	public void AddMessageToChatWnd( ChatManager.ChatInfo info )
	{
		// Each message is appended to the window, colored by its type, and also flashed in the
		// preview.
		ChatInput.AddMessage(info.title, info.msg, ColorToHexColor(info.type));
		PreviewChat(info.msg);
	}

	public bool IsOpenNGUIWnd()
	{
		if ( ChatWindow.IsShow() ) return true;

		return false;
	}

	public void ResetGuildChatLabel()
	{
		if ( GuildChat == null ) return;

		UILabel[] labels = GuildChat.GetComponentsInChildren<UILabel>();
		foreach ( UILabel l in labels )
			l.text = string.Empty;
	}

	public UILabel GetGuildChatLabel(int idx)
	{
		if ( GuildChat == null ) return null;

		// Matching is by substring and the first hit wins, so idx 1 can also match a label named
		// GuildChat_10 if that label comes first.
		UILabel[] labels = GuildChat.GetComponentsInChildren<UILabel>();
		foreach ( UILabel l in labels )
		{
			if ( l.name.Contains(string.Format("GuildChat_{0}", idx)) )
				return l;
		}

		return null;
	}


	public UILabel GetGuildChatLabel(string name)
	{
		if ( GuildChat == null ) return null;

		UILabel[] labels = GuildChat.GetComponentsInChildren<UILabel>();
		foreach ( UILabel l in labels )
		{
			if ( l.name.Contains(name) )
				return l;
		}

		return null;
	}

	/// <summary>
	/// Returns an NGUI color tag in RRGGBBAA form. Other users and unknown types both get white.
	/// </summary>
	string ColorToHexColor( ChatManager.eCHAT_MSG_TYPE msgType )
	{
		switch ( msgType )
		{
			// 공지
			case ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE :
				return "[FFB200FF]";

			// 유저
			case ChatManager.eCHAT_MSG_TYPE.MSG_USER :
				return "[7ADEFFFF]";

			// 다른유저
			case ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER :
				return "[FFFFFFFF]";

			default :
				return "[FFFFFFFF]";
		}
	}

	#region UI Callback !! -> GUI NGUI_CALLBACK !!
	public void OnClickBtn( GameObject sender )
	{
		if ( ChatWindow == null || sender == null ) return;

		string btnName = sender.name;

		// Open Chat Window - Open Btn !!
		if ( btnName.CompareTo(CHATWND_OPEN_BTN) == 0 )
		{
			// The open button toggles the window, and it sends the open UI event only when the
			// window becomes visible.
			bShowChatWnd = !bShowChatWnd;
			ChatWindow.ChildrenActive(bShowChatWnd);

			// [GUI_NGUI_CHATWINDOW]
			if ( bShowChatWnd )
			{
				Singleton<LogManager>.Instance.LogUnity("NGUI Chat Window: Open!");
				CSceneMgr.Instance.UIEvent(EHTYPE.EHT_UI_NGUI_CHATWINDOW_OPEN, string.Empty);
			}
		}
		// Close Chat Window - Close Btn !!
		else if ( btnName.CompareTo(CHATWND_CLOSE_BTN) == 0 )
		{
			bShowChatWnd = false;
			ChatWindow.ChildrenActive(false);
		}
		// Banner Open 
		else if ( btnName.CompareTo(CHATWND_BANNER_BTN) == 0 )
		{
			Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText(LOCALIZE_BANNER_URL, false));
		}
		// Select Channel !!
		else if ( btnName.CompareTo(CHATWND_ROOM_BTN) == 0 )
		{
			
		}
		else
		{
			Debug.Log(sender.name);
		}
	}

	#endregion
}
