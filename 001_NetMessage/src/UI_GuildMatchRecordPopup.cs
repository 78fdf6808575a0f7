/*
 * Shows a modal popup that puts the player's guild-match record in an upper row and their latest
 * play result in a lower row. The constructor loads its textures and sizes itself to the
 * background image, centred on the canvas. It then adds Close and OK buttons, publishes itself
 * through the static Instance and sends the guild-match rank request. Draw caches nothing: it
 * reads GuildMatchMgr, ResultViewData and ResultData on every frame, so whatever those hold when a
 * frame is drawn is shown. The Close button, the OK button, the back key and gamepad button 0 all
 * destroy the popup, and onDestroy clears Instance again.
 */
using gs;
using NetMessage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UI_GuildMatchRecordPopup : GuiControl
{
    TexInfo mBGImg = null;
    TexInfo mTitleImg = null;
    TexInfo mSubBG = null;
    TexInfo mSubBG2 = null;
    TexInfo mProfileTex = null;
    TexInfo mProfileTexHub = null;
    TexInfo mGradeTex = null;
    TexInfo mGradeBGTex = null;
    TexInfo mNationTex = null;

    /// <summary>
    /// Points at the most recently constructed popup; it is set at the end of the constructor and
    /// reset to null in onDestroy.
    /// </summary>
    public static UI_GuildMatchRecordPopup Instance = null;

    public UI_GuildMatchRecordPopup()
    {
        // The placeholder photo and the HUB2 picture of the same user are drawn at the same spot,
        // with the HUB2 one on top.
        mProfileTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        mProfileTexHub = HUB2.GetUserInfoFromWWW(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId);
        mNationTex = TaiManager.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);

        mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_dailybonus_bg");
        mTitleImg = TaiManager.Instance.GetInfo("guild_match_best_head");
        mSubBG = TaiManager.Instance.GetInfo("guild_match_best_bg");
        mSubBG2 = TaiManager.Instance.GetInfo("guild_match_best_bar");

        // The popup rectangle has exactly the background's size, centred with zero offset; Init
        // must run before the buttons are created so they are placed against an initialized
        // parent.
        OriginalInfo rcResult = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBGImg.Width, mBGImg.Height);
        Init(GuiManager.Instance.Canvas, rcResult);
        

        // The last string of each button is the event name that RunEvent switches on.
        new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -26, ValueTester.GetValue(3));
        new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_817"), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 40);
     
        // Instance is assigned before the request is sent, so the popup is already reachable by
        // the time the request goes out.
        Instance = this;

        Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MATCH_MY_RANK();
    }

    /// <summary>
    /// Reporting every point as inside makes the popup take the whole screen as its area, so it
    /// behaves as modal.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    public override void Draw(Material mat)
    {

        // Dims the entire screen with black at 30% alpha before the panel is drawn over it.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        // Every offset is in layout units multiplied by SCALE; with SCALE 1.5, for example, the
        // title's top sits 42 pixels below the panel's top.
        TextureMgr.Instance.DrawInfo(mTitleImg, mRect.center.x, mRect.y + 28*SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mSubBG, mRect.center.x, mRect.y + 90*SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mSubBG2, mRect.center.x, mRect.y + 142 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mSubBG2, mRect.center.x, mRect.y + 300 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        // Column headers of the upper row at x 282, 472 and 608; the lower row repeats them but
        // places the third column at 599.
        TextureMgr.Instance.DrawFont("font20", mRect.x+282*SCALE, mRect.y+159*SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1848") , Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 472*SCALE, mRect.y + 159*SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1849") , Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 608*SCALE, mRect.y + 159*SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1850"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);

        // Upper row in orange: nickname, then the guild-match score and point from GuildMatchMgr.
        TextureMgr.Instance.DrawFont("font20", mRect.x+240*SCALE, mRect.y+209*SCALE, Singleton<RoomManager>.Instance.MyPlayer.m_strNick, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 472*SCALE, mRect.y + 209 * SCALE, Singleton<GuildMatchMgr>.Instance.mMyScore.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 608 * SCALE, mRect.y + 209 * SCALE, Singleton<GuildMatchMgr>.Instance.mMyPoint.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 282 * SCALE, mRect.y + 317 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1848"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 472 * SCALE, mRect.y + 317 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1849"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 599 * SCALE, mRect.y + 317 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1850"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);

        // Lower row in white: the same nickname, with the total score from ResultViewData and the
        // play point from ResultData.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 240 * SCALE, mRect.y + 365 * SCALE, Singleton<RoomManager>.Instance.MyPlayer.m_strNick, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 472 * SCALE, mRect.y + 365 * SCALE, Singleton<ResultViewData>.Instance.TotalScore.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 599 * SCALE, mRect.y + 365 * SCALE, Singleton<ResultData>.Instance.kResultData.data.playPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);

        // The profile images are drawn at half scale and centred on the row's avatar spot.
        TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.x + 190 * SCALE, mRect.y + 207 * SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.x + 190 * SCALE, mRect.y + 207 * SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The grade badge is looked up once per frame and shared by both rows; if it is null, the
        // badge and level text are skipped in both rows.
        TexInfo temp = TextureMgr.Instance.GetGradeRankingBG((NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
        if(temp != null)
        {
            TextureMgr.Instance.DrawInfo(temp, new Vector2(mRect.x + 163 * SCALE, mRect.y + 222 * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            // The level text is placed one unit left and one unit lower than the badge centre
            // (162,223 against 163,222).
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 162*SCALE, mRect.y + 223 * SCALE, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        }
        
        TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.x + 190 * SCALE, mRect.y + 364 * SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.x + 190 * SCALE, mRect.y + 364 * SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        if (temp != null)
        {
            TextureMgr.Instance.DrawInfo(temp, new Vector2(mRect.x + 163 * SCALE, mRect.y + 382 * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 162 * SCALE, mRect.y + 383*SCALE, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        }
        // Base drawing comes last, so the child buttons appear above the panel.
        base.Draw(mat);
    }
    /// <summary>
    /// Close and OK behave the same way; any other event name goes to the base handler.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        switch (args)
        {
            case "Close":
                {
                    Destroy();
                }
                break;
            case "OK":
                {
                    Destroy();
                }
                break;
            default:
                base.RunEvent(sender, args);
                break;
        }
    }

    #region [KeyEvent]
    /// <summary>
    /// Releasing the back key or gamepad button 0 closes the popup and reports the key as handled;
    /// other keys return false and are not consumed.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        switch (e.keyType)
        {
            case KeyEventType.BackKey_Up:
            case KeyEventType.GamepadButton0_Up:
                {
                    Destroy();
                    return true;
                }
        }

        return false;
    }
    #endregion

    public override void onDestroy() 
    {
        // Clearing Instance stops later code from reaching a destroyed popup.
        Instance = null;
        base.onDestroy();
    }
}
