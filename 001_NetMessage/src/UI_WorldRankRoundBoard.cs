using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board of the world-rank round result overlay: the round's players (WorldRankManager's
/// RoundPlayerList) one line each, rank, nickname and rank points, highest first as the server
/// sent them. Lines beyond MAX_LINE are not drawn.
/// </summary>
public class UI_WorldRankRoundBoard : GuiControl
{
    public const int MAX_LINE = 10;
    TexInfo m_ImgBG = TaiManager.Instance.GetInfo("ios_img_ranking_bg_new");

    public UI_WorldRankRoundBoard(GuiControl parent)
    {
        float w = (m_ImgBG != null ? m_ImgBG.Width : 900) * SCALE;
        float h = (m_ImgBG != null ? m_ImgBG.Height : 500) * SCALE;
        Init(parent, TextureMgr.AdjRect(new Rect(Screen.width / 2 - w / 2, Screen.height / 2 - h / 2, w, h)));
    }

    public override void Draw(Material mat)
    {
        if (m_ImgBG != null)
            TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);

        List<WorldRankPlayerInfo> players = Singleton<WorldRankManager>.Instance.RoundPlayerList;
        if (players == null)
            return;
        for (int i = 0; i < players.Count && i < MAX_LINE; i++)
        {
            WorldRankPlayerInfo p = players[i];
            float y = mRect.y + (60 + 36 * i) * SCALE;
            TextureMgr.Instance.DrawFont("font20", mRect.x + 80 * SCALE, y, ((int)p.m_iWorldRank).ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 160 * SCALE, y, p.m_strNick, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax - 80 * SCALE, y, p.m_iRankPoint.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false);
        }
    }
}
