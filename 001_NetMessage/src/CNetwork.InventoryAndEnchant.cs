/*
 * Handles the client side of shop purchases, inventory sell, equip and release, and equipment
 * enchanting, as one part of the CNetwork singleton. Each GAME_REQ_ method fills a request struct,
 * serializes it to m_CClient and returns true without waiting for the server. The matching
 * OnGameAns handler parses the reply and checks err against NONE; on error it shows a message box
 * and returns before touching any state. On success it copies the server's balances into
 * RoomManager.MyPlayer.m_MyInfo, updates InvenManager, usually calls Save, and refreshes whichever
 * shop, locker or popup UIs are open. Release replies can chain into an equip request through
 * InvenManager.bEquipTry, and enchant requests hold a block reservation that their replies clear.
 */
using System;
using UnityEngine;
using NetMessage;
using Interface;

public partial class CNetwork : Singleton<CNetwork>
{
    #region 네트워크 구매 패킷 처리

    /// <summary>
    /// Handles a use-item purchase reply that can carry several items (ans.count entries in
    /// ans.useItem). It takes the new balance for the currency named by moneyType, adds each item
    /// to the inventory with one buy-complete popup per item, and then refreshes the shop state and
    /// any open UIs.
    /// </summary>
    private void OnGameAnsUseBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_USE_BUY ans = new sGAME_ANS_USE_BUY(new AsyncSocketErrorEventHandler(OnError));
        ans.ParseByteStream(ref packet.data);

        // On error no balance or inventory changes are made. The level-up shop is reset only when
        // its mIsBuyLevelupGoods flag is set.
        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods == true)
                Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
            return;
        }

        LevelUpShopManager levelupMgr = Singleton<LevelUpShopManager>.Instance;

        Singleton<LogManager>.Instance.LogUnity("Buy Use");
        // Stays -1 unless the SP branch runs. Only that branch works out how many stars the
        // purchase cost.
        int levelupshopmoney = -1;
        // For GP both the free and the paid balance are replaced with the server's values. For
        // COIN only one balance is replaced, and any other moneyType leaves all balances
        // untouched.
        if (ans.moneyType == (sbyte)(gs.ITEM_SELL_TYPE.GP))
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = ans.remainPaidMoney;
        }
        else if (ans.moneyType == (sbyte)(gs.ITEM_SELL_TYPE.SP))
        {
            // This must run before star and paidStar are overwritten, because it compares the old
            // total with the new one. Example: star 100 and paidStar 50 before, and ans.money 70
            // with remainPaidMoney 50 after, gives 150 - 120 = 30 spent.
            levelupshopmoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star
                               + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar
                               - (ans.money + ans.remainPaidMoney);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = ans.remainPaidMoney;
        }
        else if (ans.moneyType == (sbyte)(gs.ITEM_SELL_TYPE.COIN))
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin = ans.money;
        }

        // With a count of 0 the loop adds nothing and shows no popup.
        for (int i = 0; ans.count > i; i++)
        {
            Singleton<InvenManager>.Instance.AddUse(ans.useItem[i], true);
            Singleton<LogManager>.Instance.Log("Use Buy[ID:" + ans.useItem[i].itemId + " InvenIndex:" + ans.useItem[i].inventoryIndex + " Count:" + ans.useItem[i].itemCount + "]");
            
            ItemBase itembase = Singleton<ItemManager>.Instance.GetItem(ans.useItem[i].itemId);

            // The computed spend goes to the buy-complete popup only when moneyType is 1. Every
            // other type uses the overload without an amount.
            if (ans.moneyType == 1)
                UIManager.Instance.CreateBuyComplete(itembase, gs.ITEM_TYPE.ETC, levelupshopmoney, null);
            else
                UIManager.Instance.CreateBuyComplete(itembase, gs.ITEM_TYPE.ETC);
        }

		// Runs after the inventory additions so the limited-item check sees the new items. Save
		// then persists the updated inventory.
		Singleton<GoodsManager>.Instance.CheckLimitedItemState();
		
        Singleton<InvenManager>.Instance.Save();
		
		// For a single-item purchase, the shop tab that matches the item's use type is refreshed
		// (marker to PIN, ball to BALL). ResetBuyEquip then gets the new inventory slot. Both
		// steps are skipped when the item is not an ItemUse.
		if( 1 >= ans.count ) {
			ItemBase itembase = Singleton<ItemManager>.Instance.GetItem( ans.useItem[0].itemId ) ;
			ItemUse itemUse = itembase as ItemUse;
			if (itemUse != null)
			{
				if (itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.MARKER)
				{
                    Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.PIN);
				}
				else if (itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.BALL)
				{
                    Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.BALL);
            	}
				Singleton<PlayShopMgr>.Instance.ResetBuyEquip(ans.useItem[0].inventoryIndex);
			}
		}
		
		// 좌측 슬롯 갱신.
		if (UI_EnchantLeftBoarder.m_CurrentGui != null)
		{
			// Each refresh below is guarded by a null check, so only UIs that currently exist are
			// refreshed.
			UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
		}

        // 새 상품 개수 알림 갱신.
        if (UI_NewItemPopup.Instance != null)
        {
            UI_NewItemPopup.Instance.ReadyRefreshScroll();
        }

        if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
        {
            // The drop series is refreshed only while a chance shop base is selected.
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }

        // UI갱신.
        UIManager.Instance.OnReflesh();
    }

    #endregion

    #region 소모품
    // 소모품 구매
	public bool GAME_REQ_ETC_BUY( int iGoodsID )
	{
		// Sends only the shop goods id and always returns true. The outcome arrives in
		// OnGameAnsEtcBuy.
		NetMessage.sGAME_REQ_ETC_BUY req = new NetMessage.sGAME_REQ_ETC_BUY(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.shopId = iGoodsID;
		req.MakeByteStream(m_CClient);
		return true;
	}
	
	/// <summary>
	/// Handles the reply for a single etc item purchase. Balance handling matches OnGameAnsUseBuy,
	/// but the money types are compared as the literals 0, 1 and 2.
	/// </summary>
	private void OnGameAnsEtcBuy(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_ETC_BUY ans = new NetMessage.sGAME_ANS_ETC_BUY(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        // On error the level-up shop is reset under the same flag condition as in the use-buy
        // reply.
        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods == true)
                Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
            return;
        }

        LevelUpShopManager levelupMgr = Singleton<LevelUpShopManager>.Instance;


        int levelupShopMoney = -1;

        // A moneyType other than 0, 1 or 2 changes no balance, but the item is still added and the
        // popup is still shown.
        if (ans.moneyType == 0)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = ans.remainPaidMoney;
        }
        else if (ans.moneyType == 1)
        {
			// Taken from the old star totals before they are replaced. Example: 40 + 10 before and
			// 25 + 10 after means 15 were spent.
			levelupShopMoney =	Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star
				               +	Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar
					           -  ( ans.money + ans.remainPaidMoney );
			
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = ans.remainPaidMoney;
        }
        else if (ans.moneyType == 2)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin = ans.money;
        }
        Singleton<LogManager>.Instance.LogUnityWarning("### OnGameAnsEtcBuy InvenManager.AddEtc:" + ans.etcItem.itemId);
        // Unlike the use-buy path, the inventory is not saved here after the item is added.
        Singleton<InvenManager>.Instance.AddEtc(ans.etcItem);

        ItemBase itembase = Singleton<ItemManager>.Instance.GetItem(ans.etcItem.itemId);
        
        if (ans.moneyType == 1)
            UIManager.Instance.CreateBuyComplete(itembase, gs.ITEM_TYPE.ETC, levelupShopMoney, null);
        else
            UIManager.Instance.CreateBuyComplete(itembase, gs.ITEM_TYPE.ETC);

        if (UI_NewItemPopup.Instance != null)
        {
            UI_NewItemPopup.Instance.ReadyRefreshScroll();
        }
        // Character creation windows are refreshed only when they are open. An open Chance2Border
        // instead triggers a further chance shop request.
        if (UI_CreateCharBuyWindow.Instance != null) UI_CreateCharBuyWindow.Instance.Refresh();
        if (UI_CreateCharConfirm.Instance != null) UI_CreateCharConfirm.Instance.Refresh();
        if (UI_Chance2Border.Instance != null) GAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_US();
		
		Singleton<GoodsManager>.Instance.CheckLimitedItemState();

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}

	#endregion

	#region 인벤토리

	// 커버 판매
	public bool GAME_REQ_CORVER_SELL(short sbInvenIndex)
	{
		// The index must fit in -128..127. In an unchecked context the cast keeps only the low
		// byte, so 200 would be sent as -56.
		NetMessage.sGAME_REQ_CORVER_SELL req = new NetMessage.sGAME_REQ_CORVER_SELL(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbInvenIndex;
		req.MakeByteStream(m_CClient);
		
		Singleton<LogManager>.Instance.Log("Club Sell Inventory Index : " + sbInvenIndex);
		return true;
	}
	
	/// <summary>
	/// Handles a cover sale reply. The cover at ans.inventoryIndex is removed, the inventory is
	/// saved, and gpMoney is set to the balance the server reports after the sale.
	/// </summary>
	private void OnGameAnsCorverSell(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CORVER_SELL ans = new NetMessage.sGAME_ANS_CORVER_SELL(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error ClubSell : " + (NetMessage.eNETWORK_ERROR_MSG)ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<LogManager>.Instance.LogUnity("ClubSell : " + ans.inventoryIndex);		
        bool isRemove = Singleton<InvenManager>.Instance.RemoveCover(ans.inventoryIndex);
        // A failed removal is only logged. Save, the balance update and the UI refresh still run.
        if (!isRemove) Singleton<LogManager>.Instance.LogUnity(" RemoveClub Failed ");

		Singleton<InvenManager>.Instance.Save();
		Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney	= ans.gMoney;

        ///////// 클럽의 종류에 따라 변경되는 부분.
        if (GolfShopActionMgr.Instance.ScrollY != null)
        {
            // The selected item and locker button are cleared before the list is refreshed, so the
            // refreshed list starts with no selection.
            GolfShopActionMgr.Instance.Item = null;
            GolfShopActionMgr.Instance.SelectLockerItemBtn = null;
            GolfShopActionMgr.Instance.ScrollY.Refresh();
        }
		// The left border closes only when the golf shop list exists and the club, golf bag and
		// cover counts add up to 0.
		if (GolfShopActionMgr.Instance.ScrollY != null && (Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount() == 0))
		{
			if (GolfShopActionMgr.Instance.LeftBoarder != null)
			{
				GolfShopActionMgr.Instance.LeftBoarder.CloseBoarder();
			}
		}

        // In the locker room the right panel is refreshed and a "NotMoveLeft" event is sent to the
        // locker room category.
        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAME_LOCKER_ROOM)
        {
            Singleton<LockerFunctionsManager>.Instance.RefreshRightUI();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.CATEGORY_LOCKER_ROOM, "NotMoveLeft");
        }
	}
	
	// 클럽 판매
	public bool GAME_REQ_CLUB_SELL(short sbInvenIndex)
	{
		// The same sbyte range applies as for a cover sale. The outcome arrives in
		// OnGameAnsClubSell.
		NetMessage.sGAME_REQ_CLUB_SELL req = new NetMessage.sGAME_REQ_CLUB_SELL(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbInvenIndex;
		req.MakeByteStream(m_CClient);
		
		Singleton<LogManager>.Instance.Log("Club Sell Inventory Index : " + sbInvenIndex);
		return true;
	}
	
	/// <summary>
	/// Mirrors the cover sale reply, but removes a club through RemoveCub and logs with LogWarning.
	/// </summary>
	private void OnGameAnsClubSell(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CLUB_SELL ans = new NetMessage.sGAME_ANS_CLUB_SELL(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error ClubSell : " + (NetMessage.eNETWORK_ERROR_MSG)ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

		Singleton<LogManager>.Instance.LogWarning( "ClubSell : " + ans.inventoryIndex ) ;		
		bool isRemove = Singleton<InvenManager>.Instance.RemoveCub(ans.inventoryIndex);
		if( !isRemove ) Singleton<LogManager>.Instance.LogWarning( " RemoveClub Failed " ) ;
		
		Singleton<InvenManager>.Instance.Save();
		Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney	= ans.gMoney;

        ///////// 클럽의 종류에 따라 변경되는 부분.
        if (GolfShopActionMgr.Instance.ScrollY != null)
        {
            GolfShopActionMgr.Instance.Item = null;
            GolfShopActionMgr.Instance.SelectLockerItemBtn = null;
            GolfShopActionMgr.Instance.ScrollY.Refresh();
        }
		// The club-sale check adds only the club and golf bag counts. Covers are not counted,
		// unlike in the cover-sale reply.
		if (GolfShopActionMgr.Instance.ScrollY != null && (Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() == 0))
		{
			if (GolfShopActionMgr.Instance.LeftBoarder != null)
			{
				GolfShopActionMgr.Instance.LeftBoarder.CloseBoarder();
			}
		}

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAME_LOCKER_ROOM)
        {
            Singleton<LockerFunctionsManager>.Instance.RefreshRightUI();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.CATEGORY_LOCKER_ROOM, "NotMoveLeft");
        }
	}

	public bool GAME_REQ_CORVER_EQUIP(short sbhInvenIndex)
	{
		Singleton<LogManager>.Instance.LogUnity("Game_Req_ClubCover_Equip");
		// Sends the cover's inventory slot. The reply is handled in OnGameAnsCorverEquip.
		NetMessage.sGAME_REQ_CORVER_EQUIP req = new NetMessage.sGAME_REQ_CORVER_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbhInvenIndex;
		req.MakeByteStream(m_CClient);

		return true;
	}
	
	/// <summary>
	/// Applies a cover equip reply: it marks the cover equipped, saves, and refreshes the COVER
	/// shop tab and the general UI.
	/// </summary>
	private void OnGameAnsCorverEquip(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CORVER_EQUIP ans = new NetMessage.sGAME_ANS_CORVER_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            // On error a message box appears only when a cover with a loaded item base exists at
            // the returned index. Otherwise the handler returns without logging or showing
            // anything.
            InvenCoverItem item = Singleton<InvenManager>.Instance.GetCoverItem(ans.inventoryIndex);
            if (item != null && item.m_ItemBase != null)
            {
                CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            }
            return;
        }

		Singleton<InvenManager>.Instance.EquipCover(ans.inventoryIndex);
		
		Singleton<InvenManager>.Instance.Save();
		Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.COVER);

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}

	public bool GAME_REQ_CLUB_EQUIP(short sbhInvenIndex)
	{
		Singleton<LogManager>.Instance.LogUnity("Game_Req_Club_Equip");
		// Sends the club's inventory slot. The reply is handled in OnGameAnsClubEquip.
		NetMessage.sGAME_REQ_CLUB_EQUIP req = new NetMessage.sGAME_REQ_CLUB_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbhInvenIndex;
		req.MakeByteStream(m_CClient);

		return true;
	}
	
	/// <summary>
	/// Same flow as the cover equip reply, using the club inventory and the CLUB tab.
	/// </summary>
	private void OnGameAnsClubEquip(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CLUB_EQUIP ans = new NetMessage.sGAME_ANS_CLUB_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            InvenClubItem item = Singleton<InvenManager>.Instance.GetClubItem(ans.inventoryIndex);
            if (item != null && item.m_ItemBase != null)
            {
                CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            }
            return;
        }

		Singleton<InvenManager>.Instance.EquipClub(ans.inventoryIndex);
		
		Singleton<InvenManager>.Instance.Save();
		Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUB);

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}

	public bool GAME_REQ_CORVER_RELEASE(short sbhInvenIndex)
	{
		Singleton<LogManager>.Instance.LogUnity("Game_Req_Cover_Release");
		// Sends the slot to release. The reply handler calls ReleaseCover without an index, so it
		// does not use this value locally.
		NetMessage.sGAME_REQ_CORVER_RELEASE req = new NetMessage.sGAME_REQ_CORVER_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbhInvenIndex;
		req.MakeByteStream(m_CClient);
		
		Singleton<LogManager>.Instance.Log("Release Cover : "+ sbhInvenIndex);
		return true;
	}
	
	/// <summary>
	/// After a successful release, a pending equip is sent when InvenManager.bEquipTry is set. This
	/// lets a swap run as a release followed by an equip of sbEquipTryInvenIndex.
	/// </summary>
	private void OnGameAnsCorverRelease(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CORVER_RELEASE ans = new NetMessage.sGAME_ANS_CORVER_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        // The error path returns before bEquipTry is read, so the flag stays set when the release
        // fails.
        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

		Singleton<InvenManager>.Instance.ReleaseCover(true);
		Singleton<InvenManager>.Instance.Save();
		
		if (Singleton<InvenManager>.Instance.bEquipTry == true)
		{
			// The equip request is sent before the flag is cleared. The flag is reset only on this
			// success path.
			Singleton<CNetwork>.Instance.GAME_REQ_CORVER_EQUIP(Singleton<InvenManager>.Instance.sbEquipTryInvenIndex);
			Singleton<InvenManager>.Instance.bEquipTry = false;
		}
		Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.COVER);

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}
	
	public bool GAME_REQ_CLUB_RELEASE(short sbhInvenIndex)
	{
		Singleton<LogManager>.Instance.LogUnity("Game_Req_Club_Release");
		NetMessage.sGAME_REQ_CLUB_RELEASE req = new NetMessage.sGAME_REQ_CLUB_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbhInvenIndex;
		req.MakeByteStream(m_CClient);
		
		Singleton<LogManager>.Instance.Log("Release Club : "+ sbhInvenIndex);
        return true;
	}
	
	/// <summary>
	/// Club counterpart of the cover release reply, with the same chained equip when bEquipTry is
	/// set.
	/// </summary>
	private void OnGameAnsClubRelease(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_CLUB_RELEASE ans = new NetMessage.sGAME_ANS_CLUB_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

		Singleton<InvenManager>.Instance.ReleaseClub(true);
		Singleton<InvenManager>.Instance.Save();
		
		if (Singleton<InvenManager>.Instance.bEquipTry == true)
		{
			// Chains into GAME_REQ_CLUB_EQUIP with the slot stored in InvenManager, then clears
			// the flag.
			Singleton<CNetwork>.Instance.GAME_REQ_CLUB_EQUIP(Singleton<InvenManager>.Instance.sbEquipTryInvenIndex);
			Singleton<InvenManager>.Instance.bEquipTry = false;
		}
		Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUB);

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}

    public bool GAME_REQ_USE_EQUIP(short sbhInvenIndex)
	{
		Singleton<LogManager>.Instance.LogUnity("Game_Req_Use_Equip");
		// Sends the use item's slot. The reply is handled in OnGameAnsUseEquip.
		NetMessage.sGAME_REQ_USE_EQUIP req = new NetMessage.sGAME_REQ_USE_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		req.inventoryIndex = (sbyte)sbhInvenIndex;
		req.MakeByteStream(m_CClient);
		
		return true;
	}
	
	/// <summary>
	/// Equips the use item at the returned slot and saves, then looks the item up again to choose
	/// which shop tab to refresh.
	/// </summary>
	private void OnGameAnsUseEquip(object o, NetMessage.CPacketWrapper packet)
	{
        NetMessage.sGAME_ANS_USE_EQUIP ans = new NetMessage.sGAME_ANS_USE_EQUIP(new Interface.AsyncSocketErrorEventHandler(OnError));
		ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

		Singleton<InvenManager>.Instance.EquipUse(ans.inventoryIndex);
		
		Singleton<InvenManager>.Instance.Save();

		// When the slot is empty or the item is not an ItemUse, only the general UI refresh at the
		// end runs.
		InvenUseItem useItem = Singleton<InvenManager>.Instance.GetUseItem(ans.inventoryIndex);
		ItemBase itemBase = null;
		ItemUse itemUse = null;
		if( useItem != null ) {
			itemBase = Singleton<ItemManager>.Instance.GetItem( useItem.m_iItemID ) ;
			itemUse = itemBase as ItemUse ;
		}

		if(itemUse != null){
			if(itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.BALL){
                Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.BALL);
            }
			else if(itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.MARKER){
                Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.PIN);
            }
		}

        // UI갱신.
        UIManager.Instance.OnReflesh();
	}

    public bool GAME_REQ_USE_RELEASE(short sbhInvenIndex)
    {
        Singleton<LogManager>.Instance.LogUnity("Game_Req_Use_Release");
        // Sends the slot to release. The reply is handled in OnGameAnsUseRelease.
        NetMessage.sGAME_REQ_USE_RELEASE req = new NetMessage.sGAME_REQ_USE_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
        req.inventoryIndex = (sbyte)sbhInvenIndex;
        req.MakeByteStream(m_CClient);
        return true;
    }

    /// <summary>
    /// Releases the use item at the returned slot, saves, optionally chains a pending equip, and
    /// refreshes the BALL or PIN tab.
    /// </summary>
    private void OnGameAnsUseRelease(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_USE_RELEASE ans = new NetMessage.sGAME_ANS_USE_RELEASE(new Interface.AsyncSocketErrorEventHandler(OnError));
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

		// Read before ReleaseUse runs, so the tab choice below is based on the item as it was
		// before the release.
		InvenUseItem useItem = Singleton<InvenManager>.Instance.GetUseItem(ans.inventoryIndex);

        Singleton<InvenManager>.Instance.ReleaseUse(ans.inventoryIndex);
		
		Singleton<InvenManager>.Instance.Save();

		// When bEquipTry is set, the pending use-item equip is sent with the stored slot and the
		// flag is cleared.
		if (Singleton<InvenManager>.Instance.bEquipTry == true)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_USE_EQUIP (Singleton<InvenManager>.Instance.sbEquipTryInvenIndex);

			Singleton<InvenManager>.Instance.bEquipTry = false;
		}

		// If the slot was empty before the release, no item is looked up and only the general
		// refresh runs.
		ItemBase itemBase = (useItem != null) ? Singleton<ItemManager>.Instance.GetItem( useItem.m_iItemID ) : null ;
		ItemUse itemUse = itemBase as ItemUse ;
		
		if(itemUse != null){
			if(itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.BALL){
                Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.BALL);
            }			
			else if(itemUse.m_eUseType == NetMessage.eUSEITEM_TYPE.MARKER){
                Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.PIN);
            }
		}

        // UI갱신.
        UIManager.Instance.OnReflesh();
    }
    #endregion 인벤토리

	#region 클럽 강화 (장비)
    //==============================================

    /// <summary>
    /// 일반 혹은 고급 강화 수수료 정보를 요청받습니다.
    /// </summary>        
    /// <returns>성공 여부</returns>
    public bool GAME_REQ_FEE_ENCHANT_RANK(NetMessage.eITEM_TYPE itemType, short nIndex, short saleItemIndex1, short saleItemIndex2, short saleItemIndex3, short successUpItemIndex1, short successUpItemIndex2, short successUpItemIndex3)
    {
        // itemType goes out as a byte and every index as an sbyte. The two groups of three
        // material indexes are set from the arguments first.
        NetMessage.sGAME_REQ_FEE_ENCHANT_RANK req = new NetMessage.sGAME_REQ_FEE_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        req.itemType = (byte)itemType;
        req.index = (sbyte)nIndex;
        req.saleItemIndex1 = (sbyte)saleItemIndex1;
        req.saleItemIndex2 = (sbyte)saleItemIndex2;
        req.saleItemIndex3 = (sbyte)saleItemIndex3;

        // The three sale indexes are passed by reference, so EnchantInfoManager can rewrite them
        // before serialization.
        Singleton<EnchantInfoManager>.Instance.SendPacketInventoryIndex(
            ref req.saleItemIndex1,
            ref req.saleItemIndex2,
            ref req.saleItemIndex3
        );

        req.successUpItemIndex1 = (sbyte)successUpItemIndex1;
        req.successUpItemIndex2 = (sbyte)successUpItemIndex2;
        req.successUpItemIndex3 = (sbyte)successUpItemIndex3;

        // The success-up indexes go through the same rewrite, after their values have been
        // assigned.
        Singleton<EnchantInfoManager>.Instance.SendPacketInventoryIndex(
                ref req.successUpItemIndex1,
                ref req.successUpItemIndex2,
                ref req.successUpItemIndex3
        );

        req.MakeByteStream(m_CClient);
        return true;
    }

    /// <summary>
    /// 클럽 강화 수수료 정보를 응답받습니다.
    /// </summary>        
    private void OnGameAnsFeeEnchantRank(object o, NetMessage.CPacketWrapper packet)
    {
        // The fee types are logged before the error check. On success this handler changes no
        // state.
        NetMessage.sGAME_ANS_FEE_ENCHANT_RANK ans = new NetMessage.sGAME_ANS_FEE_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        ans.ParseByteStream(ref packet.data);
        Singleton<LogManager>.Instance.LogUnity("Ans Game Fee Enchant Rank : " + ans.generalFeeType + ", " + ans.advancedFeeType + ", " + ans.luxuryFeeType);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }
    }

    /// <summary>
    /// 커버 장비 강화를 요청합니다.
    /// </summary>        
    /// <returns>성공 여부</returns>
    public bool GAME_REQ_CORVER_ENCHANT_RANK(sbyte nInvenIndex, byte enchantMode, sbyte recipeItemInvenIndex, sbyte saleItemInvenIndex, sbyte successUpItemInvenIndex)
    {
        Singleton<LogManager>.Instance.LogUnity("Req Club Enchant Rank");
        // Sends the cover's slot, the enchant mode and the recipe, sale and success-up material
        // slots.
        NetMessage.sGAME_REQ_CORVER_ENCHANT_RANK req = new NetMessage.sGAME_REQ_CORVER_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        req.enchantItemInvenIndex = nInvenIndex;
        req.recipeItemInvenIndex = recipeItemInvenIndex;
        req.saleItemInvenIndex = saleItemInvenIndex;
        req.successUpItemInvenIndex = successUpItemInvenIndex;
        req.enchantMode = enchantMode;
        req.MakeByteStream(m_CClient);
        // 블럭을 걸고 특정 블럭은 받았을때 해제한다.
        SetBlockReservation(22384, true);
        return true;
    }

    /// <summary>
    /// 커버 장비 강화를 응답받는다.
    /// 커버 장비 강화 수수료 정보를 응답받습니다.
    /// </summary>        
    private void OnGameAnsCorverEnchantRank(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CORVER_ENCHANT_RANK ans = new NetMessage.sGAME_ANS_CORVER_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        ans.ParseByteStream(ref packet.data);

        // The block is cleared before the error check, so it is released whether or not the
        // enchant failed.
        SetBlockReservation(false);
        Singleton<LogManager>.Instance.LogUnity("Ans Game Club Cover Enchant Rank : " + ans.nextGeneralFeeType + ", " + ans.nextAdvancedFeeType + ", " + ans.nextLuxuryFeeType);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("netmsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        // Only gpMoney and star are replaced; paidStar is left as it is. EnchantManager then
        // receives the result together with the updated cover item.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.gpMoney;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.spMoney;
        Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(ans.enchantResult, ans.corverItem);

        // Each of the three material slots gets the remaining use count the server reports.
        Singleton<InvenManager>.Instance.SetUseCount(ans.recipeItemInvenIndex, ans.recipeRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.saleItemInvenIndex, ans.saleRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.successUpItemInvenIndex, ans.successUpRestCount);

    }

    /// <summary>
    /// 클럽 장비 강화를 요청합니다.
    /// </summary>        
    /// <returns>성공 여부</returns>
    public bool GAME_REQ_CLUB_ENCHANT_RANK(sbyte nInvenIndex, byte enchantMode, sbyte recipeItemInvenIndex, sbyte saleItemInvenIndex, sbyte successUpItemInvenIndex)
    {
        Singleton<LogManager>.Instance.LogUnity("Req Club Enchant Rank");
        // Sends the club slot, the mode and the three material slots, mirroring the cover enchant
        // request.
        NetMessage.sGAME_REQ_CLUB_ENCHANT_RANK req = new NetMessage.sGAME_REQ_CLUB_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        req.enchantItemInvenIndex = nInvenIndex;
        req.recipeItemInvenIndex = recipeItemInvenIndex;
        req.saleItemInvenIndex = saleItemInvenIndex;
        req.successUpItemInvenIndex = successUpItemInvenIndex;
        req.enchantMode = enchantMode;
        req.MakeByteStream(m_CClient);
        // 블럭을 걸고 특정 블럭은 받았을때 해제한다.
        SetBlockReservation(22195, true);
        return true;
    }

    /// <summary>
    /// 클럽 장비 강화를 응답받는다.
    /// 클럽 장비 강화 수수료 정보를 응답받습니다.
    /// </summary>        
    private void OnGameAnsClubEnchantRank(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CLUB_ENCHANT_RANK ans = new NetMessage.sGAME_ANS_CLUB_ENCHANT_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        ans.ParseByteStream(ref packet.data);

        // Released ahead of the error check, as in the cover reply, so a failed enchant does not
        // leave the block on.
        SetBlockReservation(false);
        Singleton<LogManager>.Instance.LogUnity("Ans Game Club Enchant Rank : " + ans.nextGeneralFeeType + ", " + ans.nextAdvancedFeeType + ", " + ans.nextLuxuryFeeType);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.NONE)
        {
            Singleton<LogManager>.Instance.LogUnity("netmsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        // Same balance and material updates as the cover reply, but EnchantManager receives
        // ans.clubItem.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.gpMoney;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.spMoney;
        Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(ans.enchantResult, ans.clubItem);

        Singleton<InvenManager>.Instance.SetUseCount(ans.recipeItemInvenIndex, ans.recipeRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.saleItemInvenIndex, ans.saleRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.successUpItemInvenIndex, ans.successUpRestCount);

    }
    //==============================================
    #endregion 클럽 강화 (장비)
}
