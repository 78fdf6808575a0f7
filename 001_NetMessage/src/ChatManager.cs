/*
 * Keeps the client's chat state: per-type message queues fed by AddMessage and read back through
 * GetFirstMsg and GetNextMsg (as the chat printer does), word lists used to detect or mask banned
 * text, and a send-rate limiter that can ban chatting for a while. Parse loads the limiter
 * timings, text limits and banner links from XML; until it runs, the field defaults apply.
 * AddMessage also decides whether to raise the message balloon or push into an open chat scroll
 * view, and NOTICE_FLAG keeps a per-day flag in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
//----------------------------------------------------------------------------------------------------
public class ChatManager : Singleton<ChatManager>
{
    public struct ChatInfo
    {
        public eCHAT_MSG_TYPE type;
        public string title;
        public string msg;

        public ChatInfo(eCHAT_MSG_TYPE type, string title, string msg)
        {
            this.type = type;
            this.title = title;
            this.msg = msg;
        }
    }

    public enum eCHAT_MSG_TYPE
    {
        MSG_NOTICE,
        MSG_USER,
        MSG_OTHER_USER,
        MAX,
    }

    private const string m_blindText = "?";
    public int MIN_CHAT_CHANNEL = 1;
	public int MAX_CHAT_CHANNEL = 999;

    public UI_ChatMsgBalloonBtn m_msgBalloon;

    private int m_nMsgCount = 0;
    private bool m_bIsBan = false;
    /// <summary>
    /// One queue per chat type, indexed by the enum's integer value; slots stay null until
    /// AddMessage first writes that type, so GetLastMsg, GetPrevMsg and GetNextMsg need the slot to
    /// exist already.
    /// </summary>
    public ThreadSafeCircularQueue<ChatInfo>[]	m_chatQue = new ThreadSafeCircularQueue<ChatInfo>[5];
    private List<string> m_vilificationList = new List<string>();
    private List<string> m_vilificationList_ForChat = new List<string>();
    private List<string> m_vilificationList_ForChat_Local = new List<string>();

    public DateTime lastMsgTime;
    public const int MAX_EXPOSURE = 10;

    DateTime m_lastTime = DateTime.MinValue;
    /// <summary>
    /// Defaults until Parse reads Chat_Ban_Set: up to 3 sends inside a 5-second window, and the
    /// next send inside that window starts a 60-second ban.
    /// </summary>
    int m_nChatTimeout = 5;
    int m_nChatMaxCount = 3;
    int m_nChatBanTime = 60;

    /// <summary>
    /// m_nTextLimitByte is never assigned in this class, so MAX_CHAT_BYTE returns 80; width and
    /// height are overwritten by Text_Limit_Width and Text_Limit_Height, and height becomes each
    /// queue's capacity.
    /// </summary>
    int m_nTextLimitByte = 80;
    int m_nTextLimitWidth = 80;
    int m_nTextLimitHeight = 100;

    Dictionary<string, string> m_dicBanner = new Dictionary<string, string>();

    protected UI_ChatPopupBG _chatPopup;

    public int MAX_CHAT_LEN
    {
        get { return m_nTextLimitWidth; }
    }

    public int MAX_CHAT_BYTE
    { 
        get { return m_nTextLimitByte; } 
    }
    
    public int MAX_QUEUE_SIZE
    {
        get { return m_nTextLimitHeight; }
    }

    public bool Parse(string strFile)
    {
        XMLDoc xmlDoc = new XMLDoc(strFile);
        XmlNodeList chat_nodes = xmlDoc.SelectNodes("/db/Chat_Set/Chat_Info");
        foreach (XmlNode node in chat_nodes)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                continue;

            string type = element.GetAttribute("Type");
            string value = element.GetAttribute("Value");
            // Example: Value "5,3,1.5" gives a 5-second window, 3 messages and a ban of 1.5 * 60 =
            // 90 seconds; the minutes part is read with the invariant culture, so a dot is the
            // decimal separator on any device. Non-numeric parts throw from Parse and are not
            // caught here.
            if (type == "Chat_Ban_Set")
            {
                string[] arrValue = value.Split(',');
                if (arrValue.Length != 3)
                    Singleton<LogManager>.Instance.LogError("ChatManager parse error >> arr Length : " + arrValue.Length);
                else
                {
                    m_nChatTimeout = int.Parse(arrValue[0]);
                    m_nChatMaxCount = int.Parse(arrValue[1]);
                    m_nChatBanTime = (int)(float.Parse(arrValue[2], CultureInfo.InvariantCulture) * 60);
                }
            }
            else if (type == "Text_Limit_Width")
            {
                m_nTextLimitWidth = int.Parse(value);
            }
            else if (type == "Text_Limit_Height")
            {
                m_nTextLimitHeight = int.Parse(value);
            }
            else
            {
                // Any other Type is stored as a banner image name mapped to its link;
                // Dictionary.Add throws if the same Type appears twice.
                m_dicBanner.Add(type, value);
            }

        }
        return true;
    }

    public void AddMessage(string title, string msg, eCHAT_MSG_TYPE msg_type, NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT)
	{
		//해당 채팅 타입 채널이 없으면 만들어준다.
        NetMessage.eCHAT_TYPE chattype = chat_type == NetMessage.eCHAT_TYPE.LOG ? NetMessage.eCHAT_TYPE.DEFAULT : chat_type;
		// chattype folds LOG into DEFAULT, so log notices share that queue; a type's queue is
		// created on first use with MAX_QUEUE_SIZE capacity, so Parse should have run before the
		// first message arrives.
		if( m_chatQue[(int)chattype] == null )
		{
			m_chatQue[(int)chattype] = new ThreadSafeCircularQueue<ChatInfo>(MAX_QUEUE_SIZE);
		}

        ChatInfo chatInfo = new ChatInfo(msg_type, title, msg); 
        m_chatQue[(int)chattype].ForcedEnqueue(chatInfo);
        // The balloon is only requested for non-notice messages while no chat scroll view exists;
        // when the view exists the message goes straight into it and its info is reset instead.
        if (msg_type != eCHAT_MSG_TYPE.MSG_NOTICE && msg_type != eCHAT_MSG_TYPE.MAX && UI_Chat_UGUI.ChatScrollView == null)
        {
            UpdateBallonState(true);
        }


		if (UI_Chat_UGUI.ChatScrollView != null) {
			UI_Chat_UGUI.ChatScrollView.AddMessage(chatInfo);
			UI_Chat_UGUI.ResetChatInfo ();
		}
        
    }

	public ChatInfo GetLastMsg( NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT )
	{
        if (m_chatQue[(int)chat_type].Count == 0)
        {
            return new ChatInfo();
        }
		return m_chatQue[(int)chat_type].GetLastData();
	}

    public ChatInfo GetPrevMsg(NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT)
    {
        if (!m_chatQue[(int)chat_type].PrevIndexIsValid())
        {
            return new ChatInfo();
        }
        return m_chatQue[(int)chat_type].GetPrevData();
    }

	/// <summary>
	/// Unlike the other getters, this one tolerates a missing queue and returns an empty ChatInfo,
	/// whose null title the printer takes as the end of its pass.
	/// </summary>
	public ChatInfo GetFirstMsg( NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT )
	{
		if( m_chatQue == null || m_chatQue[(int)chat_type] == null ||  m_chatQue[(int)chat_type].Count == 0 )
		{
			return new ChatInfo();
		}
		return m_chatQue[(int)chat_type].GetFirstData();
	}

    public ChatInfo GetNextMsg(NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT)
    {
        if (!m_chatQue[(int)chat_type].NextIndexIsValid())
        {
            return new ChatInfo();
        }
        return m_chatQue[(int)chat_type].GetNextData();
    }
    
	public int GetPrintLine( NetMessage.eCHAT_TYPE chat_type = NetMessage.eCHAT_TYPE.DEFAULT )
	{
		if( m_chatQue[(int)chat_type] != null  )
		{
			return m_chatQue[(int)chat_type].Count;
		}
		return 0;
	}

    public string GetBannerLink(string imgName)
    {
        if (m_dicBanner.ContainsKey(imgName))
        {
            return m_dicBanner[imgName];
        }
        return string.Empty;
    }

    public void Show(bool bShow)
    {
        ChatPrinter.Show = bShow;
    }

    /// <summary>
    /// Showing is gated: only while the chat printer is hidden, the MainMenu scene is loaded, the
    /// game state is MENU or GAMECASH, and no message box, wait state or guild screen is open;
    /// lastMsgTime is stamped only when all of these pass.
    /// </summary>
    public void UpdateBallonState(bool bShow)
    {
        if (bShow)
        {
            if (!ChatPrinter.Show)
            {
                if ("MainMenu" == CSceneMgr.Instance.CurrentScene.SceneResourceName)
                {
                    if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.MENU || CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMECASH)
                    {
                        if (CUtil.Instance.mMessageBox == null && CUtil.Instance.mMessageBoxOK == null && CUtil.Instance.mWaitState == null && UI_GuildMain.Instance == null)
                        {
                            lastMsgTime = Singleton<TimeManager>.Instance.GetCurrentTime();
                            // With gestures disabled the bottom menu's chat box is opened instead
                            // of the balloon; otherwise the balloon button is created once and
                            // reused until hiding drops the reference.
                            if (GestureMgr.Instance.Enable == false)
                            {
                                UI_BottomMenu bottom = UIManager.Instance.GetUIBase<UI_BottomMenu>();
                                if (bottom != null)
                                {
                                    bottom.OnShowChatBox();
                                }
                            }
                            else
                            {
                                if (m_msgBalloon == null)
                                    m_msgBalloon = new UI_ChatMsgBalloonBtn(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_BOT, 70, 80, 1.5f);

                                ChatPrinter.ShowBalloon = true;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            m_msgBalloon = null;
            ChatPrinter.ShowBalloon = false;
        }
    }

    public bool InitVilificationListForChat()
    {
        m_vilificationList_ForChat.Clear();
        m_vilificationList_ForChat_Local.Clear();
        // Each list is read line by line from a text resource; the second one uses a key suffixed
        // with the current locale, and both lists are cleared first so repeated calls do not
        // duplicate entries.
        string strText = XMLDoc.GetStr("GAMEDATA/vilification_chat");
        StringReader reader = new StringReader(strText);

        if (reader == null)
        {
            Singleton<LogManager>.Instance.LogError("reader is null.");
            return false;
        }

        string temp = string.Empty;
        while ((temp = reader.ReadLine()) != null)
        {
            m_vilificationList_ForChat.Add(temp);
        }

        strText = XMLDoc.GetStr("GAMEDATA/vilification_chat_" + Singleton<LocalizedMgr>.Instance.GetLocal);
        reader = new StringReader(strText);

        if (reader == null)
        {
            Singleton<LogManager>.Instance.LogError("reader is null.");
            return false;
        }

        temp = string.Empty;
        while ((temp = reader.ReadLine()) != null)
        {
            m_vilificationList_ForChat_Local.Add(temp);
        }
        return true;
    }

    public bool InitVilificationList()
    {
        // The chat lists are reloaded on every call, but the general list is loaded only once:
        // after it has entries, later calls return here.
        InitVilificationListForChat();
        if (m_vilificationList.Count != 0) return true;

        m_vilificationList.Clear();
        string strText = XMLDoc.GetStr("GAMEDATA/vilification");
        StringReader reader = new StringReader(strText);

        if (reader == null)
        {
            Singleton<LogManager>.Instance.LogError("reader is null.");
            return false;
        }

        string temp = string.Empty;
        while ((temp = reader.ReadLine()) != null)
        {
            m_vilificationList.Add(temp);
		}
        return true;
    }

    /// <summary>
    /// Case-insensitive substring match against the general list, returning on the first hit; the
    /// overload below also hands back the matching entry in its original casing.
    /// </summary>
    public bool IsInitVilification(string msg)
    {
        string strMsg = msg.ToLower();
        foreach (string banText in m_vilificationList)
        {
            if (strMsg.Contains(banText.ToLower()))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsInitVilification(string msg, ref string vilification)
    {
        vilification = string.Empty;
        string strMsg = msg.ToLower();
        foreach (string banText in m_vilificationList)
        {
            if (strMsg.Contains(banText.ToLower()))
            {
                vilification = banText;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replace here is case-sensitive, unlike the checks above, and each match collapses to a
    /// single "?" whatever its length, e.g. "abc" in "xabcx" gives "x?x".
    /// </summary>
    public string GetRenewalText(string msg)
    {
        foreach (string banText in m_vilificationList)
        {
            msg = msg.Replace(banText, m_blindText);
        }
        return msg;
    }

    public string GetRenewalTextForChat(string msg)
    {
        foreach (string banText in m_vilificationList_ForChat_Local)
        {
            msg = msg.Replace(banText, m_blindText);
        }
        foreach (string banText in m_vilificationList_ForChat)
        {
            msg = msg.Replace(banText, m_blindText);
        }
        return msg;
    }

    void InitTimeCondition()
    {
        m_lastTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        m_nMsgCount = 1;
    }

    void SetTimeCondition()
    {
        m_nMsgCount++;
    }

    /// <summary>
    /// Example with defaults (5 s, 3, 60 s): the first send sees m_nMsgCount 0, restarts the window
    /// and returns true with count 1; sends two and three inside 5 s raise it to 3; a fourth inside
    /// the window sets the ban. The window and the ban both count from the burst's first send,
    /// since m_lastTime only changes in InitTimeCondition.
    /// </summary>
    public bool CheckTimeCondition()
    {
        TimeSpan diff = Singleton<TimeManager>.Instance.GetCurrentTime() - m_lastTime;
        if (m_bIsBan)
        {
            if (diff.TotalSeconds > m_nChatBanTime)
            {
                m_bIsBan = false;
            }
            else
            {
                // The ban notice goes to LOG, which AddMessage stores in the DEFAULT queue; as a
                // notice it does not raise the balloon.
                Singleton<ChatManager>.Instance.AddMessage(Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice", false), Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Ban", false), ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE, NetMessage.eCHAT_TYPE.LOG);
                return false;
            }
        }

        if (m_nMsgCount == 0 || diff.TotalSeconds > m_nChatTimeout)
        {
            InitTimeCondition();
            return true;
        }
        else
        {
            if (m_nMsgCount < m_nChatMaxCount)
            {
                SetTimeCondition();
                return true;
            }
            else
            {
                m_bIsBan = true;
                Singleton<ChatManager>.Instance.AddMessage(Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice", false), Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Ban", false), ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE, NetMessage.eCHAT_TYPE.LOG);
                return false;
            }
        }
    }

    public UI_ChatPopupBG ChatPopup
    {
        get { return _chatPopup; }
        set
        {
            _chatPopup = value;
        }
    }

    public bool IsConnect()
    {
        if (Singleton<CNetwork>.Instance.IsConnect(5000) == false)
        {
            CUtil.Instance.TryReconnect(5000);
            return false;
        }
        return true;
    }
    const string TODAY_CHECK_HEADER = "CHAT_NOTICE_HEADER_";
    /// <summary>
    /// The PlayerPrefs key carries the current year, month and day, so each day reads a fresh key;
    /// a missing key reads as 0, leaving the flag false until it is set that day.
    /// </summary>
    public bool NOTICE_FLAG
    {
        get
        {
            DateTime cur =  Singleton<TimeManager>.Instance.GetCurrentTime();
            string strKey = TODAY_CHECK_HEADER + string.Format("y{0:0000}_m{1:00}_d{2:00}", cur.Year, cur.Month, cur.Day);
            return PlayerPrefs.GetInt(strKey) == 1;
        }
        set
        {
            DateTime cur = Singleton<TimeManager>.Instance.GetCurrentTime();
            string strKey = TODAY_CHECK_HEADER + string.Format("y{0:0000}_m{1:00}_d{2:00}", cur.Year, cur.Month, cur.Day);
            PlayerPrefs.SetInt(strKey, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
