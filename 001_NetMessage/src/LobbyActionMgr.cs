using UnityEngine;
using NetMessage;

/// <summary>
/// What the player has picked in the lobby (game mode, tournament, division, round) and the lobby
/// controls that other screens update. SaveSelectData keeps the picks for the next start.
/// </summary>
public class LobbyActionMgr : Singleton<LobbyActionMgr>
{
    public enum SELECT_GAME_MODE
    {
        TOUR,
        WORLDRANK,
        GAMBLE,
    }

    public int mLastPlayGameMode = 0;
    public gs.Tournament.MAINMODE_TYPE mModeType;
    public Tournament SelectTournament = null;
    public int SelectGameIndex = 0;
    public int SelectRoundIndex = -1;
    public int DivisionID = 0;
    public bool mTournamentExit = false;
    public int mSelectLobbyTap = 0;

    public UI_SelectGameBoard mSeletGameBoard = null;
    public UI_MainJoinHubBenefitMsgBox mUIJoinHubBenefitMsgBox = null;
    public UI_Ranking mUIRanking = null;
    public UI_LobbyRightBorder LobbyRightBorder = null;
    public UI_LobbyBottom LobbyBottom = null;

    private const string KEY_LAST_PLAY_GAME_MODE = "LobbyLastPlayGameMode";
    private const string KEY_SELECT_GAME_INDEX = "LobbySelectGameIndex";
    private const string KEY_DIVISION_ID = "LobbyDivisionID";

    public LobbyActionMgr()
    {
        mLastPlayGameMode = PlayerPrefs.GetInt(KEY_LAST_PLAY_GAME_MODE, 0);
        SelectGameIndex = PlayerPrefs.GetInt(KEY_SELECT_GAME_INDEX, 0);
        DivisionID = PlayerPrefs.GetInt(KEY_DIVISION_ID, 0);
    }

    public void SaveSelectData()
    {
        PlayerPrefs.SetInt(KEY_LAST_PLAY_GAME_MODE, mLastPlayGameMode);
        PlayerPrefs.SetInt(KEY_SELECT_GAME_INDEX, SelectGameIndex);
        PlayerPrefs.SetInt(KEY_DIVISION_ID, DivisionID);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The stage of a world career tournament as shown to the player, counted from 1.
    /// </summary>
    public string GetStageIndex(Tournament tour)
    {
        if (tour == null)
            return string.Empty;

        // a world career stage shows its own index (WorldCareerScript's Stage_Index)
        if (tour.IsWorldCareer() && Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo != null)
            return Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_nStageIndex.ToString();

        return (tour.m_iStageforWC + 1).ToString();
    }

    public void ClickActionTapBtn(int tap)
    {
        mSelectLobbyTap = tap;
    }

    /// <summary>
    /// Shows the given player in the lobby's bottom bar.
    /// </summary>
    public void SetLobbyBottom(string name, string nationalCode, int level, eCHAR_GRADE grade, long hubUniqueId, int iconId)
    {
        if (LobbyBottom == null)
            return;

        LobbyBottom.SetName(name);
        LobbyBottom.SetNation(nationalCode);
        LobbyBottom.mLevel = level;
        LobbyBottom.SetGrade(grade);
        LobbyBottom.SetHubId(hubUniqueId);
        LobbyBottom.SetIcons(iconId);
    }

    public void DestroyJoinHubBenefitMsgBox()
    {
        if (mUIJoinHubBenefitMsgBox == null)
            return;

        mUIJoinHubBenefitMsgBox.Destroy(false);
        mUIJoinHubBenefitMsgBox = null;
    }
}
