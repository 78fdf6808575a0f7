using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of the round's players shown on the loading screen between holes of a multiplayer
/// game: ranked by the total after the last hole played, or in room order before the first.
/// </summary>
public class InGamePlayListMgr : Singleton<InGamePlayListMgr>
{
    public UI_LoadingPlayerList CreateLoadingPlayerList(GuiControl parent)
    {
        return new UI_LoadingPlayerList(parent);
    }

    /// <summary>
    /// One line a player: rank, nick and the total against par ("E" for even). Before any hole
    /// result, the rank and total are blank.
    /// </summary>
    public List<string[]> MakeLines()
    {
        List<string[]> lines = new List<string[]>();
        GameHistoryManager history = Singleton<GameHistoryManager>.Instance;
        HoleResult last = history.GetHoleResult(history.GetPrevHole(CEngine.Instance.m_nHoleNumber));
        if (last != null && last.m_lstRankResult.Count > 0)
        {
            foreach (HoleResultData data in last.m_lstRankResult)
            {
                NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByLoginId(data.loginId);
                string nick = (player != null) ? player.m_strNick : data.loginId;
                lines.Add(new string[] { data.holeResult.ToString(), nick, ScoreText(data.shTotalScore) });
            }
            return lines;
        }
        for (NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayer(); player != null; player = Singleton<RoomManager>.Instance.GetNextPlayer())
        {
            lines.Add(new string[] { string.Empty, player.m_strNick, string.Empty });
        }
        return lines;
    }

    public static string ScoreText(int score)
    {
        if (score == 0)
            return "E";
        return (score > 0) ? "+" + score : score.ToString();
    }
}

public class UI_LoadingPlayerList : GuiControl
{
    private const float LINE_HEIGHT = 34f;
    private List<string[]> m_lines;

    public UI_LoadingPlayerList(GuiControl parent)
    {
        m_lines = Singleton<InGamePlayListMgr>.Instance.MakeLines();
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 150f, 500f, LINE_HEIGHT * Mathf.Max(1, m_lines.Count));
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        for (int i = 0; i < m_lines.Count; i++)
        {
            float y = mRect.y + i * LINE_HEIGHT * scale;
            TextureMgr.Instance.DrawFont("font20", mRect.x + 40 * scale, y, m_lines[i][0], Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 90 * scale, y, m_lines[i][1], Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width - 40 * scale, y, m_lines[i][2], Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }
        base.Draw(mat);
    }
}
