/*
 * Fills the result view from the current player's entry in SpecialGameRule. OnEnter runs
 * OnReflesh, which runs SetDatas, so each refresh rereads the current player, the hole and the
 * rule. The headline record is the remaining distance on near pin and the time otherwise. Each
 * round's panel sprite is picked from the grade SpecialGameRule gives that round. DoColose only
 * pops the view.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result view of one long putting or near pin hole of the current player: the hole's record
/// and one graded panel for each of the three rounds.
/// </summary>
public class SpecialGameRuleResult : UIAutoLinkBase
{
    public Text m_HoleTextTitle;
    public Text m_ResultText;
    public Text m_UserIdText;

    public Image m_MiddleBG1;
    public Image m_MiddleBG2;
    public Image m_MiddleBG3;

    public override void OnEnter()
    {
        base.OnEnter();
        OnReflesh();
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        SetDatas();
    }

    public void SetDatas()
    {
        CPlayer player = CPlayerManager.CurPlayerInstance();
        // With no current player, or no stored result under that name, SetDatas returns early and
        // the view keeps whatever it showed before.
        SpecialGameRuleHoleScores hallResult = player != null ? Singleton<SpecialGameRule>.Instance.GetHallResult(player.GetPlayerName()) : null;
        if (hallResult == null)
            return;

        eGAME_RULE rule = Singleton<RoomManager>.Instance.m_eCurrentInGameRule;
        int curHole = CTerrain.Instance().GetHoleNumber();
        if (m_UserIdText != null)
            m_UserIdText.text = player.GetPlayerName();
        if (m_HoleTextTitle != null)
            m_HoleTextTitle.text = curHole + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H");

        // Every rule other than NEAR_PIN uses the time record.
        int record = rule == eGAME_RULE.NEAR_PIN ? hallResult.GetHoleResultRemainDistRecord(curHole) : hallResult.GetHoleResultTimeRecord(curHole);
        if (m_ResultText != null)
            m_ResultText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3"), Singleton<SpecialGameRule>.Instance.ScoreToText(record, rule));

        // When this hole has no score data, the loop condition stops at once and all three panels
        // keep their old sprites.
        SpecialGameRuleScoreData data = hallResult.m_ListSpecialGameRuleScoreData.Find(_Value => _Value.m_nHoleNumber == curHole);
        Image[] panels = { m_MiddleBG1, m_MiddleBG2, m_MiddleBG3 };
        for (int i = 0; data != null && i < panels.Length; i++)
        {
            // Panel i shows round i, and the grade's enum value becomes the sprite name's last
            // digit: grade 2 gives ..._small_result_02.
            eSPECIAL_RULE_MODE_RESULT result = Singleton<SpecialGameRule>.Instance.GetResult(data.m_nRemainDistRecord[i], data.m_nTimeRecord[i], i);
            if (panels[i] != null)
                panels[i].sprite = UIManager.GetSprite("Custom_Match/Custom_longputting/ios_custom_long_small_result_0" + (int)result);
        }
    }

    public void DoColose()
    {
        UIManager.Instance.Pop(false);
    }
}
