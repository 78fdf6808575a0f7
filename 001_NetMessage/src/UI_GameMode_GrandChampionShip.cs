/*
 * Drives the grand championship button; its main work is the countdown in OnUpdate. When the
 * championship is not open, it shows a before-open label and the time until the start. During the
 * weekend, or when no match is open, it shows a finished label and the time until the week ends.
 * Otherwise it labels the open match by its state and counts down to that match's state end.
 * SetData only fixes the mode, CheckCondition adds the download/tutorial lock, and OnModeEnter
 * stores the grand-championship division and requests its state info.
 */
using DG.Tweening;
using gs;
using gs.Tournament;
using NetMessage;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameMode_GrandChampionShip : UI_GameModeButtonCellBase
{
	public GameObject m_MatchObj;
	public UIText m_MatchText;
	public GameObject m_TimeObj;
	public UIText m_TimeText;

	public override void SetData(params object[] data)
	{
		base.SetData(data);

		m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION;
	}

	public override void CheckCondition()
	{
		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			SetLock(true);
			m_txtLockInfo.text = string.Empty;
			return;
		}
		base.CheckCondition();
	}

	/// <summary>
	/// 리스트 갱신은 여기서 처리 해준다.
	/// </summary>
	protected override void OnUpdate()
	{
		base.OnUpdate();

		if (!Singleton<GrandChampionShipManager>.Instance.IsGrandChampionShipOpen())
		{
			// This becomes negative once StartTime has passed, which the tick check below catches.
			TimeSpan remianTime = Singleton<GrandChampionShipManager>.Instance.StartTime - Singleton<TimeManager>.Instance.GetCurrentTime();

			m_MatchText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2603");

			// Returning here keeps the last countdown text instead of showing a zero or negative
			// time; the label above has still been updated.
			if (remianTime.Ticks <= 0)
				return;

			// The format receives days, hours, minutes and seconds. With 1 day 3 h 4 min 5 s left
			// it gets 1, 3, 4, 5; Hours is the part after whole days, so it never exceeds 23.
			m_TimeText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2596"),
				remianTime.Days, remianTime.Hours, remianTime.Minutes, remianTime.Seconds);
		}
		else if (Singleton<GrandChampionShipManager>.Instance.IsWeekEnd())
		{
			m_MatchText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2597");

			DateTime weekEndTime = Singleton<GrandChampionShipManager>.Instance.GetWeekEndTime();

			TimeSpan remianTime = weekEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();

			if (remianTime.Ticks <= 0)
				return;

			m_TimeText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2596"),
			   remianTime.Days, remianTime.Hours, remianTime.Minutes, remianTime.Seconds);
		}
		else
		{
			GrandChampionShipMatchInfo matchinfo = Singleton<GrandChampionShipManager>.Instance.GetOpenGrandChampionShipMatch();

			// Having no open match is shown the same way as the weekend: the finished label and
			// the time until the week ends.
			if (matchinfo == null)
			{
				m_MatchText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2597");

				DateTime weekEndTime = Singleton<GrandChampionShipManager>.Instance.GetWeekEndTime();

				TimeSpan remianTime = weekEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();

				if (remianTime.Ticks <= 0)
					return;

				m_TimeText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2596"),
				   remianTime.Days, remianTime.Hours, remianTime.Minutes, remianTime.Seconds);
			}
			else
			{
				// Each state picks a localized label; OPEN and any state not listed use the
				// match's own subtitle key.
				switch (Singleton<GrandChampionShipManager>.Instance.GetGrandMatchState(matchinfo))
				{
					case GrandChampionShipManager.eMatchState.BEFORE_OPEN:
						{
							string tesxt = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2603");
							m_MatchText.text = tesxt;
						}
						break;
					case GrandChampionShipManager.eMatchState.OPEN:
						{
							string tesxt = Singleton<LocalizedMgr>.Instance.GetLocalText(matchinfo.MatchSubTitle);
							m_MatchText.text = tesxt;
						}
						break;
					case GrandChampionShipManager.eMatchState.CLEAN:
						{
							string tesxt = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2609");
							m_MatchText.text = tesxt;
						}
						break;
					case GrandChampionShipManager.eMatchState.FINISH:
						{
							string tesxt = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2597");
							m_MatchText.text = tesxt;
						}
						break;
					default:
						{
							string tesxt = Singleton<LocalizedMgr>.Instance.GetLocalText(matchinfo.MatchSubTitle);
							m_MatchText.text = tesxt;
						}
						break;
				}

				// The countdown always runs to this match's end time for state MAX, whichever
				// label was chosen above.
				DateTime stateEndTime = Singleton<GrandChampionShipManager>.Instance.GetStateEndTime(matchinfo, GrandChampionShipManager.eMatchState.MAX);

				TimeSpan remianTime = stateEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();

				if (remianTime.Ticks <= 0)
					return;

				m_TimeText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2596"),
				   remianTime.Days, remianTime.Hours, remianTime.Minutes, remianTime.Seconds);
			}
		}
	}

	public override void OnModeEnter()
	{
		base.OnModeEnter();

		// 모드 현재 접근이 허용되지 않으면...
		if (!ModeCondition || m_Locker.activeSelf)
		{
			return;
		}

		// 서버 계정상태
		if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION))
		{
			UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
		}

		else
		{
			Singleton<LogManager>.Instance.Log("Enter tour");
			Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION);
			Division podhda = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_GRANDCHAMPION);

			// Without a division nothing is saved or requested, and the list is not popped here in
			// either case.
			if (podhda != null)
			{
				LobbyActionMgr.Instance.DivisionID = podhda.ID;
				LobbyActionMgr.Instance.mModeType = MAINMODE_TYPE.MAINMODE_TYPE_GRANDCHAMPION;
				LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION;
				LobbyActionMgr.Instance.SaveSelectData();

                Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO();
			}
		}
	}
}
