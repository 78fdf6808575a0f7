using UnityEngine;
using NetMessage;

/// <summary>
/// Banner over the result board of a PvP tournament round: won or lost, the tournament round and
/// the winner's login id.
/// </summary>
public class UI_PVPTournamentResultBG : GuiControl
{
    private eHOLE_RESULT m_eResult;
    private int m_iTournamentIndex;
    private string m_strLoginID;

    public UI_PVPTournamentResultBG(GuiControl parent, eHOLE_RESULT eResult, int iTournamentIndex, string strLoginID)
    {
        m_eResult = eResult;
        m_iTournamentIndex = iTournamentIndex;
        m_strLoginID = strLoginID ?? string.Empty;
        Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0, 20, 600, 80));
    }

    public bool IsWin
    {
        get { return m_eResult == eHOLE_RESULT.WINNER; }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        string strResult = Singleton<LocalizedMgr>.Instance.GetLocalText(IsWin ? "PVPTournament_Win" : "PVPTournament_Lose");
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, string.Format("{0} ({1}) {2}", strResult, m_iTournamentIndex, m_strLoginID), IsWin ? gs.gsColor.Gold : Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
