using UnityEngine;
using System;
using System.Xml;
using NetMessage;
using gs;

/// <summary>
/// A computer-played opponent (NPC, friend or guild stand-in): a room player with no client of
/// its own; its shots come from the shot scripts and its hole scores from its data.
/// </summary>
public class NetAIPlayer : NetPlayerBase
{
    // 홀별 스코어 (파 기준)
    public int[] m_iHoleScore = new int[CConst.MAX_HOLE_COUNT];
    public SpecialRulesAiData m_SpecialRulesAiData = new SpecialRulesAiData();

    public NetAIPlayer()
        : base(new JOIN_INFO(), 0)
    {
        joinInfo.aiPlayer = true;
    }

    /// <summary>
    /// Reads an NPC from its script element: the player values and its score on each hole.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        if (!Load(kElement))
            return false;

        string scores = kElement.GetAttribute("holeScore");
        if (!string.IsNullOrEmpty(scores))
        {
            string[] s = scores.Split(',');
            for (int i = 0; i < s.Length && i < m_iHoleScore.Length; i++)
                int.TryParse(s[i], out m_iHoleScore[i]);
        }
        return true;
    }

    public object Clone()
    {
        NetAIPlayer ai = (NetAIPlayer)MemberwiseClone();
        // The join info is the player's own: each clone gets a copy so room ids do not mix.
        JOIN_INFO join = new JOIN_INFO();
        join.hubUniqueId = joinInfo.hubUniqueId;
        join.uniqueId = joinInfo.uniqueId;
        join.playerIndex = joinInfo.playerIndex;
        join.loginId = (char[])joinInfo.loginId.Clone();
        join.charType = joinInfo.charType;
        join.grade = joinInfo.grade;
        join.level = joinInfo.level;
        join.ability = (short[])joinInfo.ability.Clone();
        join.baseBody = (short[])joinInfo.baseBody.Clone();
        join.aiPlayer = true;
        ai.joinInfo = join;
        ai.m_iHoleScore = (int[])m_iHoleScore.Clone();
        return ai;
    }
}
