using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ranking page of an event match: one row (UI_EventMatchRankingBase) per ranked player of
/// EventMatchManager's list, 60 apart, the player's own row below and the page's close button. Refresh rebuilds
/// them (after the players' profiles arrive).
/// </summary>
public class UI_EventMatchRankingPage : GuiControl
{
    public static UI_EventMatchRankingPage Instance = null;
    public const int MAX_ROW = 7;

    public UI_EventMatchRankingPage(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        Instance = this;
        Init(parent, TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey));
        Refresh();
    }

    public void Refresh()
    {
        foreach (GuiControl child in new List<GuiControl>(mChildren))
            if (child != null)
                child.Destroy(false);

        List<EventMatchPlayerInfo> players = Singleton<EventMatchManager>.Instance.ListPlayer;
        for (int i = 0; i < players.Count && i < MAX_ROW; i++)
        {
            UI_EventMatchRankingBase row = new UI_EventMatchRankingBase(this, players[i]);
            row.SetPosition(mRect.x, mRect.y + 60 * i * SCALE);
        }
        new UI_EventMatchRankingBase(this, Singleton<EventMatchManager>.Instance.CurrentCompetitionMyPlayerRank, true);
        new UI_EventMatchRewardTableCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
            Instance = null;
    }
}
