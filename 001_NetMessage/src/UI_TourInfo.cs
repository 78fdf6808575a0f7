using UnityEngine;

/// <summary>
/// Entry popup of a tour round, opened from the round board: the round's tournament and the fee
/// button of the round's try (UI_TourInfoBnt starts the game).
/// </summary>
public class UI_TourInfo : GuiControl
{
    TexInfo m_ImgBG = TaiManager.Instance.GetInfo("ios_popup_bg_01");
    TourRound m_Round;

    public UI_TourInfo(GuiControl parent, TourRound round)
    {
        m_Round = round;
        // its own size, which holds its children (the round's name at its top, the fee button above its bottom)
        float w = 600 * SCALE;
        float h = 400 * SCALE;
        Init(parent, TextureMgr.AdjRect(new Rect(Screen.width / 2 - w / 2, Screen.height / 2 - h / 2, w, h)));

        new UI_TourFeeInfoCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -20, 0);

        if (m_Round == null)
            return;

        // The fee of this try only: a round played before (TourRoundPlayer.m_bPlay) is tried again.
        TourFee fee = Singleton<TourManager>.Instance.GetFeeInfo(m_Round, m_Round.m_kMyPlayer.m_bPlay ? 2 : 1);
        if (fee != null)
            new UI_TourInfoBnt(this, 0f, 40f, fee);
    }

    public override void Draw(Material mat)
    {
        if (m_ImgBG != null)
            TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
        if (m_Round != null)
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 60 * SCALE, m_Round.m_kTournament != null ? Singleton<LocalizedMgr>.Instance.GetLocalText(m_Round.m_kTournament.m_strName) : string.Empty, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false);
    }
}
