/*
 * Drives one round tab of the team event screen. Init locks the tab until the round's start time
 * has passed, and for the round being shown it selects the tab and asks the parent TeamEvent to
 * reset its mission list. Tapping a locked tab shows a "not open" bubble shared through the
 * parent. Selecting an open tab switches TeamEventManager.ShowRound, then either restores the live
 * data or requests the earlier round from the server.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamEventRoundBtn : MonoBehaviour
{
	public Toggle mToggle;
	public Image mBg;
	public Image mCheck;
	public UIText mRound;
	public GameObject mLock;

	/// <summary>
	/// True while the round has not started; BtnActiveReset uses it to restore interactability.
	/// </summary>
	bool mIsLock;

	TeamEvent mTeamEvent;
	TeamMissionSet mInfo;

	public void Init(TeamEvent parent, ToggleGroup group, TeamMissionSet info)
	{
		mTeamEvent = parent;
		mInfo = info;

		if (group != null)
		{
			mToggle.group = group;
		}

		mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_off");
		mCheck.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_on");
		mRound.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TeamEvent_Sequence"), mInfo.mSequence);

		// A round opens strictly after its start time; at exactly the start time it stays locked.
		if (Singleton<TimeManager>.Instance.GetCurrentTime() > mInfo.mSTime)
		{
			mIsLock = false;
			mToggle.interactable = true;
			// Only the round being shown is selected here, and it gets the highlighted today
			// sprites.
			if (mInfo.mSequence == Singleton<TeamEventManager>.Instance.ShowRound.mSequence)
			{
				mToggle.isOn = true;
				mTeamEvent.TeamMissionReset(mInfo.mSequence);
				mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_today_off");
				mCheck.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_today_on");
			}
		}
		else
		{
			mIsLock = true;
			mToggle.interactable = false;
		}
		mLock.SetActive(mIsLock);
	}

	public void BtnActiveReset()
	{
		mToggle.interactable = !mIsLock;
	}

	/// <summary>
	/// Forces the tab open with today sprites regardless of start time, and clears the lock flag so
	/// OnLockBtn ignores it.
	/// </summary>
	public void CurMissionBtnReset()
	{
		mIsLock = false;
		mToggle.interactable = true;
		mLock.SetActive(false);
		mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_today_off");
		mCheck.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_top_btn_today_on");
	}

	public void OnLockBtn()
	{
		if (mIsLock)
		{
			// The bubble is created once and kept on the parent, so all tabs share it.
			if (mTeamEvent.mTeamEventBubble == null)
			{
				GameObject emptyPrefab = ResourceLoader.Load("UIPrefab/TeamEvent/TeamEventBubble") as GameObject;
				GameObject emptyObj = GameObject.Instantiate(emptyPrefab);
				emptyObj.transform.SetParent(mTeamEvent.transform, false);
				emptyObj.transform.position = transform.position;
				TeamEventBubble e = emptyObj.GetComponent<TeamEventBubble>();
				mTeamEvent.mTeamEventBubble = e;

				mTeamEvent.mTeamEventBubble.SetData(Singleton<LocalizedMgr>.Instance.GetLocalText("TeamEvent_NotOpen"));
			}
			else
			{
				if (!mTeamEvent.mUsableBubble && mTeamEvent.mTeamEventBubble.mPriorPos == transform.position)
				{
					// 말풍선 표시중 해당 버튼 터치시 말풍선 여닫기
					mTeamEvent.mUsableBubble = true;
				}
				else
				{
					mTeamEvent.mTeamEventBubble.gameObject.transform.position = transform.position;
					mTeamEvent.mTeamEventBubble.gameObject.SetActive(true);
					mTeamEvent.mTeamEventBubble.SetData(Singleton<LocalizedMgr>.Instance.GetLocalText("TeamEvent_NotOpen"));
				}
			}
		}
	}

	public void RoundBtn()
	{
		if (Singleton<TeamEventManager>.Instance.ShowRound == null)
			return;

		// Acts only when this tab is on and names a round other than the current ShowRound, so
		// repeated calls for the same round do nothing.
		if (mToggle.isOn && Singleton<TeamEventManager>.Instance.ShowRound.mSequence != mInfo.mSequence)
		{
			Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1.0f);
			Singleton<TeamEventManager>.Instance.ShowRound = mInfo;

			if (Singleton<TeamEventManager>.Instance.CurRound.mSequence == mInfo.mSequence)
			{ // 현재미션
				// For the live round, the saved proceeding point and team info are copied back
				// before the list is rebuilt.
				Singleton<TeamEventManager>.Instance.mMissionPoint = Singleton<TeamEventManager>.Instance.mProceedingMissionPoint;
				Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo = Singleton<TeamEventManager>.Instance.mProceedingTeamInfo;
				mTeamEvent.TeamMissionReset(mInfo.mSequence);
			}
			else
			{ // 이전미션
				// Earlier rounds come from the server; ShowRound is already switched before the
				// reply arrives.
				Singleton<CNetwork>.Instance.GAME_REQ_TEAM_EVENT_BEFORE_MISSION(mInfo.mSequence);
			}
		}
	}
}
