/*
 * Sends game-server requests and handles the matching answers and server notices for the hall of
 * records, profile icons, item gains and shop purchases, as part of the CNetwork singleton. Each
 * request method fills a NetMessage packet object built with OnError as its socket error handler
 * and writes it to m_CClient with MakeByteStream. Several request methods also call
 * SetBlockReservation with a number or record a goods id with GoodsManager. Each handler rebuilds
 * the matching packet object and fills it from packet.data with ParseByteStream. On success it
 * writes the result into shared singletons such as RoomManager, InvenManager, HallOfFameManager
 * and IconManager, then saves or refreshes whichever shop, lobby or popup UI is open, so state is
 * written before those refresh calls run.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Interface;
using NetMessage;
using UnityEngine;

public partial class CNetwork : Singleton<CNetwork>
{
    /// <summary>
    /// Asks for one hall-of-record board: week goes into recordId and the enum is sent as its int
    /// value in recordType. SetBlockReservation is called before the packet is written.
    /// </summary>
    public void GAME_REQ_HALL_OF_RECORD_INFO(int week, NetMessage.eHALL_OF_RECORD type)
    {
        SetBlockReservation(22588, true);
        NetMessage.sGAME_REQ_HALL_OF_RECORD_INFO s = new NetMessage.sGAME_REQ_HALL_OF_RECORD_INFO(new AsyncSocketErrorEventHandler(this.OnError));
        s.recordType = (int)type;
        s.recordId = week;
        s.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// Handles the board answer. Only ack == 1 counts as success; any other ack shows an error box
    /// built from s.err and leaves HallOfFameManager untouched.
    /// </summary>
    public void OnGameAnsHallOfRecordInfo(object o, CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_HALL_OF_RECORD_INFO s = new NetMessage.sGAME_ANS_HALL_OF_RECORD_INFO(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.ack == 1)
        {
            // The whole answer goes to HallOfFameManager, then the player's own entry is stored
            // separately in m_MyHoleOfRecord.recordData at the slot given by recordType, so each
            // record type keeps its own personal entry.
            Singleton<HallOfFameManager>.Instance.SetHallOfRecordData(s);
            Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[s.recordType] = s.myRecord;

            // Collects the user ids of every non-null board member in answer order; null slots are
            // skipped, so a partly filled board still yields a shorter list.
            List<long> userIdList = new List<long>();
            userIdList.Clear();
            foreach (NetMessage.HALL_OF_RECORD_MEMBER index in s.hallOfRecordMembers)
            {
                if (index == null)
                    continue;
                userIdList.Add(index.rankUserData.uId);
            }

            // Profiles for the whole list are requested in one call, with false as the second
            // argument, after the board data is already stored.
            this.GetProfile(userIdList, false);

            // The refresh comes last so open UI reads the board already written above.
            UIManager.Instance.OnReflesh();
        } 
        else
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
        }
    }

    /// <summary>
    /// Asks for the hall-of-record reward; the request sets no fields.
    /// </summary>
    public void GAME_REQ_HALL_OF_RECORD_REWARD()
    {
        SetBlockReservation(22589, true);
        NetMessage.sGAME_REQ_HALL_OF_RECORD_REWARD s = new NetMessage.sGAME_REQ_HALL_OF_RECORD_REWARD(new AsyncSocketErrorEventHandler(this.OnError));
        s.MakeByteStream(this.m_CClient);
    }

    public void OnGameAnsHallOfRecordReward(object o, CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_HALL_OF_RECORD_REWARD s = new NetMessage.sGAME_ANS_HALL_OF_RECORD_REWARD(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);
        if (s.ack == 1)
        {
            // The reward list is replaced with a new list on each successful answer, so entries
            // from an earlier reward never carry over.
            Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordInfoDatas = new List<NetMessage.HALL_OF_RECORD_DATA>();
            Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordInfoDatas.Clear();
            foreach (NetMessage.HALL_OF_RECORD_DATA index in s.recordData)
            {
                // Only entries ranked 1 to 3 are kept: null entries, rank 0, negative ranks and
                // ranks above 3 are dropped. For ranks 2, 5, 1 the list ends as 2, 1.
                if (index == null || index.rank <= 0 || index.rank > 3)
                    continue;
                Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordInfoDatas.Add(index);
            }
            // An already open reward popup is reinitialised with the new recordId. Otherwise one
            // is pushed from "Halloffame/Halloffame_popup_reward" first, so Init runs exactly once
            // either way.
            UI_HallofFame_RewardPopup UIComp = UIManager.Instance.GetUIBase<UI_HallofFame_RewardPopup>();
            if (UIComp != null)
            {
                UIComp.Init(s.recordId);
            }
            else
            {
                UIComp = UIManager.Instance.Push<UI_HallofFame_RewardPopup>("Halloffame/Halloffame_popup_reward", false, false);
                UIComp.Init(s.recordId);
            }
            // The local week is saved only after the popup is set up.
            Singleton<HallOfFameManager>.Instance.SaveLocalWeek();
        }
        else
        {
            // Error 17 is logged and still saves the local week, with no message box. Other
            // nonzero errors log and show a box without saving. err 0 with an ack other than 1
            // does nothing.
            if (s.err == 17)
            {
                Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + s.err);
                Singleton<HallOfFameManager>.Instance.SaveLocalWeek();
            }
            else if (s.err != 0)
            {
                Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + s.err);
                CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
            }
        }
    }
    /// <summary>
    /// Asks for the owned icon list. Unlike the hall-of-record requests, SetBlockReservation here
    /// is called after the packet is written.
    /// </summary>
    public void GAME_REQ_ICON_INFO()
    {
        sGAME_REQ_ICON_INFO s = new sGAME_REQ_ICON_INFO(new AsyncSocketErrorEventHandler(this.OnError));
        s.MakeByteStream(this.m_CClient);
        SetBlockReservation(21487, true);
    }

    /// <summary>
    /// Handles the icon list without checking an ack or error field. It marks owned icons, starts
    /// loading sprites, opens the icon setup popup, then clears the block and the shared
    /// EventHandler.
    /// </summary>
    public void OnGameAnsIconInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ICON_INFO s = new sGAME_ANS_ICON_INFO(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        // Each known icon is compared with the first iconCount ids of the answer, and a match sets
        // m_bHaving to true. Nothing here sets it back to false, so flags already true stay true.
        // Work grows as known icons times iconCount.
        for (int i = 0; i < Singleton<IconManager>.Instance.m_ListIconData.Count; ++i)
        {
            for (int j = 0; j < s.iconCount; ++j)
            {
                if (Singleton<IconManager>.Instance.m_ListIconData[i].m_Index == s.iconId[j])
                {
                    Singleton<IconManager>.Instance.m_ListIconData[i].m_bHaving = true;
                }
            }
        }

        // Sprite loading runs as a coroutine on this object, so the popup created on the next line
        // can open before loading has finished.
        this.StartCoroutine(Singleton<IconManager>.Instance.ReadyLocalIconImageSprite(Singleton<IconManager>.Instance.m_ListIconData, UI_IconSetupPopup.rIconSetUp));
        new UI_IconSetupPopup(GuiManager.Instance.Canvas);
        SetBlockReservation(false);
        CNetwork.EventHandler = null;
    }

    /// <summary>
    /// Asks to equip one icon by id; the answer handler applies the selection.
    /// </summary>
    public void GAME_REQ_ICON_EQUIP(int aIconId)
    {
        sGAME_REQ_ICON_EQUIP s = new sGAME_REQ_ICON_EQUIP(new AsyncSocketErrorEventHandler(this.OnError));
        s.iconId = aIconId;
        s.MakeByteStream(this.m_CClient);
        SetBlockReservation(21488, true);
    }

    public void OnGameAnsIconEquip(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ICON_EQUIP s = new sGAME_ANS_ICON_EQUIP(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);
       
        // Selection is cleared before the answered icon is selected, and m_EquipedIconData follows
        // the id the server returned rather than the one requested.
        Singleton<IconManager>.Instance.DeSelectAllIcons();
        Singleton<IconManager>.Instance.SelecteIcon(s.iconId);
        Singleton<IconManager>.Instance.m_EquipedIconData = Singleton<IconManager>.Instance.GetIconData(s.iconId);

        SetBlockReservation(false);
        CNetwork.EventHandler = null;
    }

    /// <summary>
    /// In the old GUI the icon gain notice is a UI_IconRewardNoticePopup on the canvas. In any
    /// other GUI type it is a UI_IconGainPopup pushed through UIManager.
    /// </summary>
    public void OnGameNotIconGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_ICON_GAIN s = new sGAME_NOT_ICON_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_IconRewardNoticePopup(GuiManager.Instance.Canvas, s.iconId);
        }
        else
        {
            UI_IconGainPopup UI_IconGainPopup_Open = UIManager.Instance.Push<UI_IconGainPopup>("MessageBox/UI_IconGainPopup", false, false);
            UI_IconGainPopup_Open.InitPopup(s.iconId);
        }
    }
    /// <summary>
    /// Handles a fashion item gain. The item is added and saved, and shop and in-app views refresh.
    /// The player's abtPoint and abtCollection are then overwritten with the server values before
    /// collection progress is checked and the UI refreshed.
    /// </summary>
    private void OnGameNotFashionGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_FASHION_GAIN s = new sGAME_NOT_FASHION_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        Singleton<InvenManager>.Instance.AddFashion(s.fashionInfo);
        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (Singleton<InAppManager>.Instance.ScrollControl != null)
        {
            Singleton<InAppManager>.Instance.RefreshUI();
            // MileageBuyGoods is cleared only when the in-app scroll view exists; otherwise it
            // keeps its value.
            Singleton<MileageManager>.Instance.MileageBuyGoods = null;
        }

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint = s.abtPoint;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtCollection = s.abtCollection;

        GuiControl RootController = GuiManager.Instance.Canvas;
        bool fall_back_to_lobby = true;

        for (int i = 0; i < RootController.GetChildControlCount(); i++)
        {
            GuiControl uirootControl = RootController.GetChildControl(i);

            UI_Locker2 uiLocker = uirootControl as UI_Locker2;
            if (uiLocker != null)
            {
                fall_back_to_lobby = false;
            }
        }

        // Collection progress runs after abtPoint and abtCollection are written, so it sees the
        // new totals.
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCollect, 0, false, false);
        UIManager.Instance.OnReflesh();
        // The drop series is refreshed only while the engine is in the shop state.
        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }
    }
    /// <summary>
    /// Handles a club gain. An itemId of 0 skips the add, the drop index update and the progress
    /// check, but the inventory is still saved and the shop views still refreshed.
    /// </summary>
    private void OnGameNotClubGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CLUB_GAIN s = new sGAME_NOT_CLUB_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.clubInfo.itemId != 0)
        {
            Singleton<InvenManager>.Instance.AddCub(s.clubInfo, true);
            // DropItemInvenIndex records the inventory slot of the newly added club for
            // ChanceMgr2.
            Singleton<ChanceMgr2>.Instance.DropItemInvenIndex = s.clubInfo.inventoryIndex;
            // Club gains pass 1 to the eGetItem progress check, golf bags 2 and covers 3, the same
            // values the purchase handlers below use.
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGetItem, 1, false, false);
        }

        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }
    }
    /// <summary>
    /// Same flow as the club gain but for a cover: it adds through AddCover and passes 3 to the
    /// progress check.
    /// </summary>
    private void OnGameNotCorverGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CORVER_GAIN s = new sGAME_NOT_CORVER_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.corverItem.itemId != 0)
        {
            Singleton<InvenManager>.Instance.AddCover(s.corverItem, true);
            Singleton<ChanceMgr2>.Instance.DropItemInvenIndex = s.corverItem.inventoryIndex;
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGetItem, 3, false, false);
        }

        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }
    }

    /// <summary>
    /// Same flow as the club gain but for a golf bag, passing 2 to the progress check.
    /// </summary>
    private void OnGameNotGolfBagGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_GOLFBAG_GAIN s = new sGAME_NOT_GOLFBAG_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.golfbagItem.itemId != 0)
        {
            Singleton<InvenManager>.Instance.AddGolfBag(s.golfbagItem, true);
            Singleton<ChanceMgr2>.Instance.DropItemInvenIndex = s.golfbagItem.inventoryIndex;
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGetItem, 2, false, false);
        }

        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }
    }

    /// <summary>
    /// Handles a usable item gain. The guard checks itemCount rather than itemId, so a zero count
    /// skips the add. No progress check runs, and the current grade weekly reward view, if any, is
    /// refreshed.
    /// </summary>
    private void OnGameNotUseGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_USE_GAIN s = new sGAME_NOT_USE_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.useInfo.itemCount != 0)
        {
            Singleton<InvenManager>.Instance.AddUse(s.useInfo, true);
            Singleton<ChanceMgr2>.Instance.DropItemInvenIndex = s.useInfo.inventoryIndex;
        }

        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }

        if (Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward != null)
        {
            Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward.OnReflesh();
        }
    }

    /// <summary>
    /// Handles an etc item gain. The count is logged as a warning before the zero check, so even
    /// ignored gains appear in the log.
    /// </summary>
    private void OnGameNotEtcGain(object o, CPacketWrapper packet)
    {
        sGAME_NOT_ETC_GAIN s = new sGAME_NOT_ETC_GAIN(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        Singleton<LogManager>.Instance.LogUnityWarning("### OnGameNotEtcGain InvenManager.AddEtc:" + s.etcInfo.itemCount);
        if (s.etcInfo.itemCount != 0)
        {
            Singleton<InvenManager>.Instance.AddEtc(s.etcInfo);
            Singleton<LogManager>.Instance.Log(string.Concat("etc gain inventory index : ", s.etcInfo.inventoryIndex));
            Singleton<LogManager>.Instance.Log(string.Concat("etc gain item index : ", s.etcInfo.itemId));
            Singleton<LogManager>.Instance.Log(string.Concat("etc gain item count : ", s.etcInfo.itemCount));
       
            // Shop item buttons of every type are refreshed only when an item was actually added.
            Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.ALL);
        }

        Singleton<InvenManager>.Instance.Save();

        if (GolfShopActionMgr.Instance.ShopRightBorder != null)
        {
            GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
        }

        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP)
        {
            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }

        // The general refresh runs only while a UI_BoostMain is open.
        if (UIManager.Instance.GetUIBase<UI_BoostMain>() != null)
        {
            UIManager.Instance.OnReflesh();
        }
    }

    /// <summary>
    /// Overwrites etc item counts with the server's remaining totals instead of subtracting
    /// locally. The loop always reads 14 entries, so restEtcItem must hold at least that many or
    /// the indexing throws.
    /// </summary>
    private void OnGameNotEtcExpend(object o, CPacketWrapper packet)
    {
        sGAME_NOT_ETC_EXPEND s = new sGAME_NOT_ETC_EXPEND(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        for (int i = 0; i < 14; i++)
        {
            Singleton<InvenManager>.Instance.SetEtcCount(s.restEtcItem[i].inventoryIndex, s.restEtcItem[i].itemcount);
        }

        if (UIManager.Instance.GetUIBase<UI_BoostMain>() != null)
        {
            UIManager.Instance.OnReflesh();
        }
    }

    /// <summary>
    /// Sends a package purchase and records the goods id with GoodsManager before writing the
    /// packet. Always returns true; the result arrives in OnGameAnsPackageBuy.
    /// </summary>
    public bool GAME_REQ_PACKAGE_BUY(int iGoodsID)
    {
        sGAME_REQ_PACKAGE_BUY s = new sGAME_REQ_PACKAGE_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.shopId = iGoodsID;
        Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(iGoodsID);
        s.MakeByteStream(this.m_CClient);
        return true;
    }
    /// <summary>
    /// Handles the package purchase answer. Any nonzero err shows a message box and returns before
    /// money, inventory or UI change.
    /// </summary>
    private void OnGameAnsPackageBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_PACKAGE_BUY s = new sGAME_ANS_PACKAGE_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // moneyType 2 takes goods from MileageManager.MileageBuyGoods; every other type takes
        // GolfShopActionMgr.Goods. If the chosen goods is null, no completion popup is shown, but
        // money, limits, inventory and UI still update.
        GoodsBase goods_base = null;

        // 마일리지 확장권 구입 분기
        if (s.moneyType == 2)
        {
            goods_base = Singleton<MileageManager>.Instance.MileageBuyGoods;
        }
        else
        {
            goods_base = GolfShopActionMgr.Instance.Goods;
        }

        if (goods_base != null)
        {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(goods_base.m_Item.m_iID);

            // Only the first package entry decides the item type; if it is not found the type
            // stays CLUB.
            GoodsBase package_goods_base = Singleton<GoodsManager>.Instance.GetGoods(goods_base.m_iPackage[0]);

            // The expansion refresh uses GolfShopActionMgr.Goods even when goods_base came from
            // the mileage branch.
            if (GolfShopActionMgr.Instance.Goods != null)
            {
                Singleton<CNetwork>.Instance.RefreshPackageExpansionShop(GolfShopActionMgr.Instance.Goods.m_iGoodsID);
            }

            gs.ITEM_TYPE eItemType = gs.ITEM_TYPE.CLUB;
            if (package_goods_base != null)
            {
                eItemType = package_goods_base.m_Item.m_eItemType;
            }

            // Completion popup cases are checked in order. Permanent goods show the item as NORMAL
            // without goods. A NORMAL package whose fashion item the set manager does not have
            // shows its type without goods. Star payment (moneyType 1) passes the amount spent,
            // and anything else passes -1 with goods.
            if (goods_base.m_eBuyCategory == gs.BUY_CATEGORY_TYPE.BUY_PERMANENT)
            {
                UIManager.Instance.CreateBuyComplete(item, gs.ITEM_TYPE.NORMAL, -1, null, false);

                if (UI_NewItemPopup.Instance != null)
                {
                    UI_NewItemPopup.Instance.ReadyRefreshScroll();
                }
            }
            else
                if (eItemType == gs.ITEM_TYPE.NORMAL &&
                    !Singleton<FashionSetManager>.Instance.HasFashionItem(package_goods_base)
                    )
                {
                    UIManager.Instance.CreateBuyComplete(item, eItemType, -1, null, false);

                    if (UI_NewItemPopup.Instance != null)
                    {
                        UI_NewItemPopup.Instance.ReadyRefreshScroll();
                    }
                }
                else if (s.moneyType == 1)
                {
                    // Computed before SetMoney below, while m_MyInfo still holds the old balances.
                    // With old star 100 and paidStar 50, and new money 80 and remainPaidMoney 40,
                    // the value is 150 - 120 = 30.
                    int prevStar = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - (s.money + s.remainPaidMoney);
                    UIManager.Instance.CreateBuyComplete(item, eItemType, prevStar, goods_base, false);
                }
                else
                {
                    UIManager.Instance.CreateBuyComplete(item, eItemType, -1, goods_base, false);
                }
        }

        // Balances are written after the popup is created and before the limit check, the save and
        // the refreshes.
        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(s.money, s.moneyType, s.remainPaidMoney);
        Singleton<GoodsManager>.Instance.CheckLimitedItemState();
        Singleton<InvenManager>.Instance.Save();

        Singleton<InAppManager>.Instance.RefreshUI();


        // Each view below is refreshed only when it currently exists; the general UIManager
        // refresh runs last.
        if (UI_EnchantLeftBoarder.m_CurrentGui != null)
        {
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }


        if (UI_LevelPackageBtn.Instance != null)
        {
            UI_LevelPackageBtn.Instance.Refresh();
        }

        if (LobbyActionMgr.Instance.mSeletGameBoard != null)
        {
            LobbyActionMgr.Instance.mSeletGameBoard.Refresh();
        }

        UI_MainMenu mainmenu = GuiManager.Instance.Canvas.FindControl<UI_MainMenu>();
        if (mainmenu != null)
        {
            mainmenu.Refresh();
        }

        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Sends a request to equip a whole fashion set by setId; always returns true.
    /// </summary>
    public bool GAME_REQ_FASHION_ALL_EQUIP(ushort setId)
    {
        sGAME_REQ_FASHION_ALL_EQUIP s = new sGAME_REQ_FASHION_ALL_EQUIP(new AsyncSocketErrorEventHandler(this.OnError));
        s.setId = setId;
        s.MakeByteStream(this.m_CClient);
        return true;
    }
    private void OnGAMEANSFASHIONALLEQUIP(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FASHION_ALL_EQUIP s = new sGAME_ANS_FASHION_ALL_EQUIP(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);
        if (s.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }
        else
        {
            // equipSetId is stored before SetFashionMesh runs, so the player info already holds
            // the new set id when the mesh update starts.
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipSetId = s.setId;
            Singleton<FashionSetManager>.Instance.SetFashionMesh();
        }
    }

    /// <summary>
    /// Sends a cover purchase with the chosen money type, then records the goods id with
    /// GoodsManager after writing the packet; always returns true.
    /// </summary>
    public bool GAME_REQ_CORVER_BUY(int iGoodsID, byte nMoneyType)
    {
        sGAME_REQ_CORVER_BUY s = new sGAME_REQ_CORVER_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.moneyType = nMoneyType;
        s.shopId = iGoodsID;
        s.MakeByteStream(this.m_CClient);
        Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(iGoodsID);
        return true;
    }
    private void OnGameAnsCorverBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CORVER_BUY s = new sGAME_ANS_CORVER_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        // On error, a pending level-up shop purchase is reset and the box is shown; nothing else
        // changes.
        if (s.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + s.err);
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods) Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
            return;
        }

        Singleton<LogManager>.Instance.LogUnity("Buy Club Cover");
        // prevMoney stays -1 unless paid in stars. moneyType 0 overwrites gpMoney and paidGpMoney,
        // 1 overwrites star and paidStar, and 2 overwrites coin; other values leave balances
        // alone.
        int prevMoney = -1;
        if (s.moneyType == 0)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = s.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = s.remainPaidMoney;
        }
        else if (s.moneyType == 1)
        {
            // Taken before star and paidStar are overwritten; reversing that order would always
            // give 0. Example: old 100 + 50 and new 80 + 40 give 30.
            prevMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - (s.money + s.remainPaidMoney);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = s.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = s.remainPaidMoney;
        }
        else if (s.moneyType == 2)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin = s.money;
        }
        Singleton<InvenManager>.Instance.AddCover(s.corverItem, true);

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(s.corverItem.itemId);
        if (s.moneyType == 1)
        {
            // The cover popup is shown with gs.ITEM_TYPE.CLUB as its type in both branches.
            UIManager.Instance.CreateBuyComplete(item, gs.ITEM_TYPE.CLUB, prevMoney, null, false);
        }
        else
        {
            UIManager.Instance.CreateBuyComplete(item, gs.ITEM_TYPE.CLUB, -1, null, false);

        }

        Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.COVER);
        // ResetBuyEquip receives the new cover's inventory index after the shop buttons are
        // refreshed.
        Singleton<PlayShopMgr>.Instance.ResetBuyEquip(s.corverItem.inventoryIndex);
        Singleton<GoodsManager>.Instance.CheckLimitedItemState();
        Singleton<InvenManager>.Instance.Save();
        Singleton<ArchiveManager>.Instance.CheckProgressByType(global::ArchiveStruct.eArchiveType.eGetItem, 3, false, false);

        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Sends a club purchase for a single goods id: only shopId[0] is filled and count is set to 1.
    /// Always returns true.
    /// </summary>
    public bool GAME_REQ_CLUB_BUY(int iGoodsID, byte nMoneyType)
    {
        sGAME_REQ_CLUB_BUY s = new sGAME_REQ_CLUB_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.moneyType = nMoneyType;
        s.shopId[0] = iGoodsID;
        s.count = 1;
        s.MakeByteStream(this.m_CClient);
        Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(iGoodsID);
        return true;
    }
    private void OnGameAnsClubBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CLUB_BUY s = new sGAME_ANS_CLUB_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.ParseByteStream(ref packet.data);

        if (s.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + s.err);
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(s, s.err), ConstEHeader.EHTYPE.REFLESH, null);
            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods) Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
            return;
        }

        Singleton<LogManager>.Instance.LogUnity("Buy Club");
        int prevMoney = -1;
        if (s.moneyType == 0)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = s.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = s.remainPaidMoney;
        }
        else if (s.moneyType == 1)
        {
            prevMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - (s.money + s.remainPaidMoney);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = s.money;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = s.remainPaidMoney;
        }
        else if (s.moneyType == 2)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin = s.money;
        }

        // Adds every club in the answer up to s.count. Each club gets its own completion popup,
        // shop refresh and ResetBuyEquip, and every popup shows the same prevMoney.
        for (int i = 0; s.count > i; i++)
        {
            Singleton<LogManager>.Instance.LogWarning("BUY CLUB [ID:" + s.clubItem[i].itemId + " INDEX:" + s.clubItem[i].inventoryIndex + "]");

            Singleton<InvenManager>.Instance.AddCub(s.clubItem[i], true);

            ItemBase item = Singleton<ItemManager>.Instance.GetItem(s.clubItem[i].itemId);
            if (s.moneyType == 1)
            {
                UIManager.Instance.CreateBuyComplete(item, gs.ITEM_TYPE.CLUB, prevMoney, null, false);
            }
            else
            {
                UIManager.Instance.CreateBuyComplete(item, gs.ITEM_TYPE.CLUB, -1, null, false);
            }
            Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUB);
            Singleton<PlayShopMgr>.Instance.ResetBuyEquip(s.clubItem[i].inventoryIndex);
        }
        // The limit check, save, progress check and general refresh run once after all clubs are
        // added, not once per club.
        Singleton<GoodsManager>.Instance.CheckLimitedItemState();
        Singleton<InvenManager>.Instance.Save();

        Singleton<ArchiveManager>.Instance.CheckProgressByType(global::ArchiveStruct.eArchiveType.eGetItem, 1, false, false);
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Sends a usable item purchase with the chosen money type, then records the goods id; always
    /// returns true.
    /// </summary>
    public bool GAME_REQ_USE_BUY(int iGoodsID, byte nMoneyType)
    {
        sGAME_REQ_USE_BUY s = new sGAME_REQ_USE_BUY(new AsyncSocketErrorEventHandler(this.OnError));
        s.moneyType = nMoneyType;
        s.shopId = iGoodsID;
        s.MakeByteStream(this.m_CClient);
        Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(iGoodsID);
        return true;
    }
}
