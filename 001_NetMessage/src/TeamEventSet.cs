/*
 * Describes one team event read from an XML row: its index, start and end times, reward time, the
 * two teams' names and outline colours, and the sprite or text keys for each screen element per
 * team. The constructor reads every attribute. ParseTime turns the time strings into DateTime
 * values, and ParseColor rescales the outline colours. TeamEventRewardType is declared here and
 * shared by missions, individual goals and the reward buttons.
 */
using System;
using System.Xml;
using UnityEngine;

public class TeamEventSet
{
    /// <summary>
    /// Members are matched against upper-cased XML text, so their names must stay upper case.
    /// </summary>
    public enum TeamEventRewardType
    {
        NONE = 0,
        ITEM = 1,
        GP = 2,
        STAR = 3,
        HEART = 4,
        PACKAGE = 5,
    }

    public int mIndex;

    public string mTeamName1 = string.Empty;
    public string mTeamName2 = string.Empty;

    public Color mTeam1OutLine = Color.clear;
    public Color mTeam2OutLine = Color.clear;

    public string mTitleName = string.Empty;

    public string mMailTitle = string.Empty;
    public string mMailDesc = string.Empty;

    public string mLobbyIcon = string.Empty;
    public string mBg = string.Empty;
    public string mTopTitleBg = string.Empty;

    public string mRankTeamBg1 = string.Empty;
    public string mRankTeamBg2 = string.Empty;

    public string mMyTeamTxtBg1 = string.Empty;
    public string mMyTeamTxtBg2 = string.Empty;

    public string mMyRankBg1 = string.Empty;
    public string mMyRankBg2 = string.Empty;

    public string mGaugeBg1 = string.Empty;
    public string mGaugeBg2 = string.Empty;

    public string mRewardWinBg1 = string.Empty;
    public string mRewardWinBg2 = string.Empty;

    public string mRouletteBg = string.Empty;
    public string mRouletteTable = string.Empty;

    public string mChooseTeam1 = string.Empty;
    public string mChooseTeam2 = string.Empty;

    public string mChooseTeamFlag1 = string.Empty;
    public string mChooseTeamFlag2 = string.Empty;

    public DateTime mSTime;
    public DateTime mETime;
    public int mRewardTime;

    public TeamEventSet(XmlNode node)
    {
        mIndex = int.Parse(node.Attributes["TeamEvent_Index"].Value);

        mSTime = ParseTime(node.Attributes["TeamEvent_Start"].Value);
        mETime = ParseTime(node.Attributes["TeamEvent_End"].Value);
        mRewardTime = int.Parse(node.Attributes["TeamEvent_RewardTime"].Value);

        mTeamName1 = node.Attributes["TeamEvent_TeamName1"].Value;
        mTeamName2 = node.Attributes["TeamEvent_TeamName2"].Value;

        // One colour variable serves both outlines. If OutLine2 is NONE, it keeps the value parsed
        // for OutLine1. If OutLine1 is NONE, Color.clear is passed on, and ParseColor turns it
        // into opaque black, not clear.
        Color color = Color.clear;
        string line = node.Attributes["TeamEvent_OutLine1"].Value;
        if (line.ToUpper() != "NONE")
        {
            gs.XMLUtil.ParseColor(line, ref color);
        }
        // The raw parsed colour is rescaled here before it is stored.
        mTeam1OutLine = ParseColor(color);

        line = node.Attributes["TeamEvent_OutLine2"].Value;
        if (line.ToUpper() != "NONE")
        {
            gs.XMLUtil.ParseColor(line, ref color);
        }
        mTeam2OutLine = ParseColor(color);

        mTitleName = node.Attributes["TeamEvent_TitleName"].Value;
        mMailTitle = node.Attributes["TeamEvent_MailTitle"].Value;
        mMailDesc = node.Attributes["TeamEvent_MailDesc"].Value;

        mLobbyIcon = node.Attributes["TeamEvent_LobbyIcon"].Value;
        mBg = node.Attributes["TeamEvent_Background"].Value;
        mTopTitleBg = node.Attributes["TeamEvent_TopBg"].Value;

        mRankTeamBg1 = node.Attributes["TeamEvent_ContributionBg_Team1"].Value;
        mRankTeamBg2 = node.Attributes["TeamEvent_ContributionBg_Team2"].Value;

        mMyTeamTxtBg1 = node.Attributes["TeamEvent_MyteamBg_Team1"].Value;
        mMyTeamTxtBg2 = node.Attributes["TeamEvent_MyteamBg_Team2"].Value;

        mMyRankBg1 = node.Attributes["TeamEvent_RankingBg_Team1"].Value;
        mMyRankBg2 = node.Attributes["TeamEvent_RankingBg_Team2"].Value;

        mGaugeBg1 = node.Attributes["TeamEvent_Bar_Team1"].Value;
        mGaugeBg2 = node.Attributes["TeamEvent_Bar_Team2"].Value;

        mRewardWinBg1 = node.Attributes["TeamEvent_Reward_Team1"].Value;
        mRewardWinBg2 = node.Attributes["TeamEvent_Reward_Team2"].Value;

        mRouletteBg = node.Attributes["TeamEvent_Roulette_Bg"].Value;
        mRouletteTable = node.Attributes["TeamEvent_Roulette_Table"].Value;

        mChooseTeam1 = node.Attributes["TeamEvent_ChooseTeamName1"].Value;
        mChooseTeam2 = node.Attributes["TeamEvent_ChooseTeamName2"].Value;

        mChooseTeamFlag1 = node.Attributes["TeamEvent_ChooseTeamFlag1"].Value;
        mChooseTeamFlag2 = node.Attributes["TeamEvent_ChooseTeamFlag2"].Value;
    }

    public Color ParseColor(Color beforeColor)
    {
        // Each channel is divided by 255, so values in the 0 to 255 range map to 0 to 1. The
        // three-argument Color constructor sets alpha to 1, so the source alpha is dropped. For
        // example, 255, 128, 0 becomes about 1, 0.502, 0.
        Color color = new Color(beforeColor.r / 255, beforeColor.g / 255, beforeColor.b / 255);
        return color;
    }

    public DateTime ParseTime(string strTime)
    {
        // NONE, 0 or an empty string gives DateTime tick 0. As an end time, that can never be
        // later than the current time in CurTeamEvent. The checks are case sensitive, so a
        // lowercase none reaches int.Parse and throws.
        if (strTime.Equals("NONE") || strTime.Equals("0") || strTime.Equals(string.Empty)) return new DateTime(0);

        // Space, underscore, colon and hyphen all act as separators, so YYYY-MM-DD hh:mm and
        // YYYY_MM_DD_hh_mm both give year, month, day, hour and minute. Fields after the fifth are
        // ignored. Fewer than five fields, or two separators in a row, make the parsing throw.
        char[] arr = { ' ', '_', ':', '-' };
        string[] arr_ymdhm = strTime.Split(arr);

        int year = int.Parse(arr_ymdhm[0]);
        int month = int.Parse(arr_ymdhm[1]);
        int day = int.Parse(arr_ymdhm[2]);
        int hour = int.Parse(arr_ymdhm[3]);
        int minute = int.Parse(arr_ymdhm[4]);

        int addDay = 0;
        // An hour of 24 or more rolls over to the next day, so day D at 25:10 becomes day D+1 at
        // 01:10. Only one day is added, so an hour of 48 or more still reaches the DateTime
        // constructor out of range and throws.
        if (hour >= 24)
        {
            addDay++;
            hour -= 24;
        }

        return new DateTime(year, month, day, hour, minute, 0).AddDays(addDay);
    }
}
