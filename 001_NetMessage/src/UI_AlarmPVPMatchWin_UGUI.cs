/*
 * Shows a PvP match-win announcement and, after it ends, offers a move into one-to-one match play.
 * SetData formats the main text with index2 as its only argument. Init only forwards to the base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;

public class UI_AlarmPVPMatchWin_UGUI : UI_AlarmBase_UGUI {

	public UIText m_txtInfo;

	public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction,	UnityEngine.Events.UnityAction cancelAction, int idx = 1)
	{
		base.Init(announceinfo, myinfo, goAction, cancelAction, idx);
	}

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);
		
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);

		CCourseDataEntity courseName = CCourseData.Instance.GetCourseDataByCourseIndex(mAnnounceInfo.index1);		
		int nScore = mAnnounceInfo.index2;
		
		m_txtInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strMainText), nScore);
	}
	

	public override void OnEndActionCallBack()
	{
		base.OnEndActionCallBack();
		
		// The old GUI opens UI_MoveToPVP with the announcement. Otherwise an AlarmBase popup is
		// pushed that runs OnMoveToPVP on go, with no cancel action and idx 2.
		if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
		{
			UI_MoveToPVP move = new UI_MoveToPVP(GuiManager.Instance.Canvas, mAnnounceInfo);
		}
		else
		{
			UI_AlarmBase_UGUI popup = UIManager.Instance.Push<UI_AlarmBase_UGUI>("Alarm/AlarmBase", false, true);
			popup.Init(mAnnounceInfo, m_bMyinfo, OnMoveToPVP, null, 2);
		}
	}

	private void OnMoveToPVP()
	{
		// Leaves a multiplayer room, then records 7 as the last play mode before entering the
		// one-to-one match.
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();	
		}
		LobbyActionMgr.Instance.mLastPlayGameMode = 7;


		CPlayerManager.EnterOneToOneMatch();
	}
}
