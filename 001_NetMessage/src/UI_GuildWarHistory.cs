/*
 * Builds a full-screen guild war history popup for the guild passed in. The constructor sizes it
 * to the screen and keeps the guild info and parent. CreateUI then adds a
 * UI_MyGuildWarHistoryPanel child and a close button. Draw dims the screen, draws the board
 * background and title, then calls the base Draw.
 */
using UnityEngine;
using NetMessage;

public class UI_GuildWarHistory : GuiControl
{
    //멤버변수
    //길드
    public bool mIsMaster = false;
    //UI
    private TexInfo mBGImg;
    private string mCenterText = string.Empty;
    private string mTitle = string.Empty;
    public Rect mListCtrlXRect;
    //대전 이력 정보
    public NetMessage.GUILDINFO mGuildinfo;

    GuiControl mParent;

    public UI_TextBtn mGuildWarJoinButton;

    public UI_GuildWarHistory(GuiControl parent, NetMessage.GUILDINFO guildinfo )
    {
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, Screen.width, Screen.height);
        Init(parent, rect);
        mGuildinfo = guildinfo;
        mParent = parent;
        CreateUI();
    }

    public void CreateUI()
    {       
        mBGImg = TaiManager.Instance.GetInfo("club_board_info");

        string strMasterName = CUtilPlugin.Instance.MakeString(mGuildinfo.guildMasterName);
        // The nickname must equal the converted master name exactly.
        mIsMaster = (Singleton<RoomManager>.Instance.MyPlayer.m_strNick == strMasterName);

        mCenterText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2098");
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2080");

        new UI_MyGuildWarHistoryPanel(this, 0, 20);

        new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close",
              TextureMgr.AlignOPT.CENTER_MID, 405, -250);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // The button's "Close" command is handled before the event reaches the base.
        if (args == "Close")
        {
            Destroy(false);
        }
        base.RunEvent(sender, args);
    }

    /// <summary>
    /// Returns true for every position, so hit tests against this popup succeed anywhere on screen.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }


    public override void onDestroy()
    {
        base.onDestroy();
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(mBGImg, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + (-236) * SCALE, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f);

        base.Draw(mat);
    }
}
