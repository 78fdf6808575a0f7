/*
 * Drives the free-rounding button. SetData shows the share of stars collected as a percentage.
 * CheckCondition locks the cell during an extra bundle download, in the tutorial menu, or when
 * CheckWRRounding reports true. Once the cell is open and no network-status message applies,
 * OnModeEnter pushes the free-rounding page. OnUpdate reruns CheckCondition so the lock follows
 * the current state.
 */
using System;
using UnityEngine;

public class UI_GameMode_Practice : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtArchive;//진행률

    Division kDivision;

    int mCurTotalStarNum = 0;
    int mTotalStarNum = 0;

    public override void CheckCondition()
    {
        // The base runs first; the SetLock calls below then set the final lock state on every
        // branch.
        base.CheckCondition();

        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);

            if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            {
                m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(NetMessage.eCHAR_GRADE.Professional));
            }
            else
            {
                m_txtLockInfo.text = string.Empty;

            }
        }
		else if (CheckWRRounding())
		{
			SetLock(true);
			// The lock text comes from the mode's m_strSubActive key.
			m_txtLockInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_pGameModeInfo.m_strSubActive, true);
		}
        else
        {
            SetLock(false);
        }
    }

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND;
        mCurTotalStarNum = Singleton<FreeRounding>.Instance.GetCurTotalStarCount();
        mTotalStarNum = Singleton<FreeRounding>.Instance.GetTotalStarCount();

        float ftemp = 0.0f;
        // A zero total leaves 0, shown as 0%, instead of dividing by zero.
        if(mTotalStarNum != 0)
        {
            // Float division: 45 of 60 stars gives 75, and 1 of 3 gives 33.333…, which the format
            // below shows as 33.33%.
            ftemp = (mCurTotalStarNum / (float)mTotalStarNum) * 100.0f;
        }

        string strText = string.Format("{0:0.##}%", ftemp);
        m_txtArchive.text = strText;
    }
    /// <summary>
    /// 리스트 갱신은 여기서 처리 해준다.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        CheckCondition();
    }

    public bool CheckWRRounding()
    {
        WorldRankConpetitionInfo info = Singleton<WorldRankManager>.Instance.GetLastestConpetition();
        if (info != null)
        {
            DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            if (info.m_StartTime < now && info.m_EndTime > now)
            {
                return false;
            }
        }
        return false;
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
		if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND))
		{
			UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
		}

        else
        {
            // 프리라운딩으로 페이지 이동
            UIManager.Instance.Push<UI_FreeRounding_UGUI>("FreeRounding/NewFreeRounding", false, false);

        }
    }
}
