/*
 * Lists one row per WorldRankPlayerInfo for the week held by WorldRankLadderActionManager, taking
 * the current or last-week list from WorldRankManager. Refresh rebuilds all rows; outside the
 * event window, or with no entries, it shows a message box instead. Paging takes two steps. A drag
 * that lifts the last row's bottom above 70% of the list's yMax sets m_bFlagNext. The next
 * touch-up then requests the following block of 25, saves the scroll offset and sets m_bMore, so a
 * later Refresh returns to that offset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_WorldRankLadderScroll : GuiListCtrl
{
    private bool m_bFlagNext = false;
    private float m_fMorePos = 0;
    private WORLDRANK_RANK_WEEK m_Week;

    private List<WorldRankPlayerInfo> PlayerList;
    public UI_WorldRankLadderScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        m_bFlagNext = false;
        m_Week = WorldRankLadderActionManager.Instance.m_eRankWeek;

		// This list is a local, so the PlayerList field is first assigned by Refresh.
		List<WorldRankPlayerInfo> PlayerList = new List<WorldRankPlayerInfo>();

        PlayerList = (m_Week == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_FRIST) ? WorldRankManager.Instance.PlayerList : WorldRankManager.Instance.LastWeekPlayerList;
        
    }

    public override void Refresh()
    {
        // Rows are cleared first, so both early returns below leave an empty list.
        DeleteAllChild();

        m_Week = WorldRankLadderActionManager.Instance.m_eRankWeek;

        DateTime currentTime = TimeManager.Instance.GetCurrentTime();

        if (currentTime < WorldRankManager.Instance.m_RealStartTime || currentTime > WorldRankManager.Instance.m_TitleCloseTime)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1502"), ConstEHeader.EHTYPE.CGuiObjectMgr);
            return;
        }
        
        PlayerList = (m_Week == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_FRIST) ? WorldRankManager.Instance.PlayerList : WorldRankManager.Instance.LastWeekPlayerList;

       
		if (PlayerList == null || PlayerList.Count <= 0)
		{
			CUtil.Instance.CreateMessageBoxOK (Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1328"), ConstEHeader.EHTYPE.CGuiObjectMgr);
			return;
		}

		foreach (WorldRankPlayerInfo info in PlayerList)	//내 랭킹이 목록 수보다 밑이면 순위표에 표시되지 않음.
		{
			if (info.m_UID == RoomManager.Instance.MyPlayer.m_MyInfo.uId)
			{
				// With 25 entries loaded, an own entry ranked 140 is skipped, while one ranked 7
				// gets a row.
				if (info.m_iWorldRank > PlayerList.Count)
					;
				else
					new UI_WorldRankLadderInfoBase(this, info);
			}
			else
				new UI_WorldRankLadderInfoBase(this, info);
		}
        
        ResetPosition();

        int index = PlayerList.FindIndex(x => x.m_UID == RoomManager.Instance.MyPlayer.m_MyInfo.uId);
       
        // m_bFlagNext is cleared on touch-up, so this branch normally runs; m_bMore chooses
        // between restoring the saved offset and going to the top.
        if (m_bFlagNext == false)
        {
            if (WorldRankLadderActionManager.Instance.m_bMore == true)
            {
                mPosMgr.SetPos(m_fMorePos);
            }
            else
            {
                index = 0;
                mPosMgr.SetPos(LineHeight * index * -1);
            }
        }
        base.Refresh();
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        UI_WorldRankLadderInfoBase lastInfo = GetLastChildControl() as UI_WorldRankLadderInfoBase;
        if (lastInfo != null)
        {
            // Compared against 0.7 times the list's yMax: with yMax 600, the flag is set once the
            // last row ends above 420.
            if (lastInfo.ControlRt.yMax < mRect.yMax * 0.7)
            {
                m_bFlagNext = true;
            }
        }

        return base.onDrag_1(h);

    }

    public override bool onTouchUp_1(Vector2 position)
    {
        if (m_bFlagNext == true)
        {
            WorldRankLadderActionManager.Instance.m_bMore = true;

            // Integer division picks the next block of 25: 50 rows request from 51, and 30 rows
            // from 26.
            int index = PlayerList.Count / 25;

            if (m_Week == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_FRIST)
            {
                CNetwork.Instance.GAME_REQ_WORLDRANK_RANK_INFO((25 * index) + 1);
            }
            else
            {
                CNetwork.Instance.GAME_REQ_WORLDRANK_BEFORE_RANK_INFO((25 * index) + 1);
            }
            // Saved so Refresh can restore this view when m_bMore is set.
            m_fMorePos = mPosMgr.Pos;

            m_bFlagNext = false;
        }
        return base.onTouchUp_1(position);
    }
}
