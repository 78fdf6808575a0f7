/*
 * Sends client requests to the game server and handles its answers for trophies, golf bag restore,
 * item trials, coupon events, game records, sponsor contracts, daily missions, event balloons and
 * AI changes. Each request method builds a message object, fills its fields and serializes it to
 * m_CClient with MakeByteStream. Each handler parses packet.data into the matching answer type,
 * usually branches on ack being 1, and then updates a singleton manager and refreshes or opens UI,
 * or shows an error box built from err. Some answers chain further requests, such as daily mission
 * state 1, mission start and reward collection, which all call GAME_REQ_DAILY_MISSION_INFO. The
 * one field in this part, m_blnDailyEventStateLook, decides whether the daily mission state
 * request goes out at all.
 */
using Interface;
using NetMessage;

public partial class CNetwork : Singleton<CNetwork>
{

	/// <summary>
	/// When true, GAME_REQ_DAILY_MISSION_STATE returns at once and sends nothing.
	/// </summary>
	private bool m_blnDailyEventStateLook;

	/// <summary>
	/// On success the returned golf bag item replaces the inventory slot named by its own
	/// inventoryIndex, so the server's copy wins over any local one.
	/// </summary>
	public void OnGameAnsGolfBagComposeRestore(object o, CPacketWrapper packet)
	{
		sGAME_ANS_GOLFBAG_COMPOSE_RESTORE golfbagComposeAnswer = new sGAME_ANS_GOLFBAG_COMPOSE_RESTORE(OnError);
		golfbagComposeAnswer.ParseByteStream(ref packet.data);
		if(1 == golfbagComposeAnswer.ack)
		{
			Singleton<InvenManager>.Instance.SetGolfBagItem(golfbagComposeAnswer.golfbagItem.inventoryIndex, golfbagComposeAnswer.golfbagItem);
			// The item maker UI may not be open, so its compose window and inventory are refreshed
			// only when it exists.
			if(null != Singleton<EnchantManager>.Instance.m_UI_ItemMaker)
			{
				Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mComposeWindow.RefreshRevision();
				Singleton<EnchantManager>.Instance.m_UI_ItemMaker.m_InvenWindow.OnRefresh();
			}
		}
		else
		{
			// Any ack other than 1 only shows an error box and leaves inventory untouched.
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(golfbagComposeAnswer, golfbagComposeAnswer.err), (ConstEHeader.EHTYPE)171);
		}
	}

	/// <summary>
	/// Carries no fields, and the answer comes back through OnGameAnsTrophyInfo.
	/// </summary>
	public void GAME_REQ_TROPHY_INFO()
	{
		sGAME_REQ_TROPHY_INFO netMessage = new sGAME_REQ_TROPHY_INFO(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsTrophyInfo(object o, CPacketWrapper packet)
	{
		sGAME_ANS_TROPHY_INFO trophyInfoAnswer = new sGAME_ANS_TROPHY_INFO(OnError);
		trophyInfoAnswer.ParseByteStream(ref packet.data);
		if(1 == trophyInfoAnswer.ack)
		{
			// The list is cleared first so the local trophies mirror exactly the server's
			// snapshot, not a merge with older entries.
			Singleton<TrophyMgr>.Instance.ClearTrophyList();
			// The answer is read as 50 fixed slots, and a slot whose trophyId is 0 or less is
			// empty and skipped.
			for(int i = 0; i < 50; i++)
			{
				if(0 < trophyInfoAnswer.trophyInfo[i].trophyId)
					Singleton<TrophyMgr>.Instance.SetTrophy(trophyInfoAnswer.trophyInfo[i]);
			}
			// Both trophy views are refreshed only if present, since either may be closed when the
			// answer arrives.
			if(null != Singleton<TrophyMgr>.Instance.mTrophyRoom)
			{
				Singleton<TrophyMgr>.Instance.mTrophyRoom.Refresh();
			}
			UI_TrophyRoomMain trophyMain = UIManager.Instance.GetUIBase<UI_TrophyRoomMain>();
			if(null != trophyMain)
			{
				trophyMain.OnReflesh();
			}
		}
		else
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(trophyInfoAnswer, trophyInfoAnswer.err), (ConstEHeader.EHTYPE)171);
		}
	}

	public void GAME_REQ_TROPHY_REWARD(int trophyID)
	{
		SetBlockReservation(22353, true);
		sGAME_REQ_TROPHY_REWARD netMessage = new sGAME_REQ_TROPHY_REWARD(OnError);
		netMessage.trophyId = trophyID;
		netMessage.MakeByteStream(m_CClient);
	}

	/// <summary>
	/// Uses ChangeTrophyInfo to update one existing trophy, unlike the list handlers, which add
	/// through SetTrophy.
	/// </summary>
	public void OnGameAnsTrophyReward(object o, CPacketWrapper packet)
	{
		sGAME_ANS_TROPHY_REWARD trophyReward = new sGAME_ANS_TROPHY_REWARD(OnError);
		trophyReward.ParseByteStream(ref packet.data);
		if(1 == trophyReward.ack)
		{
			Singleton<TrophyMgr>.Instance.ChangeTrophyInfo(trophyReward.trophyInfo);
			TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(trophyReward.trophyInfo.trophyId);
			// Only a first reward typed "Item" gets the animation, and only when both the XML data
			// and the item are found.
			if(null != data && "Item" == data.rewardType1)
			{
				ItemBase item = Singleton<ItemManager>.Instance.GetItem(data.rewardID1);
				if(item != null)
					Singleton<MoneyActionMgr>.Instance.OneShotAni2(item.m_strImageFile, (float)(UnityEngine.Screen.width / 2), (float)(UnityEngine.Screen.height / 2));
			}
		}
		else
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(trophyReward, trophyReward.err), (ConstEHeader.EHTYPE)171);
		}
	}

	/// <summary>
	/// Unsolicited notice with no ack check, so the trophy is stored as soon as it is parsed.
	/// </summary>
	public void OnGameNotGainTrophy(object o, CPacketWrapper packet)
	{
		sGAME_NOT_GAIN_TROPHY netMessage = new sGAME_NOT_GAIN_TROPHY(OnError);
		netMessage.ParseByteStream(ref packet.data);
		Singleton<TrophyMgr>.Instance.SetTrophy(netMessage.trophyInfo);
		UI_TrophyRoomMain trophyMain = UIManager.Instance.GetUIBase<UI_TrophyRoomMain>();
		if(null != trophyMain)
		{
			trophyMain.OnReflesh();
		}
	}

	public void GAME_REQ_TROPHY_REWARD_ALL(eTROPHY_RECV_ALL_TYPE type)
	{
		sGAME_REQ_TROPHY_REWARD_ALL netMessage = new sGAME_REQ_TROPHY_REWARD_ALL(OnError);
		// The enum is sent as a single byte, so its values must fit in 0 to 255.
		netMessage.recvType = (byte)type;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsTrophyRewardAll(object o, CPacketWrapper packet)
	{
		sGAME_ANS_TROPHY_REWARD_ALL netMessage = new sGAME_ANS_TROPHY_REWARD_ALL(OnError);
		netMessage.ParseByteStream(ref packet.data);
		if(1 == netMessage.ack)
		{
			// Counts the filled slots the server returned, so three slots with positive ids give
			// getTrophyCount 3 for the popup.
			int getTrophyCount = 0;
			for(int i = 0; i < 50; i++)
			{
				if(0 < netMessage.trophyInfo[i].trophyId)
				{
					Singleton<TrophyMgr>.Instance.SetTrophy(netMessage.trophyInfo[i]);
					++getTrophyCount;
				}
			}
			if(null != Singleton<TrophyMgr>.Instance.mTrophyRoom)
			{
				Singleton<TrophyMgr>.Instance.mTrophyRoom.Refresh();
			}
			UI_TrophyRoomMain trophyMain = UIManager.Instance.GetUIBase<UI_TrophyRoomMain>();
			if(null != trophyMain)
			{
				trophyMain.OnReflesh();
			}

			// The type comes from the answer rather than from the request, so the popup shows what
			// the server processed.
			eTROPHY_RECV_ALL_TYPE loc_recvType = (eTROPHY_RECV_ALL_TYPE)netMessage.recvType;
			ePLUS_TYPE loc_plus_type = ePLUS_TYPE.ePLUS_TYPE_MYTROPHY;
			switch(loc_recvType)
			{
				case eTROPHY_RECV_ALL_TYPE.eTROPHY_RECV_ALL_TYPE_NORMAL:
					loc_plus_type = ePLUS_TYPE.ePLUS_TYPE_MYTROPHY;
					break;
				case eTROPHY_RECV_ALL_TYPE.eTROPHY_RECV_ALL_TYPE_FOREVER:
					loc_plus_type = ePLUS_TYPE.ePLUS_TYPE_VIP;
					break;
				// Any other receive type leaves the MYTROPHY default in place.
				default:
					break;
			}

			// The popup is pushed and then initialized with the plus type, the trophy count and
			// the server's reward amount.
			UI_MessageBox_TrophyRoom_TakeAllPopup ui_Msg = UIManager.Instance.Push<UI_MessageBox_TrophyRoom_TakeAllPopup>("TrophyRoom/Trophyroom_popup_receive", false, false);
			ui_Msg.Initalize(loc_plus_type, getTrophyCount, netMessage.recvTrophyRewardAmount);
		}
		else
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(netMessage, netMessage.err), (ConstEHeader.EHTYPE)171);
		}
	}

	/// <summary>
	/// The progress type is sent as an int and echoed back, which lets the answer handler choose
	/// the follow-up step.
	/// </summary>
	public void GAME_REQ_ITEM_EXPERIENCE_CHECK(int tournamentId, ItemExperienceProgress type)
	{
		sGAME_REQ_ITEM_EXPERIENCE_CHECK netMessage = new sGAME_REQ_ITEM_EXPERIENCE_CHECK(OnError);
		netMessage.tournamentId = tournamentId;
		netMessage.experienceType = (int)type;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsItemExperienceCheck(object o, CPacketWrapper packet)
	{
		sGAME_ANS_ITEM_EXPERIENCE_CHECK answerData = new sGAME_ANS_ITEM_EXPERIENCE_CHECK(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			// The trial flag is stored first, so the ENTER_SHOP branch below reads the state that
			// matches this answer.
			Singleton<ItemExperienceManager>.Instance.SetIsItemExperience(1 == answerData.checkResult, answerData.tournamentId);
			if((int)ItemExperienceProgress.ENTER_SHOP == answerData.experienceType)
			{
				// For ENTER_SHOP, the shop item is updated for the tournament, and then either the
				// play shop opens (no trial) or the trial window opens when its data is found.
				Singleton<PlayShopMgr>.Instance.SetSinglePlayShopItem(answerData.tournamentId, false);
				ItemExperience itemExperienceData = Singleton<ItemExperienceManager>.Instance.GetItemExperienceById(answerData.tournamentId);
				if(!Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
				{
					Singleton<PlayShopMgr>.Instance.OpenPlayShop2(answerData.tournamentId);
				}
				else
				{
					if(null != itemExperienceData)
						Singleton<ItemExperienceManager>.Instance.OpenItemExperience(itemExperienceData, false);
				}
			}
			else if((int)ItemExperienceProgress.PLAY == answerData.experienceType)
			{
				// For PLAY, the current game's stored single game key is reused to ask the server
				// to continue that game.
				sGameKey GameSingleKey = Singleton<RoomManager>.Instance.CurGameType.Restart.m_kSingleGameKey;
				Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_SINGLE_GAME(GameSingleKey.singleGameKey);
			}
		}
		else if(0 == answerData.ack)
		{
			// Only ack 0 logs and shows an error, and any other non-1 value is ignored without a
			// message.
			Singleton<LogManager>.Instance.LogUnityWarning("ItemExperience Check Error!!! " + answerData.err);
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(answerData, answerData.err), (ConstEHeader.EHTYPE)171);
		}
	}

	/// <summary>
	/// The answer fills the coupon count and the try counts used by OnGameAnsCouponEventInfo.
	/// </summary>
	public void GAME_REQ_COUPON_EVENT_INFO()
	{
		sGAME_REQ_COUPON_EVENT_INFO netMessage = new sGAME_REQ_COUPON_EVENT_INFO(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsCouponEventInfo(object o, CPacketWrapper packet)
	{
		sGAME_ANS_COUPON_EVENT_INFO answerData = new sGAME_ANS_COUPON_EVENT_INFO(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			Singleton<CouponManager>.Instance.HaveCoupon = answerData.couponEventInfo.coupon;
			// Each registration index that has matching coupon data gets a try count by integer
			// division, so 7 registered with 3 needed gives 2.
			for(int i = 0; i < answerData.couponEventInfo.couponRegist.Length; ++i)
			{
				// Indexes missing from m_dicCouponData are skipped, so only known coupon items are
				// updated.
				if(Singleton<CouponManager>.Instance.m_dicCouponData.ContainsKey(i))
					Singleton<CouponManager>.Instance.m_dicCouponData[i].s_TryCnt = answerData.couponEventInfo.couponRegist[i] / Singleton<CouponManager>.Instance.m_dicCouponData[i].s_NeedCoupon;
			}
		}
	}

	public void GAME_REQ_COUPON_REGIST(int p_itemIdx, int p_registCnt)
	{
		sGAME_REQ_COUPON_REGIST netMessage = new sGAME_REQ_COUPON_REGIST(OnError);
		netMessage.index = p_itemIdx;
		netMessage.registCnt = p_registCnt;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsCouponRegist(object o, CPacketWrapper packet)
	{
		sGAME_ANS_COUPON_REGIST answerData = new sGAME_ANS_COUPON_REGIST(OnError);
		answerData.ParseByteStream(ref packet.data);

		if(1 == answerData.ack)
		{
			Singleton<CouponManager>.Instance.HaveCoupon = answerData.couponEventInfo.coupon;
			for(int i = 0; i < answerData.couponEventInfo.couponRegist.Length; ++i)
			{
				if(Singleton<CouponManager>.Instance.m_dicCouponData.ContainsKey(i))
					Singleton<CouponManager>.Instance.m_dicCouponData[i].s_TryCnt = answerData.couponEventInfo.couponRegist[i] / Singleton<CouponManager>.Instance.m_dicCouponData[i].s_NeedCoupon;
			}
			// After the shared update, the currently selected item is passed to OnDummyCoupon so
			// its display reflects the new counts.
			Singleton<CouponManager>.Instance.OnDummyCoupon(Singleton<CouponManager>.Instance.SelectItem);
		}
		else
		{
			// The failure box shows the raw numeric err rather than a localized message.
			new UI_MessageBoxOK(string.Format("Coupon Error : {0}", answerData.err), (ConstEHeader.EHTYPE)171);
		}
	}

	public void GAME_REQ_GAME_RECORD_UPDATE()
	{
		sGAME_REQ_GAME_RECORD_UPDATE netMessage = new sGAME_REQ_GAME_RECORD_UPDATE(OnError);
		// Sends the whole personal record held by RecordDataManager, and success is confirmed by
		// SavePersonalDataOK in the handler below.
		netMessage.gameRecord = Singleton<RecordDataManager>.Instance.mPersonalRecord;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsGameRecordUpdate(object o, CPacketWrapper packet)
	{
		sGAME_ANS_GAME_RECORD_UPDATE netMessage = new sGAME_ANS_GAME_RECORD_UPDATE(OnError);
		netMessage.ParseByteStream(ref packet.data);
		// A failed answer calls nothing, so the record manager is not told the save succeeded.
		if(1 == netMessage.ack)
		{
			Singleton<RecordDataManager>.Instance.SavePersonalDataOK();
		}
	}

	public void GAME_REQ_GAME_RECORD_COURSE_UPDATE(NetMessage.COURSE_RECORD record)
	{
		sGAME_REQ_GAME_RECORD_COURSE_UPDATE netMessage = new sGAME_REQ_GAME_RECORD_COURSE_UPDATE(OnError);
		// The course record is passed in by the caller, and success is confirmed through
		// SaveCourseDataOK.
		netMessage.gameRecordCourse = record;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsGameRecordCourseUpdate(object o, CPacketWrapper packet)
	{
		sGAME_ANS_GAME_RECORD_COURSE_UPDATE netMessage = new sGAME_ANS_GAME_RECORD_COURSE_UPDATE(OnError);
		netMessage.ParseByteStream(ref packet.data);
		if(1 == netMessage.ack)
		{
			Singleton<RecordDataManager>.Instance.SaveCourseDataOK();
		}
	}

	/// <summary>
	/// Carries no fields, and no answer handler for it appears in this part.
	/// </summary>
	public void GAME_REQ_LOG_HACKING()
	{
		sGAME_REQ_LOG_HACKING netMessage = new sGAME_REQ_LOG_HACKING(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void GAME_REQ_SPONSOR2_INFO()
	{
		sGAME_REQ_SPONSOR2_INFO netMessage = new sGAME_REQ_SPONSOR2_INFO(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsSponsor2Info(object o, CPacketWrapper packet)
	{
		sGAME_ANS_SPONSOR2_INFO netMessage = new sGAME_ANS_SPONSOR2_INFO(OnError);
		netMessage.ParseByteStream(ref packet.data);

		// Here err is checked before ack, so any nonzero err shows a box and stops processing even
		// if ack were 1.
		if(0 != netMessage.err)
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(netMessage, netMessage.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		if(1 == netMessage.ack)
		{
			// The state is stored and the list reset before it is rebuilt, so entries from a
			// previous answer do not remain.
			Singleton<SponsorManager>.Instance.mSponsorState = netMessage.Sponsor2Type;
			Singleton<SponsorManager>.Instance.resetSponsorList();
			for(int i = 0; i < netMessage.sponsor2Info.sponsor2List.Length; i++)
			{
				var info = netMessage.sponsor2Info.sponsor2List[i];
				// Sponsors whose id is not in mDicSponsorInfo are dropped, and the known ones are
				// keyed by that entry's mInfoSort.
				if(Singleton<SponsorManager>.Instance.mDicSponsorInfo.ContainsKey(netMessage.sponsor2Info.sponsor2List[i].sponsor2ID))
					Singleton<SponsorManager>.Instance.mSponsorList.Add(Singleton<SponsorManager>.Instance.mDicSponsorInfo[netMessage.sponsor2Info.sponsor2List[i].sponsor2ID].mInfoSort, info);
			}

			// SPONSOR1 is raised only when the main rank UI is absent, and this happens before the
			// state branches.
			if(null == Singleton<MainRankActionMgr>.Instance.m_UI_MainRank)
			{
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_EVENT_SPONSOR1, "aavvv");
			}
			if(0 == netMessage.Sponsor2Type)//스폰서 후원 시작 
			{
				return;
			}
			else if(1 == netMessage.Sponsor2Type)//스폰서 미션 시작 
			{
				// States 1 and 2 both keep the answer's contract info before raising their UI
				// events, and state 0 skips that step.
				Singleton<SponsorManager>.Instance.mCurContractInfo = netMessage.sponsor2Info;
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_EVENT_SPONSOR2, "aavvv");
			}
			else if(2 == netMessage.Sponsor2Type)//스폰서 종료 
			{
				Singleton<SponsorManager>.Instance.mCurContractInfo = netMessage.sponsor2Info;
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_EVENT_SPONSOR4, "aavvv");
			}

		}
	}

	public void GAME_REQ_SPONSOR2_CONTRACT()
	{
		sGAME_REQ_SPONSOR2_CONTRACT netMessage = new sGAME_REQ_SPONSOR2_CONTRACT(OnError);
		// The sponsor id comes from the manager's current selection, which must be set before
		// calling.
		netMessage.sponsor2ID = Singleton<SponsorManager>.Instance.mCurInfo.sponsor2ID;
		int i = 0;
		// Mission ids fill the message array in the list's enumeration order, so the array must
		// hold at least as many entries as the list.
		foreach(var info in Singleton<SponsorManager>.Instance.mContractMissionList)
		{
			netMessage.missionID[i] = info.Value;
			++i;
		}
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsSponsor2Contract(object o, CPacketWrapper packet)
	{
		sGAME_ANS_SPONSOR2_CONTRACT netMessage = new sGAME_ANS_SPONSOR2_CONTRACT(OnError);
		netMessage.ParseByteStream(ref packet.data);

		if(0 != netMessage.err)
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(netMessage, netMessage.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		if(1 == netMessage.ack)
		{
			// A successful contract forces the state to 1, which matches the mission-started state
			// used in OnGameAnsSponsor2Info.
			Singleton<SponsorManager>.Instance.mCurContractInfo = netMessage.sponsor2Info;
			Singleton<SponsorManager>.Instance.mSponsorState = 1;
			// The contract background is destroyed and the reference cleared so a later contract
			// screen does not reuse a destroyed object.
			if(null != Singleton<SponsorManager>.Instance.mSponsorContractBG)
			{
				Singleton<SponsorManager>.Instance.mSponsorContractBG.Destroy(false);
				Singleton<SponsorManager>.Instance.mSponsorContractBG = null;
			}

			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_EVENT_SPONSOR2, "contract_success");
		}
	}

	public void GAME_REQ_SPONSOR2_END(byte endType)
	{
		sGAME_REQ_SPONSOR2_END netMessage = new sGAME_REQ_SPONSOR2_END(OnError);
		netMessage.endType = endType;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsSponsor2End(object o, CPacketWrapper packet)
	{
		sGAME_ANS_SPONSOR2_END netMessage = new sGAME_ANS_SPONSOR2_END(OnError);
		netMessage.ParseByteStream(ref packet.data);

		if(0 != netMessage.err)
		{
			CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(netMessage, netMessage.err), (ConstEHeader.EHTYPE)171);
			return;
		}

		// Only an end answer with endType 1 raises the SPONSOR3 event, and other end types succeed
		// without UI.
		if(1 == netMessage.ack && 1 == netMessage.endType)
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_EVENT_SPONSOR3, "aavvv");
		}
	}

	public void GAME_REQ_DAILY_MISSION_STATE()
	{
		// When the flag is set the request is suppressed, so no state answer arrives and no
		// mission UI opens.
		if(m_blnDailyEventStateLook)
			return;

		sGAME_REQ_DAILY_MISSION_STATE netMessage = new sGAME_REQ_DAILY_MISSION_STATE(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsDailyMissionState(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_STATE answerData = new sGAME_ANS_DAILY_MISSION_STATE(OnError);
		answerData.ParseByteStream(ref packet.data);

		if(1 == answerData.ack)
		{
			// The state is stored before the main-button check, so a call from the tournament
			// start button still records it.
			Singleton<DailyMissionMgr>.Instance.mDailyMissionState2 = answerData.missionState;

			// 토너먼트 시작버튼에서 호출한 경우 미션버튼을 표시하지 않습니다.
			if(Singleton<DailyMissionMgr>.Instance.mCheckForMainBtn)
			{
				// The flag is cleared before returning, so it affects only this one answer.
				Singleton<DailyMissionMgr>.Instance.mCheckForMainBtn = false;
				return;
			}

			if(0 == answerData.missionState)//이벤트 비활성
			{
				return;
			}
			else if(1 == answerData.missionState)
			{
				// State 1 fetches mission details, and that answer opens the main mission window.
				GAME_REQ_DAILY_MISSION_INFO();
			}
			else if(2 == answerData.missionState)
			{
				// State 2 keeps the expiry date and shows the standby window instead of the
				// mission list.
				Singleton<DailyMissionMgr>.Instance.SetExpireDate(answerData.expireDate);
				new UI_DailyMissionStand(GuiManager.Instance.Canvas, answerData.expireDate);
			}
		}
	}

	public void GAME_REQ_DAILY_MISSION_START(ushort level)
	{
		sGAME_REQ_DAILY_MISSION_START netMessage = new sGAME_REQ_DAILY_MISSION_START(OnError);
		netMessage.missionLevel = level;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsDailyMissionStart(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_START answerData = new sGAME_ANS_DAILY_MISSION_START(OnError);
		answerData.ParseByteStream(ref packet.data);

		if(1 == answerData.ack)
		{
			// A successful start goes straight on to fetching mission info, which builds the
			// mission window.
			GAME_REQ_DAILY_MISSION_INFO();
		}
	}

	public void GAME_REQ_DAILY_MISSION_INFO()
	{
		sGAME_REQ_DAILY_MISSION_INFO netMessage = new sGAME_REQ_DAILY_MISSION_INFO(OnError);
		netMessage.MakeByteStream(m_CClient);

	}

	public void OnGameAnsDailyMissionInfo(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_INFO answerData = new sGAME_ANS_DAILY_MISSION_INFO(OnError);
		answerData.ParseByteStream(ref packet.data);

		// The list is cleared before ack is checked, so a failed answer leaves it empty and opens
		// no window.
		Singleton<DailyMissionMgr>.Instance.ClearList();
		if(1 == answerData.ack)
		{
			foreach(var missionInfo in answerData.missionInfos)
			{
				Singleton<DailyMissionMgr>.Instance.AddList(missionInfo);
			}
			// Reward and mission ids are stored before the window is built, so the new window can
			// read them.
			Singleton<DailyMissionMgr>.Instance.SetTotalRewardID(answerData.rewardId, answerData.missionId);
			new UI_DailyMissionMain(GuiManager.Instance.Canvas);
		}
	}

	public void GAME_REQ_DAILY_MISSION_GIVE_UP()
	{
		sGAME_REQ_DAILY_MISSION_GIVE_UP netMessage = new sGAME_REQ_DAILY_MISSION_GIVE_UP(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsDailyMissionGiveUp(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_GIVE_UP answerData = new sGAME_ANS_DAILY_MISSION_GIVE_UP(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			// Only success shows a message, and a failed give-up is silent.
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1603", true), (ConstEHeader.EHTYPE)171);
		}
	}

	public void GAME_REQ_DAILY_MISSION_GET_REWARD(ushort missionId)
	{
		sGAME_REQ_DAILY_MISSION_GET_REWARD netMessage = new sGAME_REQ_DAILY_MISSION_GET_REWARD(OnError);
		netMessage.missionId = missionId;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsDailyMissionGetReward(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_GET_REWARD answerData = new sGAME_ANS_DAILY_MISSION_GET_REWARD(OnError);
		answerData.ParseByteStream(ref packet.data);

		if(1 == answerData.ack)
		{
			// The open window is destroyed and mission info is requested again, so its answer
			// rebuilds the window with fresh data.
			if(null != UI_DailyMissionMain.Instance)
				UI_DailyMissionMain.Instance.Destroy(false);
			GAME_REQ_DAILY_MISSION_INFO();
		}
		else
		{
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("MISSION_GET_REWARD FAIL!", false), (ConstEHeader.EHTYPE)171);
		}
	}

	public void GAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD(ushort missionId)
	{
		sGAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD netMessage = new sGAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD(OnError);
		netMessage.dailyMissionId = missionId;
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsDailyMissionGetWholeReward(object o, CPacketWrapper packet)
	{
		sGAME_ANS_DAILY_MISSION_GET_WHOLE_REWARD answerData = new sGAME_ANS_DAILY_MISSION_GET_WHOLE_REWARD(OnError);
		answerData.ParseByteStream(ref packet.data);

		if(1 == answerData.ack)
		{
			if(null != UI_DailyMissionMain.Instance)
				UI_DailyMissionMain.Instance.Destroy(false);
			// After the whole reward the window is closed without a re-request, and archive
			// progress is checked for the event mission type.
			Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eEventMission, 0f, false, false);
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1671", false), (ConstEHeader.EHTYPE)171);

		}
		else
		{
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("MISSION_GET_WHOLE_REWARD FAIL!", false), (ConstEHeader.EHTYPE)171);
		}
	}

	public void GAME_REQ_EVENT_BALLOON_INFO()
	{
		sGAME_REQ_EVENT_BALLOON_INFO netMessage = new sGAME_REQ_EVENT_BALLOON_INFO(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsEventBalloonInfo(object o, CPacketWrapper packet)
	{
		sGAME_ANS_EVENT_BALLOON_INFO answerData = new sGAME_ANS_EVENT_BALLOON_INFO(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			// The reward answer below stores the same recvDate, so both info and reward update the
			// balloon receive time.
			Singleton<NoticeManager>.Instance.SetNoticeBalloonRcvTime(answerData.recvDate);
		}
	}

	public void GAME_REQ_EVENT_BALLOON_REWARD()
	{
		sGAME_REQ_EVENT_BALLOON_REWARD netMessage = new sGAME_REQ_EVENT_BALLOON_REWARD(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsEventBalloonReward(object o, CPacketWrapper packet)
	{
		sGAME_ANS_EVENT_BALLOON_REWARD answerData = new sGAME_ANS_EVENT_BALLOON_REWARD(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			Singleton<NoticeManager>.Instance.SetNoticeBalloonRcvTime(answerData.recvDate);
		}
	}

	public void GAME_REQ_AI_CHANGE()
	{
		sGAME_REQ_AI_CHANGE netMessage = new sGAME_REQ_AI_CHANGE(OnError);
		netMessage.MakeByteStream(m_CClient);
	}

	public void OnGameAnsAiChange(object o, CPacketWrapper packet)
	{
		sGAME_ANS_AI_CHANGE answerData = new sGAME_ANS_AI_CHANGE(OnError);
		answerData.ParseByteStream(ref packet.data);
		if(1 == answerData.ack)
		{
			// In the near-pin check case the player updates at once, otherwise UpdatePlayer is
			// scheduled through ScheduleMgr with 1000 as its delay.
			if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinGameMode(eGAME_MODE_.eGM_NEAR_PIN))
				UpdatePlayer();
			else
				Singleton<ScheduleMgr>.Instance.AddFunc(UpdatePlayer, 1000, false);

			// The last shot info is cleared when the answer has none, so stale shot data from an
			// earlier player is not kept.
			if(answerData.isShotInfo1)
			{
				Singleton<RoomManager>.Instance.mLastShotInfo = answerData.shotInfo1;
			}
			else
			{
				Singleton<RoomManager>.Instance.mLastShotInfo = null;
			}

			// The hole start time is reset only when the current scene is the main game scene.
			var scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
			if(scene != null)
			{
				scene.SetHoleStartTime(Singleton<GameHistoryManager>.Instance.GetStartTime());
			}
		}
	}

	public void GAME_REQ_GAME_HOLE_READY()
	{
		// Carries no fields, and no answer handler for it appears in this part.
		sGAME_REQ_GAME_HOLE_READY netMessage = new sGAME_REQ_GAME_HOLE_READY(OnError);
		netMessage.MakeByteStream(m_CClient);
	}
}
