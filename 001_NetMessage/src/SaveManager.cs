using UnityEngine;
using System.IO;
using System.Xml;

/// <summary>
/// What the client keeps on the device between runs, in PlayerPrefs under keys made per player
/// (MakeSaveKey): the game in progress, the continue count, the special-rule round time, event
/// match points and scores, the guild war opponent, the locker sort, the in-app gift receiver and
/// the level-up shops already offered.
/// </summary>
public class SaveManager : Singleton<SaveManager>
{
    public int TournamentContinueCount = 0;

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void EraseString(string key)
    {
        PlayerPrefs.DeleteKey(key);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A key of the local player's own: the name followed by the player's login id.
    /// </summary>
    public string MakeSaveKey(string name)
    {
        return name + "_" + Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
    }

    /// <summary>
    /// Keeps the game in progress (the hole results and the in-game item use) so that it can be
    /// resumed; bShot marks a save made right after a shot.
    /// </summary>
    public void SaveGame(bool bShot = false)
    {
        XmlDocument kXmlDoc = new XmlDocument();
        XmlElement kRoot = kXmlDoc.CreateElement("Game");
        kXmlDoc.AppendChild(kRoot);
        kRoot.SetAttribute("shot", bShot ? "1" : "0");
        kRoot.SetAttribute("hole", Singleton<GameHistoryManager>.Instance.GetCurrentHole().ToString());
        Singleton<GameHistoryManager>.Instance.SaveGame(kRoot);

        StringWriter kSw = new StringWriter();
        XmlTextWriter kXw = new XmlTextWriter(kSw);
        kXmlDoc.Save(kXw);
        SetString(MakeSaveKey("Game"), kSw.ToString());
    }

    public void EraseGame()
    {
        EraseString(MakeSaveKey("Game"));
    }

    public void IncContinueCount()
    {
        TournamentContinueCount++;
    }

    public void SaveContinueCount()
    {
        SetInt(MakeSaveKey("ContinueCount"), TournamentContinueCount);
    }

    /// <summary>
    /// Keeps the time the special-rule round allows, in milliseconds, for a restart of the last
    /// round; false stores the passing time of the rule.
    /// </summary>
    public void SaveSpecialRuleGameLastTime(bool bReset)
    {
        int allowTime = bReset ? 0 : (int)(SpecialGameRule.Instance.m_fPassingTime * 1000.0f);
        SetInt(MakeSaveKey("SpecialRuleGameLastTime"), allowTime);
    }

    public int LoadSpecialRuleGameLastTime()
    {
        return GetInt(MakeSaveKey("SpecialRuleGameLastTime"), (int)(SpecialGameRule.Instance.m_fPassingTime * 1000.0f));
    }

    public void SaveEventMatchPoint(int tournamentId, int point)
    {
        SetInt(MakeSaveKey("EventMatchPoint_" + tournamentId), point);
    }

    public int LoadEventMatchPoint(int tournamentId)
    {
        return GetInt(MakeSaveKey("EventMatchPoint_" + tournamentId), 0);
    }

    public void SaveEventMatchScore(int tournamentId, int score)
    {
        SetInt(MakeSaveKey("EventMatchScore_" + tournamentId), score);
    }

    public int LoadEventMatchScore(int tournamentId)
    {
        return GetInt(MakeSaveKey("EventMatchScore_" + tournamentId), 0);
    }

    public void SaveExperiencedEventMatch(int tournamentId)
    {
        SetInt(MakeSaveKey("EventMatchExperienced_" + tournamentId), 1);
    }

    public int LoadExperiencedEventMatch(int tournamentId)
    {
        return GetInt(MakeSaveKey("EventMatchExperienced_" + tournamentId), 0);
    }

    public void SaveViewPrepareOpening(int view)
    {
        SetInt(MakeSaveKey("GuildWarPrepareOpening"), view);
    }

    public void SaveViewFightOpening(int view)
    {
        SetInt(MakeSaveKey("GuildWarFightOpening"), view);
    }

    /// <summary>
    /// Keeps the guild war opponent so that the result screen can show the fight after the round.
    /// </summary>
    public void SaveGuildWarEnemyData()
    {
        GuildMemberListData kEnemy = Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer;
        SetString(MakeSaveKey("GuildWarEnemy"), kEnemy.m_nHubUniqueId + "," + new string(kEnemy.m_strLoginId) + "," + kEnemy.m_btGrade + "," + kEnemy.m_btLevel + "," + kEnemy.m_nIconId);
    }

    public void LoadGuildWarEnemyData()
    {
        string[] fields = GetString(MakeSaveKey("GuildWarEnemy"), string.Empty).Split(',');
        if (fields.Length < 5)
            return;
        GuildMemberListData kEnemy = Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer;
        long.TryParse(fields[0], out kEnemy.m_nHubUniqueId);
        kEnemy.m_strLoginId = fields[1].ToCharArray();
        byte.TryParse(fields[2], out kEnemy.m_btGrade);
        byte.TryParse(fields[3], out kEnemy.m_btLevel);
        int.TryParse(fields[4], out kEnemy.m_nIconId);
    }

    public void ResetGuildWarEnemyData()
    {
        Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer = new GuildMemberListData();
        EraseString(MakeSaveKey("GuildWarEnemy"));
    }

    /// <summary>
    /// The locker's last sort, or null when none was kept.
    /// </summary>
    public LockerSortingData LoadLockerSort()
    {
        string[] fields = GetString(MakeSaveKey("LockerSort"), string.Empty).Split(',');
        int sortType, sortOption;
        if (fields.Length < 2 || !int.TryParse(fields[0], out sortType) || !int.TryParse(fields[1], out sortOption))
            return null;
        LockerSortingData data = new LockerSortingData();
        data.mSortType = (eSortType)sortType;
        data.mSortOption = (eSortOption)sortOption;
        return data;
    }

    public void SaveInAppGift(string strNick)
    {
        SetString(MakeSaveKey("InAppGift"), strNick);
    }

    public string LoadInAppGift()
    {
        return GetString(MakeSaveKey("InAppGift"), string.Empty);
    }

    /// <summary>
    /// The level-up shop of a level is offered once: true the first time it is asked for.
    /// </summary>
    public bool IsPossibleLevelUpShop(int level)
    {
        string key = MakeSaveKey("LevelUpShop_" + level);
        if (GetInt(key, 0) != 0)
            return false;
        SetInt(key, 1);
        return true;
    }
}
