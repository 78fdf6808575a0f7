using UnityEngine;
using gs;

/// <summary>
/// Reward popup after a custom competition round: the place (or the team's win) and the reward
/// of the round's scale, which the server pays.
/// </summary>
public class UI_CustomMatch_RoundRewardPopup : UIBase
{
    public UIText m_txtRank;
    public UIText m_txtReward;

    public int m_iTournamentID;
    public CUSTOMCONPETITION_SCALE m_eScale;
    public int m_iRank;
    public bool m_bWin;

    public void Init(int iTournamentID, string strTitle, CUSTOMCONPETITION_SCALE eScale, int iRank, bool bWin)
    {
        m_iTournamentID = iTournamentID;
        m_eScale = eScale;
        m_iRank = iRank;
        m_bWin = bWin;

        if (m_txtRank != null)
            m_txtRank.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), iRank);

        if (m_txtReward != null)
            m_txtReward.text = Singleton<LocalizedMgr>.Instance.GetLocalText(bWin ? "CustomMatch_Win" : "CustomMatch_Lose");
    }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
    }
}
