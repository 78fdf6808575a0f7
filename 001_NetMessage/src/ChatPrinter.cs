/*
 * Draws the chat log with immediate-mode GUI and scrolls it by touch. Nearly all state is static,
 * so Show, ShowBalloon, SetChatPos and the scroll helpers can be driven from other classes. Start
 * sizes the popup area; Update fits the font to a localized sample text, follows one finger and
 * feeds its vertical movement into MoveScrollPos; OnGUI walks ChatManager's DEFAULT queue with
 * GetFirstMsg and GetNextMsg, drawing each message inside a GUIX scroll view, and also draws the
 * guild board or notice texts while the guild screen is open.
 */
using UnityEngine;
using eFontSize = UI_Chat_UGUI.eFontSize;

//----------------------------------------------------------------------------------------------------
public class ChatPrinter : MonoBehaviour
{
    private static bool m_bShow = false;
    /// <summary>
    /// Turning the log on recomputes scale and layout, hides the balloon and closes any open
    /// message box; the first time it also clears m_bSetFont so Update refits the font. Any change
    /// forgets the tracked finger.
    /// </summary>
    public static bool Show
    {
        get { return m_bShow; }
        set
        {
            m_curFingerId = -1;
            m_bShow = value;

            if (value)
            {
                SetScale();
                if (m_bFirstSetFont == false)
                {
                    m_bFirstSetFont = true;
                    m_bSetFont = false;
                }
                UpdatePosition();
                ShowBalloon = false;

                if (CUtil.Instance.mMessageBox != null) CUtil.Instance.RemoveMessageBox();
            }
        }
    }

    private static bool m_bShowBalloon = false;
    public static bool ShowBalloon
    {
        get { return m_bShowBalloon; }
        set { m_bShowBalloon = value; }
    }

    private const int MAX_BALLOON_TEXT = 20;
    public Font m_font;
    bool m_bLeftBtnDown;
    /// <summary>
    /// True while the view sits at the maximum scroll position; RefreshScrollPos then keeps new
    /// messages in view.
    /// </summary>
    private static bool m_bBottom = true;
    float m_fPosY;
    static int m_curFingerId = -1;

    private static float m_fScale = 1f;
    public static float m_fLineGap = 6f;
    private static Rect m_rtScrollView;
    private static Rect m_rtContentView;

    public static Vector2 m_scrollPos = Vector2.zero;
    private static Rect m_rtMsgView;
    private static Rect m_rtBlMsgView;

    private GUIContent m_guiContent;
    private static Rect m_rtChatPopupBG;

    private static bool m_bFirstSetFont = false;
    public static bool m_bSetFont = true;
    public static string m_maxStr = string.Empty;

    public static int m_nFontSize = 24;
    public static GUIStyle m_customScroll = GUIStyle.none;
    private static eFontSize m_eFontSize;
    /// <summary>
    /// Height of the last message measured in OnGUI; the scroll limits and SetChatPos use this
    /// single value as the height of every line.
    /// </summary>
    private static float m_fSizeLineHeight = 0;

    /// <summary>
    /// The enum value itself is the unscaled pixel size; the style receives it multiplied by the
    /// current scale.
    /// </summary>
    public static void SetFontSize(eFontSize aFontSize)
    {
        m_eFontSize = aFontSize;
        m_nFontSize = (int)m_eFontSize;
        m_customScroll.fontSize = System.Convert.ToInt32(m_nFontSize * m_fScale);
    }

    void Start()
    {
        DontDestroyOnLoad(this);
        m_fScale = TextureMgr.Instance.SCALE;

        m_guiContent = new GUIContent();
        // GUI.skin.font 또는 스크립트에 직접 넣으세요
        m_customScroll.font = m_font;
        m_customScroll.fontSize = System.Convert.ToInt32(m_nFontSize * m_fScale);

        // Popup area: at most 1284 scaled units wide, centred horizontally, 370 units tall, with
        // its top 125 units above mid-screen.
        float fBottomMenuWidth = Mathf.Min(1284 * GuiControl.SCALE, Screen.width);
        m_rtChatPopupBG = new Rect((Screen.width - fBottomMenuWidth) * 0.5f, Screen.height * 0.5f - 125 * GuiControl.SCALE, fBottomMenuWidth, 370 * GuiControl.SCALE);
        SetChatPos();
        UpdatePosition();
    }

    public static void SetChatPos()
    {
        if (m_rtChatPopupBG.height - m_fSizeLineHeight > Screen.height)
        {
            m_rtChatPopupBG.height = 125 * GuiControl.SCALE + (Screen.height * 0.5f - m_fSizeLineHeight);
        }
        RefreshScrollPos();
    }

    void Update()
    {
        // Runs until a fit succeeds: the sample text is wrapped like a titled line with an empty
        // name, and the font shrinks until it fits the popup width times the scale.
        if (m_bSetFont == false && Singleton<LocalizedMgr>.Instance != null)
        {
            m_maxStr = Singleton<LocalizedMgr>.Instance.GetLocalText("Testkey_40word", false);
            if (m_maxStr != null && m_maxStr.Length > 0)
            {
                m_maxStr = string.Format("[{0}]: {1}", string.Empty, m_maxStr);
                m_bSetFont = SetFontSize(m_maxStr, (m_rtChatPopupBG.width) * m_fScale);

                if (m_bSetFont)
                {
                    float fSize = m_nFontSize * m_fScale;

                    if (fSize < 1)
                        fSize = 1;

                    m_customScroll.fontSize = System.Convert.ToInt32(fSize);

                    UpdatePosition();
                }
            }
        }

        if (!m_bShow)
        {
            m_curFingerId = -1;
            return;
        }

        float deltaY = 0.0f;

        // The first touch's finger is remembered and followed across frames; if it lifts while
        // others remain, tracking moves to whatever touch is now first. With no touches a delta of
        // 0 is still passed, so the clamp in MoveScrollPos runs every frame.
        if (Input.touchCount > 0)
        {
            Touch curTouch = Input.GetTouch(0);
            if (m_curFingerId == -1)
            {
                m_curFingerId = curTouch.fingerId;
            }
            else
            {
                bool bHave = false;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch getTouch = Input.GetTouch(i);
                    if (m_curFingerId == Input.GetTouch(i).fingerId)
                    {
                        bHave = true;
                        curTouch = Input.GetTouch(i);
                        break;
                    }
                }

                // 센드 의 경우 순서가 바뀔수도 있다 
                if (!bHave)
                {
                    curTouch = Input.GetTouch(0);
                    m_curFingerId = curTouch.fingerId;
                }

            }

            deltaY = curTouch.deltaPosition.y * m_fScale;
        }
        else
        {
            m_curFingerId = -1;
        }
        MoveScrollPos(deltaY);
    }

    Color GetColor(bool isHeader, ChatManager.eCHAT_MSG_TYPE msgType)
    {
        switch (msgType)
        {
            case ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE:
                return gs.gsColor.Orange;
            case ChatManager.eCHAT_MSG_TYPE.MSG_USER:
                return new Color(123f / 255f, 222f / 255f, 1f);
            case ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER:
                return Color.white;
            default:
                return Color.white;
        }
    }

    void OnGUI()
    {
        int len;
        if (!m_bShowBalloon && m_bShow && CUtil.Instance.mMessageBoxOK == null &&  CUtil.Instance.mChatClosemMessageBox == null)
        {
            len = ChatManager.Instance.GetPrintLine();
            m_customScroll.wordWrap = true;
            
            m_customScroll.normal.textColor = Color.black;
            m_scrollPos = GUIX.BeginScrollView(m_rtScrollView, m_scrollPos, m_rtContentView, true, true, GUI.skin.label, GUI.skin.label);
            m_rtMsgView.Set(m_rtScrollView.left, 0, m_rtScrollView.width, m_fSizeLineHeight + m_fLineGap * m_fScale);

            // GetFirstMsg and GetNextMsg walk the DEFAULT queue in order; a default entry with an
            // empty title ends the pass before len lines are drawn.
            ChatManager.ChatInfo chat = ChatManager.Instance.GetFirstMsg();
            for (int i = 0; i < len; i++)
            {
                if (string.IsNullOrEmpty(chat.title) == true)
                {
                    break;
                }

                string titleText = string.Empty;
                if (chat.type == ChatManager.eCHAT_MSG_TYPE.MSG_USER || chat.type == ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER)
                {
                    titleText = string.Format("[{0}] : ", chat.title);
                }
                else
                {
                    titleText = string.Format("{0} : ", chat.title);
                }

                m_guiContent.text = titleText;
                Vector2 size = m_customScroll.CalcSize(m_guiContent);

                m_customScroll.normal.textColor = this.GetColor(true, chat.type);
                if (GUI.Button(m_rtMsgView, titleText, m_customScroll))
                {
                    Debug.LogWarning("Click " + chat.title);
                }

                m_customScroll.normal.textColor = this.GetColor(false, chat.type);

                // The body rectangle is shifted right by the title width plus a 4-unit gap and
                // narrowed by the same amount, then restored, and y advances by the body height
                // plus the scaled line gap.
                m_rtMsgView.x += size.x + 4 * m_fScale;
                m_rtMsgView.xMax -= size.x + 4 * m_fScale;
                // The height is measured for body plus title at the narrowed width, a bit more
                // than the body alone, and becomes the shared line height.
                m_fSizeLineHeight = m_customScroll.CalcHeight(new GUIContent(chat.msg + titleText), m_rtMsgView.width);
                GUI.Label(m_rtMsgView, chat.msg, m_customScroll);

                m_rtMsgView.x -= size.x + 4 * m_fScale;
                m_rtMsgView.xMax += size.x + 4 * m_fScale;
                m_rtMsgView.y += m_fSizeLineHeight + m_fLineGap * m_fScale;

                chat = ChatManager.Instance.GetNextMsg();
            }
            GUIX.EndScrollView();
        }

        if (UI_GuildMain.Instance != null)
        {
            if (UI_GuildMain.Instance.mGuildBorder != null)
            {
                GUILD_ONGUI_TEXT aGuildTextBorder = UI_GuildMain.Instance.mGuildBorder as GUILD_ONGUI_TEXT;
                if (aGuildTextBorder != null)
                {
                    switch (UI_GuildMain.Instance.mState)
                    {
                        case UI_GuildMenuTop.eGuildState.GUILD_STATE_BOARD:
                            UI_GuildChatBoard aChatBoard = UI_GuildMain.Instance.GetBorder<UI_GuildChatBoard>();
                            for (int i = 0; i < aChatBoard.mPageTxtCount; i++)
                            {
                                // mCurViewIndex is 1-based: with index 1 the page shows list
                                // entries 0 to mPageTxtCount-1, and a row is drawn only while the
                                // list has enough entries.
                                if (GuildManager.Instance.mGuildMsgList.Count >= i + aChatBoard.mCurViewIndex)
                                {
                                    NetMessage.GUILD_MESSAGE aGuildMsg = GuildManager.Instance.mGuildMsgList[i + aChatBoard.mCurViewIndex - 1];
                                    string aTxt = ChatManager.Instance.GetRenewalText(CUtilPlugin.Instance.MakeString(aGuildMsg.messageText));

                                    aChatBoard.OnGUI_DrawTextBox(aTxt, i, m_customScroll.font);
                                }
                            }
                            if (GuildManager.Instance.mGuildChatBoardMsg != string.Empty)
                            {
                                aGuildTextBorder.OnGUI_DrawInputTextBox(GuildManager.Instance.mGuildChatBoardMsg, m_customScroll.font);
                            }
                            break;
                        case UI_GuildMenuTop.eGuildState.GUILD_STATE_INFO:
                            aGuildTextBorder.OnGUI_DrawNoticeTextBox(GuildManager.Instance.mGuildNoticeMsg, m_customScroll.font);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the drag, then clamps to 0 and to MaxScrollPosY in that order; with few messages the
    /// maximum is negative and wins, so the position goes below 0. m_bBottom is set only when the
    /// position equals the maximum.
    /// </summary>
    public static void MoveScrollPos(float deltaY)
    {
        float minY = 0;
        float maxY = MaxScrollPosY;

        m_scrollPos.y += deltaY;
        m_scrollPos.y = m_scrollPos.y < minY ? minY : m_scrollPos.y;
        m_scrollPos.y = m_scrollPos.y > maxY ? maxY : m_scrollPos.y;

        m_bBottom = m_scrollPos.y == maxY ? true : false;
    }

    public static void RefreshScrollPos()
    {
        // Jumps to the bottom when the view was already there or is within three line heights of
        // it.
        if (m_bBottom || MaxScrollPosY - m_scrollPos.y < m_fSizeLineHeight * 3f)
        {
            MoveScrollPositionToBottom();
        }
    }

    public static void MoveScrollPositionToBottom()
    {
        m_scrollPos.y = MaxScrollPosY;
    }

    public static float MaxScrollPosY
    {
        get
        {
            int len = ChatManager.Instance.GetPrintLine();
            // Total height of all lines and gaps minus a fixed 365-unit view height. Example: 10
            // messages, line height 30, gap 6, scale 1 give 300 + 66 - 365 = 1.
            return len * m_fSizeLineHeight + (len + 1) * (m_fLineGap * m_fScale) - 365 * m_fScale;
        }
    }

    public static void SetScale()
    {
        stModel kModel = DeviceModelMgr.Instance.getModelInfo();

        if (kModel != null)
        {
            // The scale is the smaller of the width and height ratios to a 960x640 reference; e.g.
            // 1920x1080 gives 2.0 and 1.6875, so 1.6875. Without model info TextureMgr's scale is
            // used.
            float scaleY = kModel.Height / 640f;
            float scaleX = kModel.Width / 960f;

            m_fScale = Mathf.Min(scaleX, scaleY);

            Singleton<LogManager>.Instance.LogUnityWarning("SetScale ========================================");
            Singleton<LogManager>.Instance.LogUnityWarning("kModel.Width : " + kModel.Width);
            Singleton<LogManager>.Instance.LogUnityWarning("kModel.Height : " + kModel.Height);
            Singleton<LogManager>.Instance.LogUnityWarning("scaley : " + scaleY);
            Singleton<LogManager>.Instance.LogUnityWarning("scalex : " + scaleX);
            Singleton<LogManager>.Instance.LogUnityWarning("m_fScale : " + m_fScale);
            Singleton<LogManager>.Instance.LogUnityWarning("SetScale ========================================");
        }
        else
        {
            m_fScale = TextureMgr.Instance.SCALE;
        }
    }

    public static void UpdatePosition()
    {
        // The scroll view matches the popup area, while the content rectangle is MAX_QUEUE_SIZE
        // popup heights tall so a full queue fits; the balloon text rectangle is placed from the
        // safe area.
        m_rtScrollView.Set(m_rtChatPopupBG.x, m_rtChatPopupBG.y, m_rtChatPopupBG.width, m_rtChatPopupBG.height);
        m_rtContentView.Set(0, 0, m_rtChatPopupBG.width, m_rtChatPopupBG.height * ChatManager.Instance.MAX_QUEUE_SIZE);

        Rect safeAreaRect = CUtil.Instance.GetSafeAreaRect();
        m_rtBlMsgView.Set((88 + safeAreaRect.x * 0.6f) * m_fScale, safeAreaRect.height - 110 * m_fScale, 235 * m_fScale, 35 * m_fScale);
    }

    // 20 글자를 배치했을때 20 번째 칸의 폭이 100 % 의 폭보다 작지 않는 최대 폰트 크기
    bool SetFontSize(string maxStr, float maxWidth)
    {
        // Each pass estimates the line width as the average character width times (length + 12)
        // and stops once it fits maxWidth; otherwise it applies the next smaller size and measures
        // again. Example: 40 characters averaging 10 units need 10 * 52 = 520 units. Returns false
        // only for empty text; a size of 1 or less is accepted at once.
        if (maxStr == null || maxStr == string.Empty || maxStr.Length <= 0)
            return false;
        float sum = 0;
        int suitableFontSize = m_nFontSize;

        int len = maxStr.Length;

        if (len <= 0)
        {
            len = 1;
        }

        if (m_nFontSize <= 1)
        {
            m_nFontSize = 1;
            return true;
        }

        float fSize = 0;
        for (int fontSize = m_nFontSize - 1; fontSize >= 0; fontSize--)
        {
            sum = m_customScroll.CalcSize(new GUIContent(maxStr)).x / len * (len + 12);

            if (maxWidth >= sum)
            {
                break;
            }
            fSize = fontSize * m_fScale;

            if (fSize < 1)
                fSize = 1;
            m_customScroll.fontSize = System.Convert.ToInt32(fSize);
            suitableFontSize = fontSize;
        }

        m_nFontSize = suitableFontSize;

        return true;
    }
}
