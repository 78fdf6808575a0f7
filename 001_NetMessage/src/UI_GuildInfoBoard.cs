/*
 * A two-state guild lobby panel: it draws backgrounds and localized labels, requests the
 * recommended-guild list each time it opens, and holds a request scroll and a recommend scroll.
 * Update compares GuildManager's current join state with the cached mJoinState, and when they
 * differ SetState swaps the first background, shows or hides two buttons and loads the guild's
 * emblem and name, which DrawBG then uses. Button clicks reach RunEvent as enum-name strings. The
 * search button opens a touch keyboard, and Update polls it each frame to cap the input and send a
 * guild-info request.
 */
using System;

public class UI_GuildInfoBoard : UI_RightBorder4
{
    /// <summary>
    /// Each name doubles as its button's event string, which RunEvent parses back, and MAX sizes
    /// mBtns.
    /// </summary>
    private enum eBtnAgrs
    {
        GUILD_CREATE,
        GUILD_INFO,
        GUILD_JOINWAIT_CANCEL,
        GUILD_SEARCH,
        MAX,
    }

    /// <summary>
    /// GetGuildJoinState never returns MAX, so the initial MAX makes the first Update run SetState.
    /// </summary>
    private enum eJoinState
    {
        NONE,
        JOIN_WAIT,
        MAX,
    }

    private TexInfo mBG1;
    private TexInfo mBG2;
    private TexInfo mBG3;
    /// <summary>
    /// Only assigned by SetState in the JOIN_WAIT branch; DrawBG draws it in that same state.
    /// </summary>
    private TexInfo mGuildMark;

    private Gui2ImgBtn[] mBtns = new Gui2ImgBtn[(int)eBtnAgrs.MAX];

    private UI_GuildRequestScroll mRequestScroll;
    private UI_GuildRecommendScroll mRecommendScroll;
    /// <summary>
    /// Non-null from OpenKeyboard until CloseKeyboard or onDestroy clears it; Update polls it every
    /// frame.
    /// </summary>
    private UnityEngine.TouchScreenKeyboard m_keyboard = null;

    /// <summary>
    /// Keeps the text typed so far, so a reopened keyboard starts with it; it is cleared after a
    /// search is sent.
    /// </summary>
    private string m_strTitle = string.Empty;
    private string mGuildName = string.Empty;

    /// <summary>
    /// Last join state applied by SetState; Update compares it to the live state to detect changes.
    /// </summary>
    private eJoinState mJoinState = eJoinState.MAX;

    public UI_GuildInfoBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        mInfo1 = TaiManager.Instance.GetInfo("clubmission_bg");
        mBG1 = TaiManager.Instance.GetInfo("ios_guild_join_info_bg_01");
        mBG2 = TaiManager.Instance.GetInfo("ios_guild_join_push_bg_01");
        mBG3 = TaiManager.Instance.GetInfo("ios_guild_join_push_bg_02");

        // The request scroll sits left of centre at -272 and the recommend scroll right of centre
        // at 200, matching the left and right background columns.
        mRequestScroll = new UI_GuildRequestScroll(this, TextureMgr.AlignOPT.CENTER_TOP, -272, 300, 500, 220, 100);
        mRecommendScroll = new UI_GuildRecommendScroll(this, TextureMgr.AlignOPT.CENTER_TOP, 200, 65, 500, 460, 100);

        SetButton();
    }

    public override void ActionOpenAni()
    {
        base.ActionOpenAni();

        // Asked on every open, so the recommend list is refreshed each time the panel animates in.
        Singleton<CNetwork>.Instance.GAME_REQ_RECOMMEND_GUILD_LIST();
    }

    /// <summary>
    /// Each button's event string is its enum name, so RunEvent can map a click back to eBtnAgrs.
    /// </summary>
    private void SetButton()
    {
        mBtns[(int)eBtnAgrs.GUILD_CREATE] = new Gui2ImgBtn2(this,
            "ios_btn_trophy_room", "ios_btn_trophy_room_click",
            TextureMgr.AlignOPT.CENTER_TOP, -295, 180, eBtnAgrs.GUILD_CREATE.ToString(),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1369", false),
            new UnityEngine.Color(0.29f, 0.14f, 0.00f), 1.1f, "font20");

        mBtns[(int)eBtnAgrs.GUILD_INFO] = new Gui2ImgBtn2(this,
            "ios_guild_join_info_btn", "ios_guild_join_info_btn_on",
            TextureMgr.AlignOPT.CENTER_TOP, -185, 70, eBtnAgrs.GUILD_INFO.ToString(),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2273", false),
            UnityEngine.Color.black, 0.9f, "font20");

        mBtns[(int)eBtnAgrs.GUILD_JOINWAIT_CANCEL] = new Gui2ImgBtn2(this,
            "ios_guild_join_rejection_btn", "ios_guild_join_rejection_btn_on",
            TextureMgr.AlignOPT.CENTER_TOP, -185, 120, eBtnAgrs.GUILD_JOINWAIT_CANCEL.ToString(),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2274", false),
            UnityEngine.Color.black, 0.9f, "font20");

        mBtns[(int)eBtnAgrs.GUILD_SEARCH] = new Gui2ImgBtn2(this,
            "ios_guild_record_btn_off", "ios_guild_record_btn_on",
            TextureMgr.AlignOPT.CENTER_TOP, 325, 11, eBtnAgrs.GUILD_SEARCH.ToString(),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2278", false),
            UnityEngine.Color.black, 0.83f, "font20");
    }

    /// <summary>
    /// JOIN_WAIT needs both a non-null guildInfo and guildGrade 40; every other case, including no
    /// guild, yields NONE.
    /// </summary>
    private eJoinState GetGuildJoinState()
    {
        if (Singleton<GuildManager>.Instance.guildInfo != null)
        {
            if (Singleton<GuildManager>.Instance.myGuildMemberInfo.guildGrade == 40)
                return eJoinState.JOIN_WAIT;
        }
        return eJoinState.NONE;
    }

    public override void DrawBG()
    {
        base.DrawBG();

        // Offsets are design units scaled by SCALE from the rect's centre x and top y; with SCALE
        // 1, mBG1 sits 296 left of centre and 11 down.
        TextureMgr.Instance.DrawInfo(mBG1, new UnityEngine.Vector2(mRect.center.x + (-296f * SCALE), mRect.y + (11f * SCALE)), new UnityEngine.Vector2(1f, 1f),
            UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawInfo(mBG2, new UnityEngine.Vector2(mRect.center.x + (-296f * SCALE), mRect.y + (248f * SCALE)), new UnityEngine.Vector2(1f, 1f),
            UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawInfo(mBG3, new UnityEngine.Vector2(mRect.center.x + (176f * SCALE), mRect.y + (11f * SCALE)), new UnityEngine.Vector2(1f, 1f),
            UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // State is read live here rather than from mJoinState, so a draw before the next Update
        // already follows GuildManager.
        switch (GetGuildJoinState())
        {
            case eJoinState.NONE:
               TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-295f * SCALE), mRect.y + (95f * SCALE),
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2279", false),
                    new UnityEngine.Color(1f, 1f, 1f, 0.8f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true);
                break;
            case eJoinState.JOIN_WAIT:

               TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-185 * SCALE), mRect.y + (30f* SCALE),
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2272", false),
                    UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true);

                TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-185 * SCALE), mRect.y + (53 * SCALE),
                    mGuildName,
                    gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true);

                // Formats the count as current/limit, for example 12 members of 30 gives "12/30".
                TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-417 * SCALE), mRect.y + (159 * SCALE),
                    string.Format("{0}/{1}", Singleton<GuildManager>.Instance.guildInfo.CurrentmemberCount, Singleton<GuildManager>.Instance.guildInfo.memberLimit),
                    gs.gsColor.Sand, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f, true);

                TextureMgr.Instance.DrawInfo(mGuildMark, new UnityEngine.Vector2(mRect.center.x + (-396 * SCALE), mRect.y), new UnityEngine.Vector2(1f, 1f),
                    UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
                break;
        }

        // With no child entries in the request scroll, a placeholder text is drawn over its area
        // instead.
        if (mRequestScroll.GetChildCount() == 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-298f * SCALE), mRect.y + (420f * SCALE),
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2289", false),
                new UnityEngine.Color(1f, 1f, 1f, 0.8f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true);
        }

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + (-455f * SCALE), mRect.y + (274f * SCALE),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2275", false),
            gs.gsColor.LightYellow, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + (14f * SCALE), mRect.y + (36f * SCALE),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2277", false),
            gs.gsColor.LightYellow, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true);
    }

    /// <summary>
    /// Only space characters are stripped, so "   " gives true while a string holding tabs or other
    /// whitespace gives false.
    /// </summary>
    public bool IsEmptyString(string str)
    {
        return string.IsNullOrEmpty(str.Replace(" ", string.Empty));
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // SetState runs before mJoinState is updated, and both calls read GuildManager afresh.
        if (mJoinState != GetGuildJoinState())
        {
            SetState();
            mJoinState = GetGuildJoinState();
        }

        // A finished keyboard with non-empty text is handled once: capped, searched if it is not
        // all spaces, then closed.
        if (m_keyboard != null && true == m_keyboard.done)
        {
            if (m_keyboard.text != string.Empty)
            {
                // Input is capped at 13 characters, so a 20-character entry is cut to its first 13
                // before the request.
                if (m_keyboard.text.Length > 13)
                {
                    m_keyboard.text = m_keyboard.text.Substring(0, 13);
                }

                // 길드명 검색
                if (!string.IsNullOrEmpty(m_keyboard.text) && false == IsEmptyString(m_keyboard.text))
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(m_keyboard.text.ToCharArray());
                }

                // 검색어 지우기
                m_strTitle = string.Empty;
                CloseKeyboard();
            }
        }
        else if (m_keyboard != null && true == m_keyboard.active)
        {
            // 글자 수 제한
            if (m_keyboard.text.Length > 13)
            {
                m_keyboard.text = m_keyboard.text.Substring(0, 13);
            }

            // While typing, the capped text is copied out so it is not lost if the keyboard closes
            // unfinished.
            m_strTitle = m_keyboard.text;
        }
    }

    /// <summary>
    /// Deactivates the keyboard before dropping the reference so the next OpenKeyboard creates a
    /// new one.
    /// </summary>
    public void CloseKeyboard()
    {
        if (m_keyboard != null)
        {
            m_keyboard.active = false;
            m_keyboard = null;
        }
    }

    public void OpenKeyboard()
    {
        // A new keyboard opens only when none is active, with autocorrection on, single line, not
        // secure, not alert, and a localized placeholder.
        if (m_keyboard == null || false == m_keyboard.active)
        {
            m_keyboard = UnityEngine.TouchScreenKeyboard.Open(m_strTitle, UnityEngine.TouchScreenKeyboardType.EmailAddress,
                true, false, false, false, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1631", true));
        }
    }

    /// <summary>
    /// Applies the live state: NONE hides the info and cancel buttons, while JOIN_WAIT shows them
    /// and loads the emblem and name for DrawBG.
    /// </summary>
    private void SetState()
    {
        switch (GetGuildJoinState())
        {
            case eJoinState.NONE:
                mBG1 = TaiManager.Instance.GetInfo("ios_guild_join_info_bg_02");

                mBtns[(int)eBtnAgrs.GUILD_JOINWAIT_CANCEL].Hide();
                mBtns[(int)eBtnAgrs.GUILD_INFO].Hide();
                break;
            case eJoinState.JOIN_WAIT:
                mBG1 = TaiManager.Instance.GetInfo("ios_guild_join_info_bg_01");

                mBtns[(int)eBtnAgrs.GUILD_JOINWAIT_CANCEL].Show();
                mBtns[(int)eBtnAgrs.GUILD_INFO].Show();

                // The emblem id is cast to int and mapped by GuildManager to an image name, then
                // resolved to a texture.
                mGuildMark = TaiManager.Instance.GetTexInfo(
                Singleton<GuildManager>.Instance.GetEmblemImgName((int)Singleton<GuildManager>.Instance.guildInfo.emblemId));

                mGuildName = CUtilPlugin.Instance.MakeString(Singleton<GuildManager>.Instance.guildInfo.guildName);

                break;
        }
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // args must exactly match an eBtnAgrs name, since Enum.Parse throws on any other string.
        switch ((eBtnAgrs)Enum.Parse(typeof(eBtnAgrs), args))
        {
            case eBtnAgrs.GUILD_CREATE:
                UI_GuildCreate createAskboard = new UI_GuildCreate(GuiManager.Instance.Canvas);
                break;
            case eBtnAgrs.GUILD_INFO:
                Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(Singleton<GuildManager>.Instance.guildInfo.guildName);
                break;
            case eBtnAgrs.GUILD_JOINWAIT_CANCEL:
                new UI_GuildJoinWaitCancel(GuiManager.Instance.Canvas, Singleton<GuildManager>.Instance.guildInfo);
                break;
            case eBtnAgrs.GUILD_SEARCH:
                OpenKeyboard();
                break;
            default:
                break;
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();

        // The reference is dropped without setting active to false, unlike CloseKeyboard.
        m_keyboard = null;
    }
}
