/*
 * Builds the game's modal message boxes and full-screen waiting overlays on the GUI canvas. Most
 * boxes pass a localized message to a base box constructor and then place up to three buttons;
 * each button carries an EHTYPE event, and their back-key handlers either press a button or post
 * the same event to CSceneMgr. The overlay controls (refresh, multi-play continue, wait) cover the
 * screen, record the real time on their first Update and compare later frames against
 * Time.realtimeSinceStartup. The boxes also touch shared singletons: the CUtil references to the
 * open box, the chat popup's visibility, the friend refresh time and the network timeout flag.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using NetMessage;
using gs;





//  단일게임 다시시작할 때 보여지는 메세지박스
public class UI_MessageBoxNewSingleGame : UI_MessageBoxBase
{
	/// <summary>
	/// The base message is a localized format string filled with the old and new tour names.
	/// Buttons sit symmetrically: with marginx 105 the left button is offset -105 and the centre
	/// button +105, both at the same vertical offset of 97. The close button sits at a fixed offset
	/// of 269, -190.
	/// </summary>
	public UI_MessageBoxNewSingleGame(string oldTourName , string newTourName ) : base( string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_378"), oldTourName , newTourName ), false, eMsgBoxAlign.CENTER)
	{
		float marginx = 0;
		float marginy = 0;

		marginx = 105;
		marginy = 97;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_35"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.MENU_QUIT_REQ_EVOLID  );		
		centerButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_379"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.MENU_NEW_SINGLE_GAME_CONTINUE_REQ);
		rightButton = new UI_ContinueMgsBoxCloseBtn( this ,"ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 269, -190);

		
	}
	

}




public class UI_MessageBoxFailedContinueSingleGame : UI_MessageBoxBase
{
	/// <summary>
	/// Same layout and message as UI_MessageBoxNewSingleGame; only the left button's event differs
	/// (MENU_QUIT_REQ_EVOLID_FAILED instead of MENU_QUIT_REQ_EVOLID).
	/// </summary>
	public UI_MessageBoxFailedContinueSingleGame(string oldTourName , string newTourName ) : base( string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_378"), oldTourName , newTourName ), false, eMsgBoxAlign.CENTER)
	{
		float marginx = 0;
		float marginy = 0;
		
		marginx = 105;
		marginy = 97;
		
		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_35"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.MENU_QUIT_REQ_EVOLID_FAILED);		
		centerButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_379"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.MENU_NEW_SINGLE_GAME_CONTINUE_REQ);		
		rightButton = new UI_ContinueMgsBoxCloseBtn( this ,"ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 269, -190);
		
		
	}
	
	
}



/// <summary>
/// Image-only close button registered with the CLOSE_MESSAGE_BOX event at scale 1.0.
/// </summary>
public class UI_ContinueMgsBoxCloseBtn : Gui2ImgBtn
{
	
	public UI_ContinueMgsBoxCloseBtn(GuiControl parent
	                                       , string imgName
	                                       , string downImage
	                                       , TextureMgr.AlignOPT alignOpt
	                                       , float marginx, float marginy) : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX , 1.0f) { }
	
	/// <summary>
	/// Does not call the base ClickAction, so this override's only effect is destroying the parent
	/// box, and only when that parent is a UI_MessageBoxBase.
	/// </summary>
	public override void ClickAction()
	{
		UI_MessageBoxBase mb  = Parent as UI_MessageBoxBase;
		
		if(mb != null)
		{
			mb.Destroy(false);
		}
	}
}




public class UI_MessageBoxCancelOrQuit : UI_MessageBoxBase
{
    /// <summary>
    /// Two-button confirm box: the left button posts MENU_CONFIRM_QUIT and the right button posts
    /// CANCEL_MESSAGE_BOX, offset -105 and +105 from centre.
    /// </summary>
    public UI_MessageBoxCancelOrQuit() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_241"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 0;
        float marginy = 0;

        marginx = 105;
        marginy = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_327"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.MENU_CONFIRM_QUIT);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_242"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.CANCEL_MESSAGE_BOX);
    }
}


public class UI_MessageBoxReqSingleResult : UI_MessageBoxBase
{
    public UI_MessageBoxReqSingleResult() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_243"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 0;
        // marginx 0 centres the single button horizontally; marginy 100 places it a little lower
        // than the 97 used by the two-button boxes.
        float marginy = 100; ;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_244"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.QUIT_SINGLE_RESULT);               
    }

    /// <summary>
    /// Back key or gamepad button 0 posts QUIT_SINGLE_RESULT straight to the scene manager, the
    /// same event as the button, with a fixed argument string. It returns true so the key is
    /// treated as handled.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.QUIT_SINGLE_RESULT, "aaavvv");
            return true;
        }
        return false;
    }
}

public class UI_MessageBoxContinueSingleResult : UI_MessageBoxBase
{
	
	
	
	
	/// <summary>
	/// Same single-button layout as UI_MessageBoxReqSingleResult but posts
	/// EH_CONTINUE_SINGLE_RESULT.
	/// </summary>
	public UI_MessageBoxContinueSingleResult() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_243"), false, eMsgBoxAlign.CENTER)
	{
		float marginx = 0;
		float marginy = 100;;
	
		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_244"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.EH_CONTINUE_SINGLE_RESULT);		
		
		// Hides the lobby banner prefab while this result box is being built.
		UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);

	}
	
	/// <summary>
	/// Mirrors the button: the back key posts EH_CONTINUE_SINGLE_RESULT directly and returns true.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up ||
		    e.keyType == KeyEventType.GamepadButton0_Up)
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_CONTINUE_SINGLE_RESULT, "aaavvv");
			
			return true;
		}
		return false;
	}
}


public class UI_MessageBoxOnCloseSocket : UI_MessageBox
{
    public static int m_iServerType = 0;

    /// <summary>
    /// The single reconnect button gets x offset 0, so it is centred even though marginx is set to
    /// 105.
    /// </summary>
    public UI_MessageBoxOnCloseSocket() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_248"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 105;
        float marginy = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_249"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, marginy, ConstEHeader.EHTYPE.MSGBOX_ON_SOCKET_CLOSE); 

        // 친구 새로 갱신하는 시간을 2시간으로 설정
        if (Singleton<FriendManager>.Instance.IsRefreshTime())
        {
            // When the friend list is due for a refresh, the next refresh is pushed two hours past
            // the current time; otherwise the existing refresh time is kept and only logged below.
            Singleton<FriendManager>.Instance._refreshFriendInfo = Singleton<TimeManager>.Instance.GetCurrentTime().AddHours(2);
        }
        Singleton<LogManager>.Instance.Log("Set Time Refresh friends : " + Singleton<FriendManager>.Instance._refreshFriendInfo.Hour);

        if (Singleton<ChatManager>.Instance.ChatPopup != null)
        {
            Singleton<ChatManager>.Instance.Show(false);
        }


        // Clears the UI manager's screens, so this box is the main UI left on screen after a
        // socket drop.
        UIManager.Instance.Clear(true);
    }

    /// <summary>
    /// The chat popup hidden in the constructor is shown again once the box goes away. The network
    /// timeout flag that Update keeps raising is lowered here.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();

        if (Singleton<ChatManager>.Instance.ChatPopup != null)
        {
            Singleton<ChatManager>.Instance.Show(true);
        }
		
		Singleton<NetworkStatusManager>.Instance.m_bTimeOut = false;
    }

    /// <summary>
    /// Raises the timeout flag on every frame while the box exists, so other code reading
    /// NetworkStatusManager sees a timeout for the box's whole lifetime.
    /// </summary>
    public override void Update(int timeElapsed)
    {

        Singleton<NetworkStatusManager>.Instance.m_bTimeOut = true;
        base.Update(timeElapsed);
    }
    
    /// <summary>
    /// Posts the same event as the reconnect button instead of clicking it, which keeps only one
    /// follow-up window open.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if(e.keyType == KeyEventType.BackKey_Up ||
           e.keyType == KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MSGBOX_ON_SOCKET_CLOSE, "aaavvv");// 창 하나만 띄우기 위해서 버튼과 같은 이벤트 날리기
            return true;
        }
        return false;
    }
}

public class UI_MessageBoxOnCloseChatSocket : UI_MessageBox
{
    public static int m_iServerType = 0;

    /// <summary>
    /// Left button asks the chat connection to reconnect; right button posts
    /// MSGBOX_CHAT_CLIENT_CLOSE. The chat popup is hidden while the box is open.
    /// </summary>
    public UI_MessageBoxOnCloseChatSocket() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_248"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 105;
        float marginy = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Reconnect"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.MSGBOX_ON_SOCKET_CLOSE_CHAT);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Disconnect"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.MSGBOX_CHAT_CLIENT_CLOSE);

        if (Singleton<ChatManager>.Instance.ChatPopup != null)
        {
            Singleton<ChatManager>.Instance.Show(false);
        }
    }

    /// <summary>
    /// Restores the chat popup and clears CUtil's reference to the chat-close box, so a later
    /// disconnect can open a new one.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();

        if (Singleton<ChatManager>.Instance.ChatPopup != null)
        {
            Singleton<ChatManager>.Instance.Show(true);
        }

        CUtil.Instance.mChatClosemMessageBox = null;
    }
}
public class UI_MessageBoxOnFailMercury : UI_MessageBox
{
    /// <summary>
    /// Left button posts FAILED_MERCURY; right button posts CANCEL_MESSAGE_BOX.
    /// </summary>
    public UI_MessageBoxOnFailMercury() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_688"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 105;
        float marginy = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_345"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.FAILED_MERCURY);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_250"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.CANCEL_MESSAGE_BOX);


    }

}

public class UI_MessageBoxPVPInfo : UI_MessageBox
{
    /// <summary>
    /// The left button posts PVPINFO_REFUSE and the right button posts CLOSE_MESSAGE_BOX. Because
    /// UI_MessageBox's back-key handler prefers the right button, the back key closes the box
    /// rather than refusing.
    /// </summary>
    public UI_MessageBoxPVPInfo() : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1271"), false, eMsgBoxAlign.CENTER)
    {
        float marginx = 105;
        float marginy = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_822"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, ConstEHeader.EHTYPE.PVPINFO_REFUSE);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_821"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX);
    }

}



/// <summary>
/// Full-screen overlay that, once its wait has run out and an animation has started, dims the
/// screen and draws a countdown number over a loading animation. The static Instance points at the
/// most recently created overlay until it is destroyed.
/// </summary>
public class UI_MessageBoxRefresh : GuiControl
{
    public static UI_MessageBoxRefresh Instance = null;

    /// <summary>
    /// -1 means "not started yet"; the first Update replaces it with the real time.
    /// </summary>
    private float m_fMakeTime = -1;
    private float m_fWaitTime = 3;

    /// <summary>
    /// Seconds left until the wait ends, recomputed on every Update and read by Draw; it goes
    /// negative once the wait has passed.
    /// </summary>
    private float m_fRemainTime = 0;

    private bool m_bAni = false;
    private int m_curWaitTime;

    string m_strMsg = "";

    public TexInfo m_CountBG = TaiManager.Instance.GetInfo("world_readynum_bg");
    /// <summary>
    /// Digit images indexed by digit value, 0 through 9, used by DrawNum.
    /// </summary>
    public TexInfo[] m_CountNum = new TexInfo[10]
        {
        TaiManager.Instance.GetInfo("vs_ready_number_0"),
        TaiManager.Instance.GetInfo("vs_ready_number_1"), 
        TaiManager.Instance.GetInfo("vs_ready_number_2"), 
        TaiManager.Instance.GetInfo("vs_ready_number_3"), 
        TaiManager.Instance.GetInfo("vs_ready_number_4"), 
        TaiManager.Instance.GetInfo("vs_ready_number_5"), 
        TaiManager.Instance.GetInfo("vs_ready_number_6"), 
        TaiManager.Instance.GetInfo("vs_ready_number_7"), 
        TaiManager.Instance.GetInfo("vs_ready_number_8"), 
        TaiManager.Instance.GetInfo("vs_ready_number_9")
        };

    /// <summary>
    /// The fWaitingTime argument is not stored; m_fWaitTime keeps its initial 3 seconds.
    /// </summary>
    public UI_MessageBoxRefresh(float fWaitingTime = 3)
    {
        Instance = this;

        OriginalInfo retRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, retRect);

        m_strMsg = "Refresh Room List";
    }

    public override void Update(int timeElapsed)
    {
        // Timing starts on the first frame the control is updated, not when it is constructed.
        if (m_fMakeTime == -1)
        {
            m_fMakeTime = Time.realtimeSinceStartup;
        }

        m_curWaitTime += timeElapsed;

        m_fRemainTime = m_fMakeTime + m_fWaitTime - Time.realtimeSinceStartup;

        // Once the creation time plus the wait is behind the current real time, a single loading
        // animation is spawned as a child; m_bAni stops a second one from being spawned on later
        // frames.
        if ((m_fMakeTime + m_fWaitTime < Time.realtimeSinceStartup) && !m_bAni)
        {
            new GuiOneShotAni(this, "TinyAni/loading2", new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), null, true, 0, true);
            m_bAni = true;
        }
        if (m_fMakeTime + m_fWaitTime > Time.realtimeSinceStartup)
        {
            m_bAni = false;
            Destroy(false);

        }
       

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Nothing is drawn, children included, until m_bAni is set.
    /// </summary>
    public override void Draw(Material mat)
    {
        float fRatio = TextureMgr.Instance.SCALE;

        
        if (m_bAni)
        {
            TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
            
            // The number only shows while the remaining time is between 0 and the wait length. For
            // example, a remaining time of 1.4 s rounds to 1, plus 1 gives 2; the cap of 99 keeps
            // the value within two digits.
            if (m_fRemainTime < m_fWaitTime && m_fRemainTime >= 0)
            {
                int iNum = Mathf.Min(Mathf.RoundToInt(m_fRemainTime) + 1, 99);
                DrawNum(iNum, Screen.width / 2, Screen.height / 2);
            }
            
            
            base.Draw(mat);
        }
    }

    /// <summary>
    /// Draws the count background centred on (x, y) and then one or two digit images on top of it.
    /// </summary>
    public void DrawNum(int num, float x, float y)
    {
        float fRatio = TextureMgr.Instance.SCALE;


        // Splits the number into tens and units. For 12 the tens digit is 1 and the units digit is
        // 2; for 7 the tens digit is 0 and only the units digit is drawn.
        int ten = num / 10;
        int lo = num % 10;

        if (ten > 10) { return; }

        int ox = 0;
        int oy = 0;
        TextureMgr.Instance.DrawInfo(m_CountBG, x + ox * fRatio, y + oy * fRatio, TextureMgr.AlignOPT.CENTER_MID);
        if (ten == 0)
            TextureMgr.Instance.DrawInfo(m_CountNum[lo], x + ox * fRatio, y + oy * fRatio, TextureMgr.AlignOPT.CENTER_MID);
        else
        {
            // For two digits, the tens digit is centred 36 scaled units left of x, and the units
            // digit follows one tens-digit width to the right. Both offsets are multiplied by the
            // texture scale.
            TextureMgr.Instance.DrawInfo(m_CountNum[ten], x + (ox - 36) * fRatio, y + oy * fRatio, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(m_CountNum[lo], x + (ox - 36 + m_CountNum[ten].Width) * fRatio, y + oy * fRatio, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    /// <summary>
    /// Releases the static Instance so callers can tell the overlay is gone.
    /// </summary>
    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}


// multi play continue
public class UI_MessageBoxMultiContinue : GuiControl
{
    /// <summary>
    /// Points at the current multi-play continue overlay from construction until onDestroy.
    /// </summary>
    public static UI_MessageBoxMultiContinue Instance = null;

    private float m_fMakeTime = -1;
    private float m_fWaitTime = 1;

    private bool m_bAni = false;
    private int m_curWaitTime;

    string m_strMsg = "";

    protected TexInfo mTexMsgBoxBase = null;
    bool m_block = false;

    /// <summary>
    /// Write-only switch; while it is true the periodic continue request below is suppressed, but
    /// the timer still restarts.
    /// </summary>
    public bool Block
    {
        set { m_block = value; }
    }

    /// <summary>
    /// fWaitTime is the repeat interval in seconds for the continue request. It is measured in real
    /// time, not in the timeElapsed passed to Update.
    /// </summary>
    public UI_MessageBoxMultiContinue(string msg, float fWaitTime = 1)
    {
        OriginalInfo retRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, retRect);

        Instance = this;

        m_fMakeTime = -1;
        m_fWaitTime = fWaitTime;
        m_strMsg = msg;

        mTexMsgBoxBase = TaiManager.Instance.GetInfo("ios_img_popup_01");
    }

    public override void Update(int timeElapsed)
    {
        if (m_fMakeTime == -1)
        {
            m_fMakeTime = Time.realtimeSinceStartup;

        }

        m_curWaitTime += timeElapsed;

        // Each time the interval elapses, a continue-play event is logged and posted, unless
        // blocked. Then the start time is reset to now, so the event repeats. For example, with an
        // interval of 1 and a first Update at 10.0 s, it fires at the first frame after 11.0 s,
        // and the timer restarts from that frame's time.
        if (m_fMakeTime + m_fWaitTime < Time.realtimeSinceStartup)
        {
            if (!m_block)
            {
                Singleton<LogMgrEX>.Instance.AddLog("UI_MessageBoxMultiContinue","GAME_REQ_CONTINUE_MULTI_GAME");
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.GAME_CONTINUE_PLAY, string.Empty);
            }
            m_fMakeTime = Time.realtimeSinceStartup;
            
        }

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Unlike the refresh and wait overlays, this one draws from the first frame: the dimmed
    /// screen, the small popup image and the message 60 scaled units above centre, skipped when the
    /// message is empty.
    /// </summary>
    public override void Draw(Material mat)
    {
        float fRatio = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        TextureMgr.Instance.DrawInfo(mTexMsgBoxBase, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);
        if (m_strMsg != string.Empty)
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 60 * fRatio, m_strMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, eLANGUAGE_CODE.ENGLISH);

        base.Draw(mat);
    }

    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }

}



/// <summary>
/// Full-screen wait overlay with no static instance. It stays invisible for the first m_fWaitTime
/// real seconds (0.5 by default), so short waits never show anything.
/// </summary>
public class UI_MessageBoxWait : GuiControl
{
    private float m_fMakeTime = -1;
    private float m_fWaitTime = 0.5f;

    private bool m_bAni = false;
    private int m_curWaitTime;

    string m_strMsg = "";

    UI_WaitOut waitOut;

    public UI_MessageBoxWait(string msg, float fWaitTime = 0.5f)
    {
        OriginalInfo retRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, retRect);
        m_fMakeTime = -1;
        m_fWaitTime = fWaitTime;
        m_strMsg = msg;
    }

	public override void Update ( int timeElapsed )
	{
		if ( m_fMakeTime == -1 )
        {
            m_fMakeTime = Time.realtimeSinceStartup;
        }

		m_curWaitTime += timeElapsed;
        // After the delay, a single loading animation child is spawned and m_bAni is set, which
        // also turns on drawing.
        if (m_fMakeTime + m_fWaitTime < Time.realtimeSinceStartup && !m_bAni)
        {
			new GuiOneShotAni ( this, "TinyAni/loading2", new Vector2 ( mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 ), null, true );
			m_bAni = true;
        }

		base.Update ( timeElapsed );
	}

    /// <summary>
    /// Before the delay has passed, neither the dimming nor the child animation is drawn.
    /// </summary>
    public override void Draw(Material mat)
    {
        float fRatio = TextureMgr.Instance.SCALE;

        if (m_bAni)
        {
            TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

            base.Draw(mat);
        }
    }
}

/// <summary>
/// Box with one centred button offset 100 down, whose click quits the application.
/// </summary>
public class UI_WaitOut : UI_MessageBox
{
    public UI_WaitOut(string msg) : base(msg, false, eMsgBoxAlign.CENTER)
    {
        leftButton = new UI_WaitOutBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 100, ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX);
        
    }
}

public class UI_WaitOutBtn : Gui2ImgBtn
{
    string _btnText = "";
    string _fontName = "";
    /// <summary>
    /// Uses the fixed popup button images regardless of the caller; the color argument is not
    /// stored, and the label is drawn in black.
    /// </summary>
    public UI_WaitOutBtn(GuiControl parent
                                         , string btnText
                                         , string fontName
                                         , Color color
                                         , TextureMgr.AlignOPT alignOpt
                                         , float marginx, float marginy
                                         , ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX) : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, eType, 1.0f)
    {
        _btnText = btnText;
        _fontName = fontName;
    }
    public override void Draw(Material mat)
    {
        base.Draw(mat);
        
        // The label is drawn after the button images so it appears on top of them, centred on the
        // button's rectangle.
        TextureMgr.Instance.DrawFont(_fontName, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, _btnText, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, eLANGUAGE_CODE.ENGLISH);
    
    }

    /// <summary>
    /// Runs the base click first, then asks Unity to quit and removes the message box through
    /// CUtil.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        Application.Quit();
        CUtil.Instance.RemoveMessageBox();
    }

}


public class UI_SellEnchantItemMsgBoxBtn : Gui2ImgTextBtn
{
    private int mInvenIndex;
    private ITEM_TYPE mItemType;
    private bool mError;

    /// <summary>
    /// Confirm button for selling an item at inventory slot nInvenIndex. It registers
    /// CLOSE_MESSAGE_BOX at scale 0.8; bError switches the click to opening the coin inventory
    /// extension screen instead of selling.
    /// </summary>
    public UI_SellEnchantItemMsgBoxBtn(GuiControl parent, string imgName, string downImage
                                , string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt
                                , float marginx, float marginy, int nInvenIndex, ITEM_TYPE eItemType, bool bError) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX, 0.8f, false)
    {
        mInvenIndex = nInvenIndex;
        mItemType = eItemType;
        mError = bError;
    }

    /// <summary>
    /// Fires an "OK" event with the parent as sender, then sends one network sell request chosen by
    /// item type. The slot index is narrowed to sbyte for the request. Item types other than club,
    /// glove and ball send nothing.
    /// </summary>
    public override void ClickAction()
    {
        RunEvent(mParentControl, "OK");
        if (!mError)
        {
            if (mItemType == ITEM_TYPE.EQUIP_CLUB)
                Singleton<CNetwork>.Instance.GAME_REQ_CLUB_SELL((sbyte)mInvenIndex);
            else if (mItemType == ITEM_TYPE.EQUIP_GLOVE)
                Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_SELL((sbyte)mInvenIndex);
            else if (mItemType == ITEM_TYPE.EQUIP_BALL)
                Singleton<CNetwork>.Instance.GAME_REQ_CORVER_SELL((sbyte)mInvenIndex);
        }
        else
        {
            UIManager.Instance.CreateInvenExtensionType(ITEM_TYPE.COIN);
        }
    }
}


/// <summary>
/// Modal box on the canvas: it covers the whole screen, dims it and draws the box image with its
/// text. A button that reports "clicked" closes it; the back key presses its right button, or its
/// left one when there is no right one.
/// </summary>
public class UI_MessageBox : GuiControl
{
    /// <summary>
    /// The back-key handler prefers rightButton and falls back to leftButton; subclasses assign
    /// these in their constructors.
    /// </summary>
    protected GuiControl leftButton;
    protected GuiControl rightButton;

    // the message text
    protected string mMsg;
    /// <summary>
    /// Popup background chosen by size; the left-aligned text position is computed from its width.
    /// </summary>
    protected TexInfo mTexMsgBoxBase;
    protected eMsgBoxAlign _align;
    protected bool _bigSize;

    /// <summary>
    /// Covers the whole screen through AdjRect and attaches to the canvas. bigSize picks the larger
    /// popup image and also enlarges the text offsets in DrawMsg.
    /// </summary>
    public UI_MessageBox(string msg, bool bigSize, eMsgBoxAlign align)
    {
        OriginalInfo retRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, retRect);
        mUseGesture = true;

        mMsg = msg;
        _bigSize = bigSize;
        _align = align;
        mTexMsgBoxBase = TaiManager.Instance.GetInfo(bigSize ? "ios_img_popup_02" : "ios_img_popup_01");
    }

    public virtual void DrawBG()
    {
        TextureMgr.Instance.DrawInfo(mTexMsgBoxBase, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// Draws nothing for a null or empty message. The text sits above the box centre by 50 scaled
    /// units for big boxes and 30 for small ones.
    /// </summary>
    public virtual void DrawMsg()
    {
        if (string.IsNullOrEmpty(mMsg))
            return;

        float yOffset = _bigSize ? 50.0f : 30.0f;
        if (_align == eMsgBoxAlign.LEFT && mTexMsgBoxBase != null)
        {
            // Left alignment starts the text at the box's left edge plus an inset (82 big, 42
            // small) times SCALE. For a box centred at x 640 with width 600 and SCALE 1, a small
            // box starts the text at 640 - 300 + 42 = 382.
            float parm = _bigSize ? 82f : 42f;
            TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) - (mTexMsgBoxBase.Width / 2) + (parm * SCALE), mRect.y + mRect.height / 2 - yOffset * SCALE,
                mMsg, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - yOffset * SCALE,
                mMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
        }
    }

    /// <summary>
    /// Order matters: the dimming goes first, then the box image and text, and the children (the
    /// buttons) go last so they appear on top.
    /// </summary>
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        DrawBG();
        DrawMsg();

        base.Draw(mat);
    }

    /// <summary>
    /// A child reporting "clicked" closes the box; every other event is passed on to GuiControl.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "clicked")
        {
            Destroy(false);
            return;
        }
        base.RunEvent(sender, args);
    }

    /// <summary>
    /// Returns true for these keys even when neither button is a GuiButton, so the key is still
    /// consumed and does not reach other controls.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            GuiButton btn = (rightButton ?? leftButton) as GuiButton;
            if (btn != null)
                btn.ClickAction();
            return true;
        }
        return false;
    }

    public override void onDestroy()
    {
        // A closed box no longer counts as the open one.
        if (CUtil.Instance.mMessageBox == this)
            CUtil.Instance.mMessageBox = null;
        if (CUtil.Instance.mMessageBoxOK == this)
            CUtil.Instance.mMessageBoxOK = null;

        base.onDestroy();
    }
}
