/*
 * Friend ranking row that adds benefit buttons and click handling to the shared row drawing. A row
 * whose nickname equals the local player's gets a highlight background and no buttons. Clicking
 * another player's row requests that friend's info and selects their ranking index before the base
 * action runs.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;

public class UI_MainFriendRanking : UI_MainFriendRankingBase{

    public FriendData friendData;
	private bool m_bMyData = false;

	public UI_MainFriendRanking(GuiControl parent, FriendData data, bool bMakeBtn = true):base(parent, data)
	{
		friendData = data;

		if (data.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
		{
			m_bMyData = true;
			mImageName = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_list_user");
		}
		
		if( m_bMyData == false && bMakeBtn == true )
		{
			if( data.nRecvCongratulate != 0 )
			{
				new UI_FriendBenefitRecvBtn(this, TextureMgr.AlignOPT.LEFT_TOP, -11f, -9f, data.uid, data.nRecvCongratulate);
			}

			float posx = 290f;

			// Send buttons are right-aligned starting at x 290 and step 90 per entry, so the third
			// one sits at 470.
			foreach (var data2 in Singleton<FriendManager>.Instance.GetMyFriends[data.uid].dicSendCongratulate)
			{
				new UI_FriendBenefitSendBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, posx, -9f, data.uid, data2.Key, data2.Value);
				posx += 90f;
			}
		}
	}
	
	public override void ClickAction()
	{
		if (m_bMyData == false)
		{
			Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(friendData.uid);
            
			Singleton<FriendManager>.Instance.SelectIndex = 0;
            
			List<FriendData> list = Singleton<FriendManager>.Instance.GetMyFriendsForRank();
			
			if (list != null && friendData != null)
			{
				// If no uid matches, SelectIndex stays 0; with duplicate uids the last match wins.
				for (int i = 0; i < list.Count; ++i)
				{
					if (list[i].uid == friendData.uid)
					{
						Singleton<FriendManager>.Instance.SelectIndex = i;
					}
				}
			}
		}
		base.ClickAction();
	}
	
	protected override void RunEvent(GuiControl sender, string args)
	{
		switch (args)
		{
		// "Plus" is the same event string UI_HeartBtn passes to its base; here it only logs, and
		// every other event goes to the base handler.
		case "Plus":
			{
				Singleton<LogManager>.Instance.LogUnity("Plus");
			}
			break;
		default:
			base.RunEvent(sender, args);
			break;
		}
	}
}
