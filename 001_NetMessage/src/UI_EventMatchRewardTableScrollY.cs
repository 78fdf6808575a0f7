/*
 * Draws one text line per reward entry of the current competition every frame, looking up the
 * table in EventMatchManager.m_dicReward by the competition's reward index. Ranks are left-aligned
 * and rewards right-aligned across the control's width, each line LINE_HEIGHT scaled pixels below
 * the last.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward rows of the selected event, one line each: ranks and rewards.
/// </summary>
public class UI_EventMatchRewardTableScrollY : GuiControl
{
    private const float LINE_HEIGHT = 34f;

    public UI_EventMatchRewardTableScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        EventMatchCompetitionInfo kCompetition = Singleton<EventMatchManager>.Instance.CurrentCompetition;
        List<EventMatchRewardInfo> lstReward;
        // With no competition, or no table for its index, only the children are drawn.
        if (kCompetition == null || !Singleton<EventMatchManager>.Instance.m_dicReward.TryGetValue(kCompetition.m_iRewardIndex, out lstReward))
            return;

        float y = mRect.y;
        foreach (EventMatchRewardInfo kReward in lstReward)
        {
            string rank = string.Format("{0} - {1}", kReward.m_iStartRank, kReward.m_iEndRank);
            // An entry for ranks 1 to 3 paying 100 shows "1 - 3" and the localized first reward
            // type with "x100"; only the first reward is shown.
            string reward = string.Format("{0} x{1}", Singleton<LocalizedMgr>.Instance.GetLocalText(kReward.m_eRewardType1.ToString()), kReward.m_iRewardCount1);
            TextureMgr.Instance.DrawFont("font20", mRect.x, y, rank, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax, y, reward, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            y += LINE_HEIGHT * SCALE;
        }
    }
}
