/*
 * Builds the event-match button in the game-mode list. SetData counts the event competitions
 * running at the current time and shows that count. CheckCondition locks the cell during an extra
 * bundle download or in the tutorial menu. OnModeEnter stores the event division as the lobby
 * selection and asks the server for event-match info. The count is recomputed only in SetData;
 * OnUpdate just shows it again.
 */
using DG.Tweening;
using gs;
using gs.Tournament;
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameMode_Event : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtOpenRound;

    Division kDivision;

    int m_iEventMatchCount;

    public override void CheckCondition()
    {
        // Returns before base.CheckCondition, so while either case holds the base rules never get
        // a chance to unlock the cell.
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);
            return;
        }
        base.CheckCondition();
    }

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH;

        kDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_EVENTMATCH);

        // Reset before counting so that a repeated SetData does not add to the previous total.
        m_iEventMatchCount = 0;

        foreach (var match in Singleton<EventMatchManager>.Instance.CompetitionDic)
        {
            // Both bounds are strict: with start 10:00, end 12:00 and now 11:00 the match counts,
            // but at exactly 10:00 or 12:00 it does not.
            if (match.Value.m_StartTime < Singleton<TimeManager>.Instance.GetCurrentTime())
            {
                if (match.Value.m_EndTime > Singleton<TimeManager>.Instance.GetCurrentTime())
                {
                    m_iEventMatchCount++;
                }
            }
        }

        m_txtOpenRound.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Open_Count"), m_iEventMatchCount);
    }

    /// <summary>
    /// 리스트 갱신은 여기서 처리 해준다.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Uses the count from the last SetData, so matches that open or close between calls only
        // show after SetData runs again.
        m_txtOpenRound.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Open_Count"), m_iEventMatchCount);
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
		if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH))
		{
			UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
		}

        else
        {
            Singleton<LogManager>.Instance.Log("Enter EventMatch");
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);
            Division podhda = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_EVENTMATCH);

            // With no event division, the click is logged and recorded but no request is sent and
            // the list stays open.
            if (podhda != null)
            {
                LobbyActionMgr.Instance.DivisionID = podhda.ID;
                LobbyActionMgr.Instance.mModeType = MAINMODE_TYPE.MAINMODE_TYPE_EVENTMATCH;
                LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH;
                // Called after the division, mode type and last mode are all set, so it sees the
                // complete selection.
                LobbyActionMgr.Instance.SaveSelectData();

                Singleton<CNetwork>.Instance.GAME_REQ_EVENTMATCH_INFO();

                UIManager.Instance.Pop(false);
            }
        }
    }
}
