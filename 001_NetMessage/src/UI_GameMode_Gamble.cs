/*
 * Drives the gamble-match button. CheckCondition bases the grade condition on whether the gamble
 * manager's current layer is active. SetData and OnUpdate show how many of that layer's contests
 * are open, or zero while no layer is set. The download/tutorial lock is applied in SetData, not
 * in CheckCondition. OnModeEnter stores the gamble division as the lobby selection and raises the
 * GAMBLE_CODE01_REQ UI event instead of calling the network layer itself.
 */
using gs;
using gs.Tournament;
using UnityEngine;

public class UI_GameMode_Gamble : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtOpenRound;

    Division kDivision;

    public override void CheckCondition()
    {
        base.CheckCondition();

        // SetCurrentLayer runs before CurrentLayer is read below; the value it returns is replaced
        // on both of the branches that follow.
        GradeCondition = Singleton<GambleMatchManager>.Instance.SetCurrentLayer();

        if (Singleton<GambleMatchManager>.Instance.CurrentLayer != null)
        {
            GradeCondition = Singleton<GambleMatchManager>.Instance.CurrentLayer.isActive;
        }
        else
        {
            // No layer means the grade condition is false, which matches the zero count that
            // SetData shows for the same case.
            GradeCondition = false;
        }
    }
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH;

        kDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_GAMBLE);

        // A null layer shows 0, so building the text never touches a missing layer.
        string strText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Open_Count"), 
            Singleton<GambleMatchManager>.Instance.CurrentLayer == null ? 0 : Singleton<GambleMatchManager>.Instance.CurrentLayer.GetAvtiveConCnt);
        m_txtOpenRound.text = strText;

        // Runs after base.SetData, so this lock overrides whatever the base setup decided.
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);
            // Only the download case gets an explanation, built from the Professional grade name;
            // the tutorial case leaves the lock text empty.
            if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            {
                m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(NetMessage.eCHAR_GRADE.Professional));
            }
            else
            {
                m_txtLockInfo.text = string.Empty;
            }
        }
    }
    protected override void OnUpdate()
    {
        base.OnUpdate();

        string strText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Open_Count"),
           Singleton<GambleMatchManager>.Instance.CurrentLayer == null ? 0 : Singleton<GambleMatchManager>.Instance.CurrentLayer.GetAvtiveConCnt);
        m_txtOpenRound.text = strText;
    }
    public override void OnModeEnter()
    {
        base.OnModeEnter();

        if (!ModeCondition || m_Locker.activeSelf)
        {
            return;
        }

        // 서버 계정상태
		if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH))
		{
			UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
		}

        else
        {
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH);
            Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_GAMBLE);

            // Without a gamble division nothing is saved or raised, and unlike the event cell the
            // list is not popped here in either case.
            if (division != null)
            {
                LobbyActionMgr.Instance.DivisionID = division.ID;
                LobbyActionMgr.Instance.mModeType = MAINMODE_TYPE.MAINMODE_TYPE_GAMBLE;
                LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH;
                LobbyActionMgr.Instance.SaveSelectData();

                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.GAMBLE_CODE01_REQ, string.Empty);
            }

        }
    }
}
