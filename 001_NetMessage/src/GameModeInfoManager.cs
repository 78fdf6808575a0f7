/*
 * Reads the game mode entries of GAMEDATA/GameModeScript once, when the singleton is built, into
 * one master list kept in data order. The master list holds every valid, unique entry and backs
 * both the lookups by mode and the first/next walk. The two public lists hold only active entries,
 * split by the competition flag. GetGameMode turns a tournament game type and game mode into a
 * board mode, whose entry GetGameModeInfo can then fetch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// The game modes of the lobby's mode board (GAMEDATA/GameModeScript), in data order, split into
/// the normal list (top) and the competition list (bottom).
/// </summary>
public class GameModeInfoManager : Singleton<GameModeInfoManager>
{
    /// <summary>
    /// Every valid entry, active or not, so a lookup still finds modes that are hidden from the
    /// board.
    /// </summary>
    private List<GameModeInfo> m_lstGameModeInfo = new List<GameModeInfo>();
    /// <summary>
    /// Cursor shared by GetFirstGameModeInfo and GetNextGameModeInfo, so starting a second walk
    /// midway resets the first one.
    /// </summary>
    private int m_iIter = 0;

    public List<GameModeInfo> ListGameModeInfoNormal = new List<GameModeInfo>();
    public List<GameModeInfo> ListGameModeInfoCompetition = new List<GameModeInfo>();

    public GameModeInfoManager()
    {
        Parse("GAMEDATA/GameModeScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc xmlDoc = new XMLDoc(strFile);
        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/GameMode_Set/GameMode_Info"))
        {
            GameModeInfo kInfo = new GameModeInfo();
            if (!kInfo.Parse(kNode as XmlElement))
            {
                Debug.LogError("Invalid GameMode");
                continue;
            }
            // The lookup scans only the entries already added, so the first entry of a mode wins
            // and later ones are logged and dropped.
            if (GetGameModeInfo(kInfo.m_mode) != null)
            {
                Debug.LogError("Duplicated GameMode[" + kInfo.m_mode + "]");
                continue;
            }

            m_lstGameModeInfo.Add(kInfo);
            // Inactive entries stay in the master list but reach neither board list.
            if (!kInfo.m_bActive)
                continue;
            if (kInfo.m_bCompetition)
                ListGameModeInfoCompetition.Add(kInfo);
            else
                ListGameModeInfoNormal.Add(kInfo);
        }
        // Returns true even when every entry was skipped.
        return true;
    }

    public GameModeInfo GetGameModeInfo(GameModeInfo.eGAME_MODE_INFO eMode)
    {
        // Linear scan that returns null when no entry has this mode.
        return m_lstGameModeInfo.Find(rx => rx.m_mode == eMode);
    }

    public GameModeInfo GetGameModeInfo(int iMode)
    {
        // The int is cast as it is, so a value with no entry gives null.
        return GetGameModeInfo((GameModeInfo.eGAME_MODE_INFO)iMode);
    }

    public GameModeInfo GetFirstGameModeInfo()
    {
        m_iIter = 0;
        return GetNextGameModeInfo();
    }

    public GameModeInfo GetNextGameModeInfo()
    {
        if (m_iIter >= m_lstGameModeInfo.Count)
            return null;
        // The post-increment hands out the entry and then moves the cursor. Past the end, every
        // call returns null until GetFirstGameModeInfo resets the cursor.
        return m_lstGameModeInfo[m_iIter++];
    }

    /// <summary>
    /// The mode the user entered; the analytics stand-in keeps it.
    /// </summary>
    public void ClickMode(GameModeInfo.eGAME_MODE_INFO eMode)
    {
        Singleton<FlurryManager>.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, eMode.ToString(), "GameMode");
    }

    /// <summary>
    /// The board mode a tournament of this game type and game mode is played in.
    /// </summary>
    public GameModeInfo.eGAME_MODE_INFO GetGameMode(gs.Tournament.GAME_TYPE eType, eGAME_MODE_ eMode)
    {
        // The checks run in order and the first match wins, so the tournament checks come before
        // the plain PvP ones. For example, a PVPTOURNAMENT mode with a PVP game type gives
        // eGAME_MODE_PVPTOURNAMENT.
        if (eMode == eGAME_MODE_.MODE_PVPTOURNAMENTMATCH || eMode == eGAME_MODE_.PVPTOURNAMENT || eType == gs.Tournament.GAME_TYPE.PVP_TOURNAMENT)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT;
        if (eMode == eGAME_MODE_.MODE_PVPMATCH || eMode == eGAME_MODE_.GAME_MODE_PVP1 || eType == gs.Tournament.GAME_TYPE.PVP)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH;
        if (eType == gs.Tournament.GAME_TYPE.GAMETYPE_SKINS || eType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH;
        if (eType == gs.Tournament.GAME_TYPE.WORLD_TOUR)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR;
        if (eType == gs.Tournament.GAME_TYPE.WORLD_RANK_MATCH || eType == gs.Tournament.GAME_TYPE.WORLD_CONFERENCE)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING;
        if (eType == gs.Tournament.GAME_TYPE.GRAND_CHAMPION || eType == gs.Tournament.GAME_TYPE.GRAND_FINAL_MATCH_18)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION;
        if (eType == gs.Tournament.GAME_TYPE.FRIENDLY_MATCH)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH;
        if (eType == gs.Tournament.GAME_TYPE.GAME_TYPE_FRIENDSINVITE)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE;
        if (eType == gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND;
        if (eType == gs.Tournament.GAME_TYPE.eGT_GUILDMATCH || eType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE)
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GUILDWAR;
        // Asked only after every named type, so those types never reach the custom check.
        if (Singleton<RoomManager>.Instance.IsCustomMatch(eType))
            return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CUSTOM;
        // Any type that no check above took falls through to career.
        return GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER;
    }

    /// <summary>
    /// Hearts a round of this many holes costs (GAMEDATA/RewardData).
    /// </summary>
    public int GetNeedHeart(int iHole, gs.Tournament.GAME_TYPE eType, eGAME_MODE_ eMode)
    {
        return CRewardData.Instance.GetNeedHeart(iHole, eType, eMode);
    }
}
