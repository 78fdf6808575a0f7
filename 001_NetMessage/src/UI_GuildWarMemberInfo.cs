/*
 * Builds a centered guild war member popup. The constructor sizes it around the ranking
 * background, adds a close button, and creates a member list whose reference is stored on
 * GuildWarMgr. Draw dims the entire screen, paints the background and a row of header labels, then
 * calls the base draw for children such as the list. The popup accepts every hit test yet reports
 * taps as unhandled, and on destroy it clears GuildWarMgr's popup field.
 */
using UnityEngine;

using NetMessage;

public class UI_GuildWarMemberInfo : GuiControl
{
    private TexInfo m_BG = TaiManager.Instance.GetInfo("ios_img_round_ranking_bg");

    public UI_GuildWarMemberInfo(GuiControl parent)
    {
        // Requests a rect 50 wider and taller than the background, e.g. 600x400 becomes 650x450.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, m_BG.Width + 50, m_BG.Height + 50);

        Init(parent, info);

        new UI_GuildMemberInfoCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -25, -25);

        // The list is offset 50,60 from the top-left and is 50 shorter than the background.
        Singleton<GuildWarMgr>.Instance.m_MemberListCtrl = new UI_GuildMemberListCtrl(this, TextureMgr.AlignOPT.LEFT_TOP, 50, 60,
            m_BG.Width, m_BG.Height - 50, false, false);
    }

    public override void Draw(Material mat)
    {
        float x = this.mRect.x + 10 * GuiControl.SCALE;
        float y = this.mRect.y + 37 * GuiControl.SCALE;

        // Drawn before the background so the dim sits underneath the popup.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(m_BG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", x + 73 * GuiControl.SCALE, y,
           string.Empty,
            Color.gray, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", x + 221 * GuiControl.SCALE, y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1950"),
            Color.gray, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", x + 392 * GuiControl.SCALE, y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1951"),
            Color.gray, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", x + 514 * GuiControl.SCALE, y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1952"),
            Color.gray, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", x + 603 * GuiControl.SCALE, y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1953"),
            Color.gray, TextureMgr.AlignOPT.CENTER_TOP);

        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Singleton<GuildWarMgr>.Instance.mGuildWarMemberInfoPopup = null;
    }

    public override bool IsContains(Vector2 pos)
    {
        // Claiming every position lets the popup cover the whole screen for hit tests.
        return true;
    }

    public override bool onTap_1(Vector2 position)
    {
        return false;
    }
}
