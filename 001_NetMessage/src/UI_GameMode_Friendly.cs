/*
 * Drives the friendly-match button. SetData and each OnUpdate show the player's longest driver
 * distance, formatted by the unit manager. CheckCondition locks the cell and clears its lock text
 * during an extra bundle download or in the tutorial menu. Once the cell is open and no
 * network-status message applies, OnModeEnter records friendly match as the last mode, asks the
 * server to enter the friendly lobby and pops the list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameMode_Friendly : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtDistance;

    Division kDivision;

    public override void CheckCondition()
    {
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);
            // Leaves the lock panel without a message in these two cases.
            m_txtLockInfo.text = string.Empty;
            return;
        }
        base.CheckCondition();
    }

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH;

        kDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_FRIENDLYMATCH);

        short[] arrLv = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        NetMessage.CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;

        m_txtDistance.text = GetMyDistance();
    }

    /// <summary>
    /// The player's driver distance (the friendly match groups players by it); empty while no
    /// player object is loaded.
    /// </summary>
    private string GetMyDistance()
    {
        CPlayer kPlayer = CPlayerManager.MyPlayerInstance();
        if (kPlayer == null)
            return string.Empty;
        return Singleton<CUnitManager>.Instance.GetDistanceString(kPlayer.GetMaxClubDist(gs.CLUBTYPE.CT_1W));
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Refreshed on every update, so a change in the player's clubs shows without a new
        // SetData.
        m_txtDistance.text = GetMyDistance();
        UpdateTime();
    }

    public void UpdateTime()
    {
    }

	public override void SetRewardUI()
	{
		base.SetRewardUI();
	}

	public override bool CheckReward()
	{
		return base.CheckReward();
	}
    /// <summary>
    /// 누르면 처리
    /// </summary>
    public override void OnModeEnter()
    {
        base.OnModeEnter();

        // 모드 현재 접근이 허용되지 않으면...
        if (!ModeCondition || m_Locker.activeSelf)
        {
            return;
        }

		// 서버 계정상태
		if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH))
		{
			UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
		}

        else
        {
            // 친선시합으로 이동
            LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH;
            // Unlike the division-based cells, no division or mode type is stored; only the last
            // played mode is set before the request.
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();

            UIManager.Instance.Pop(false);
        }
    }
}
