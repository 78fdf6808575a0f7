/*
 * Modal detail popup for the current world-rank competition. The constructor sizes it to its
 * background and adds a scrolling reward chart, an optional action button and a close button as
 * children. Draw paints the backgrounds and the competition's title and description, then calls
 * base.Draw so the children appear on top. The current competition is read on every frame, so it
 * must stay non-null while the popup exists.
 */
using UnityEngine;

public class UI_WorldRankScheduleDetail : GuiControl
{
    private TexInfo m_BG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
    private TexInfo m_BGScroll = TaiManager.Instance.GetInfo("ios_img_popup_chartbg");
    private TexInfo m_BGLine = TaiManager.Instance.GetInfo("ios_img_popup_bgline");

    public UI_WorldRankScheduleDetail(GuiControl parent, bool bShowBtn = true)
    {
        var SCALE = TextureMgr.Instance.SCALE;

        OriginalInfo pInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, m_BG.Width, m_BG.Height);
        Init(parent, pInfo);

        // The scroll area is 86 units narrower and 17 shorter than the chart background, placed 90
        // units down so it sits inside the frame drawn at 82.
        new UI_SelectWorldRankBoardDescScrollY(this, TextureMgr.AlignOPT.CENTER_TOP,
            0, 90, m_BGScroll.Width - 86, m_BGScroll.Height - 17);

        // With bShowBtn false the chart shows without the action button; the close button is added
        // either way.
        if (bShowBtn == true)
        {
            // 버튼 
            new UI_WorldRankScheduleDetailBnt(this, TextureMgr.AlignOPT.CENTER_BOT,
                0, 30, ConstEHeader.EHTYPE.ePOPUP_WORLDRANK, Singleton<WorldRankManager>.Instance.CurrentConpetition);
        }

        // 닫기 
        new UI_WorldRankScheduleDetaiCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, 329, -230);
    }

    public override void Draw(Material mat)
    {
        var SCALE = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(m_BGScroll, mRect.x + 33 * SCALE, mRect.y + 82 * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(m_BGLine, mRect.center.x, mRect.y + 440 * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The title is drawn 53 units down at 1.4 size, and the description at 404, just above the
        // divider line at 440.
        TextureMgr.Instance.DrawFont("font20",mRect.center.x,
            mRect.y + 53 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText( Singleton<WorldRankManager>.Instance.CurrentConpetition.m_strTitleName, false),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x,
            mRect.y + 404 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<WorldRankManager>.Instance.CurrentConpetition.m_strDesc, false),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Back and gamepad-button-0 releases return true, marking them as handled, yet nothing
        // here closes the popup; other keys return false.
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            return true;
        }

        return false;
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
}
