/*
 * Chat popup that, on entry, copies its inspector widgets into static fields, reapplies the
 * remembered font size, loads a locale-specific banner, and fills the scroll view with the room
 * channel's buffered messages. The static ResetChatInfo and ChatMsg depend on Initalize having
 * run. Channel moves and chat lines are sent as CNetwork requests after local checks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using gs;
using NetMessage;

public class UI_Chat_UGUI : UIBase
{
	#region CHAT_SETTING
	public UIText m_ChannelTitle;
	public static UIText ChannelTitle;

	public RawImage m_Banner;

	public SubmitInputField m_ChannelSelectInput;
	private int m_nChanIdx = 0;

	public SubmitInputField m_ChatMsg;
	public static SubmitInputField ChatMsg;

	public ChatScrollView m_ChatScrollView;
	public static ChatScrollView ChatScrollView;

	public Toggle[] m_FontSize = new Toggle[(int)eFontSize.Max];
	public UIText[] m_FontSizeTxt = new UIText[(int)eFontSize.Max];

	/// <summary>
	/// Static, so the chosen size outlives each popup instance and is reapplied by Initalize and
	/// OnReflesh.
	/// </summary>
	public static eFontSize m_CurrentSize = eFontSize.Small;
	public enum eFontSize
	{
		Big,
		Middle,
		Small,
		Max,
		Large = Big,
	}
	#endregion

	#region Override Func
	public override bool IsPopup
	{
		get	
		{ 
			return true;
		}
	}

	public override void OnEnter()
	{
		base.OnEnter();
		Initalize();
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
	}

	public override void OnExit()
	{
		base.OnExit();
	}
	#endregion

	#region UI Func

	protected void Initalize()
	{
		// The statics must be set first because SetFontSize and ResetChatInfo read the static
		// ChatScrollView and ChannelTitle, not the instance fields.
		ChannelTitle = m_ChannelTitle;
		ChatScrollView = m_ChatScrollView;
		ChatMsg = m_ChatMsg;

		SetFontSize(m_CurrentSize);

		string url = ChatManager.Instance.GetBannerLink(GetBannerImgName());
		StartCoroutine( LoadWWWImg(url) );

		// GetPrintLine gives the count, and the manager's first/next cursor walks the room
		// messages, so exactly that many are added in order.
		int nMessages = ChatManager.Instance.GetPrintLine(eCHAT_TYPE.CHAT_TYPE_ROOM);
		ChatManager.ChatInfo info = ChatManager.Instance.GetFirstMsg(eCHAT_TYPE.CHAT_TYPE_ROOM);

		for ( int i = 0; i < nMessages; ++i )
		{
			ChatScrollView.AddMessage(info);
			info = ChatManager.Instance.GetNextMsg(eCHAT_TYPE.CHAT_TYPE_ROOM);
		}

		ResetChatInfo();

		ChatMsg.text = string.Empty;
	}

	public static void ResetChatInfo()
	{
		// The title fills the localized format with the current chat room index. A
		// verticalNormalizedPosition of 0 scrolls to the bottom.
		ChannelTitle.text = string.Format(LocalizedMgr.Instance.GetLocalText("Chat_Lobby_Title"), LoginData.Instance.chatRoomIndex);
		ChatScrollView.GetComponent<ScrollRect>().verticalNormalizedPosition = 0f;
	}


	IEnumerator LoadWWWImg(string url)
	{
		// Waits for the download. On success the texture is registered with TextureMgr under its
		// URL and shown; on error only a warning is logged. The request is disposed either way.
		WWW www = new WWW(url);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			TextureMgr.Instance.RegisterTexture(url, www.texture);
			m_Banner.texture = www.texture;
		}
		else
		{
			LogManager.Instance.LogWarning("LoadWWWImg[Error:" + www.error + " URL:" + url + "]");
		}

        www.Dispose();
	}

	public static string GetBannerImgName()
	{
		string curLocale = string.Empty;
		// When the current language index converts to a name, the banner name ends with it; if the
		// conversion fails, the English banner name is used.
		if(XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>(LocalizedMgr.Instance.LocalIndex, ref curLocale, "LOCALE_"))
		{
			return "Banner_Img_" + curLocale;
		}
		return "Banner_Img_ENG";
	}

	public void BannerClick()
	{
		string linkUrl = LocalizedMgr.Instance.GetLocalText("Chat_Banner_URL");
		Application.OpenURL(linkUrl);
	}

	void SetFontSize(eFontSize size)
	{
		// The old label turns white before the new one turns black, so calling this with the
		// current size still leaves that label black.
		m_FontSizeTxt[(int)m_CurrentSize].color = new Color(1f, 1f, 1f);
		m_FontSizeTxt[(int)size].color = new Color(0f, 0f, 0f);
		m_FontSize[(int)size].isOn = true;

		m_CurrentSize = size;

		ChatScrollView.ReLoadData(false);
		ChatScrollView.GetComponent<ScrollRect>().verticalNormalizedPosition = 0f;
	}

	// Chat Custom
	public void OnToggleFontSizeBig()
	{
		// The guard skips the reload and scroll reset when the chosen size is already current.
		if(m_CurrentSize == eFontSize.Big) return;

		SetFontSize(eFontSize.Big);
	}

	public void OnToggleFontSizeMiddle()
	{
		if(m_CurrentSize == eFontSize.Middle) return;

		SetFontSize(eFontSize.Middle);
	}
	
	public void OnToggleFontSizeSmall()
	{
		if(m_CurrentSize == eFontSize.Small) return;

		SetFontSize(eFontSize.Small);
	}
	#endregion
	#region Override Func
	public override void OnReflesh()
	{
		base.OnReflesh();

		SetFontSize(m_CurrentSize);
	}
	#endregion

	#region Event Func
	public void ChannelSelectClickPC()
	{
		int nChan = 0;
		int.TryParse(m_ChannelSelectInput.text, out nChan);

		if(LoginData.Instance.chatRoomIndex == nChan)
			return;
	}

	public void ChannelSelectClickMobile()
	{
		int nChan = 0;
		// TryParse leaves nChan at 0 on bad text, so non-numeric input while in room 0 returns
		// here.
		int.TryParse(m_ChannelSelectInput.text, out nChan);

		if (LoginData.Instance.chatRoomIndex == nChan)
			return;

		MobileChannelSelectClick();
	}

	void MobileChannelSelectClick()
	{
		// Empty text does nothing and non-integer text is only logged. A number outside
		// MIN_CHAT_CHANNEL to MAX_CHAT_CHANNEL is logged and a notice goes to the public chat.
		// Only an in-range number sends the room move request.
		if (!string.IsNullOrEmpty(m_ChannelSelectInput.text))
		{
			int nValue = 0;
			if( int.TryParse(m_ChannelSelectInput.text, out nValue))
			{
				if(ChatManager.Instance.MIN_CHAT_CHANNEL <= nValue && nValue <= ChatManager.Instance.MAX_CHAT_CHANNEL)
				{
					CNetwork.Instance.CHAT_REQ_CHATROOM_MOVE(nValue);
				}
				else
				{
					LogManager.Instance.LogError("Invalid channel number.  nChan : " + nValue);
					ChatManager.Instance.AddMessage(LocalizedMgr.Instance.GetLocalText("Chat_Category_Notice"), LocalizedMgr.Instance.GetLocalText("Chat_Channel_Default"),
					                                ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE, eCHAT_TYPE.CHAT_TYPE_PUBLIC);
				}
			}
			else
			{
				LogManager.Instance.LogError("The channel number must be a integer.");
			}
		}
	}
	
	public void InputSendPC()
	{
		if(m_ChatMsg.text.Length > 0)
		{
		}
	}
	
	public void InputSendMobile()
	{
		// Sends only non-empty text that passes the manager's time check, then clears the input;
		// ChatMsg is the same field as m_ChatMsg once Initalize has run.
		if(m_ChatMsg.text.Length > 0 && ChatManager.Instance.CheckTimeCondition())
	    {
			CNetwork.Instance.CHAT_REQ_CHAT_MESSAGE(m_ChatMsg.text, LoginData.Instance.GetLoginID(), eCHAT_TYPE.CHAT_TYPE_ROOM);
			ChatMsg.text = "";
	    }
	}
	#endregion
}
