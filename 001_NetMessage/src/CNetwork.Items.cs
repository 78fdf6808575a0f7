/*
 * Applies the server's answers to item, locker, expansion, trophy and in-app requests to the
 * client's singleton managers. Most handlers follow the same steps: parse the packet, compare err
 * with NONE, show an OK box and stop on failure, and otherwise update money, inventory slots or
 * manager state before refreshing the UI. The enchant, transcend, revision and reset answers all
 * go through SendEnchantAnswer, which needs EnchantManager.MainItem to have been set before the
 * request went out. The store purchase answers share OnInAppCashAnswer, which closes the wait box
 * and finishes billing whether the purchase succeeded or failed.
 */
using Interface;
using NetMessage;

/// <summary>
/// Answers of the item requests no other part handles: enchant, transcend, combine, the locker's
/// lock and sell-at-once, enchant and inventory expansions, and the in-app shop's answers.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    #region 강화 / 초월 / 조합
    /// <summary>
    /// A plain enchant answer: the balances are set from the server's remaining values, and the
    /// item is handed over with bOverflow false, so EnchantManager.AnsPacket_EnchantItem receives
    /// it and OverflowResultType is not touched.
    /// </summary>
    private void OnGameAnsEnchantItem(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ENCHANT_ITEM ans = new sGAME_ANS_ENCHANT_ITEM(OnError);
        ans.ParseByteStream(ref packet.data);

        // On an error nothing is changed: money and the enchant screen keep their state, and only
        // the message box, with the TIME_LIMIT_ITEM_NOT_EXIST header type and no callback,
        // appears.
        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        // The three-argument SetMoney takes the remaining balance, its money type and the
        // remaining paid money, all as the server computed them after the cost.
        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.remainMoneyValue, ans.remainMoneyType, ans.remainPaidMoney);
        // The server's ack byte is passed on unchanged as the result.
        SendEnchantAnswer(ans.ack, ans.enchantItem, false);
    }

    /// <summary>
    /// A transcend answer takes the same steps as an enchant, but it goes down the overflow path
    /// with the NORMAL result type.
    /// </summary>
    private void OnGameAnsTranscendItem(object o, CPacketWrapper packet)
    {
        sGAME_ANS_TRANSCEND_ITEM ans = new sGAME_ANS_TRANSCEND_ITEM(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.remainMoneyValue, ans.remainMoneyType, ans.remainPaidMoney);
        // The result type is set before SendEnchantAnswer, so it is already in place when
        // AnsPacket_OverflowItem is called; the revision and reset answers each store their own
        // value here.
        Singleton<EnchantManager>.Instance.OverflowResultType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL;
        SendEnchantAnswer(ans.ack, ans.enchantItem, true);
    }

    /// <summary>
    /// A revision answer also reduces the stack of the item it used, then goes down the overflow
    /// path with the RENEWAL result type.
    /// </summary>
    private void OnGameAnsTranscendItemRevision(object o, CPacketWrapper packet)
    {
        sGAME_ANS_TRANSCEND_ITEM_REVISION ans = new sGAME_ANS_TRANSCEND_ITEM_REVISION(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.remainMoneyValue, ans.remainMoneyType, ans.remainPaidMoney);
        // The revision key item the server used.
        Singleton<InvenManager>.Instance.SetUseCount(ans.useItemInvenIndex, ans.useItemRestCount);
        Singleton<EnchantManager>.Instance.OverflowResultType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_RENEWAL;
        SendEnchantAnswer(ans.ack, ans.enchantItem, true);
    }

    /// <summary>
    /// A reset answer changes no inventory count; only money and the RESET result type are set
    /// before the item is handed over.
    /// </summary>
    private void OnGameAnsTranscendItemRevisionReset(object o, CPacketWrapper packet)
    {
        sGAME_ANS_TRANSCEND_ITEM_REVISION_RESET ans = new sGAME_ANS_TRANSCEND_ITEM_REVISION_RESET(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.remainMoneyValue, ans.remainMoneyType, ans.remainPaidMoney);
        Singleton<EnchantManager>.Instance.OverflowResultType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_RESET;
        SendEnchantAnswer(ans.ack, ans.enchantItem, true);
    }

    // The result item goes to the enchant manager as the kind of the item the screen holds.
    private void SendEnchantAnswer(byte result, EQUIPITEM item, bool bOverflow)
    {
        // The answer is matched to the item the enchant screen holds. With no main item, the
        // result is dropped, although the caller has already applied the money change.
        InvenEquipmentItem main = Singleton<EnchantManager>.Instance.MainItem;
        if (main == null)
            return;

        // The wrapper type comes from the main item's m_ItemType, not from anything in the packet.
        // Example: main item is a golf bag and bOverflow is true, so
        // AnsPacket_OverflowItem(result, new GOLFBAGITEM(item)) is called. Any other type matches
        // no case and nothing is called.
        switch (main.m_ItemType)
        {
            case eITEM_TYPE.ITEM_TYPE_CLUB:
                if (bOverflow)
                    Singleton<EnchantManager>.Instance.AnsPacket_OverflowItem(result, new CLUBITEM(item));
                else
                    Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(result, new CLUBITEM(item));
                break;
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                if (bOverflow)
                    Singleton<EnchantManager>.Instance.AnsPacket_OverflowItem(result, new GOLFBAGITEM(item));
                else
                    Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(result, new GOLFBAGITEM(item));
                break;
            case eITEM_TYPE.ITEM_TYPE_CORVER:
                if (bOverflow)
                    Singleton<EnchantManager>.Instance.AnsPacket_OverflowItem(result, new CORVERITEM(item));
                else
                    Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(result, new CORVERITEM(item));
                break;
        }
    }

    /// <summary>
    /// A combine answer sets no money here: costValue and remainPaidMoney go to CombineResult
    /// together with the combined item's type and data.
    /// </summary>
    private void OnGameAnsItemCombine(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_COMBINE ans = new sGAME_ANS_ITEM_COMBINE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        // The support item used, then the result.
        Singleton<InvenManager>.Instance.SetUseCount(ans.subItemIndex, ans.subItemRestCount);
        // CombineResult runs after the support item's count is updated, so the inventory already
        // shows the used support item when the result is handled.
        Singleton<EnchantManager>.Instance.CombineResult(ans.costValue, ans.combinedItemType, ans.equipItem, ans.remainPaidMoney);
    }

    /// <summary>
    /// A skill-up answer: the material item is removed from its typed slot, then the skill result
    /// is applied and the inventory is saved.
    /// </summary>
    private void OnGameAnsItemSkillUp(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_SKILL_UP ans = new sGAME_ANS_ITEM_SKILL_UP(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        // The material is given up.
        switch ((eITEM_TYPE)ans.materialItemType)
        {
            // The material is removed by its inventory index from the list that matches its type;
            // a type other than club, golf bag or cover removes nothing.
            case eITEM_TYPE.ITEM_TYPE_CLUB:
                Singleton<InvenManager>.Instance.RemoveCub(ans.materialInvenIndex);
                break;
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                Singleton<InvenManager>.Instance.RemoveGolfBag(ans.materialInvenIndex);
                break;
            case eITEM_TYPE.ITEM_TYPE_CORVER:
                Singleton<InvenManager>.Instance.RemoveCover(ans.materialInvenIndex);
                break;
        }

        // RecvResult receives the bonus type and the upgraded item only after the material is
        // gone.
        Singleton<ItemSkillLevelMgr>.Instance.RecvResult(ans.bonusType, ans.equipItem);
        // Saving comes after both the removal and the result, so the stored inventory contains
        // both changes.
        Singleton<InvenManager>.Instance.Save();
        // the grid of the enchant screen's items drops it, as after a compose or combine
        if (UI_EnchantRightBoarder.Instance != null)
            UI_EnchantRightBoarder.Instance.Refresh();
    }
    #endregion

    #region 락커: 보호 / 일괄 판매
    /// <summary>
    /// A lock answer can carry several items; each row sets the lock flag on the matching equipment
    /// entry.
    /// </summary>
    private void OnGameAnsItemLock(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_LOCK ans = new sGAME_ANS_ITEM_LOCK(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // itemType, inventoryIndex and lockState are parallel arrays read up to lockCount, so row
        // i describes a single item.
        for (int i = 0; i < ans.lockCount; i++)
        {
            InvenEquipmentItem item = GetLockerEquipItem((eITEM_TYPE)ans.itemType[i], ans.inventoryIndex[i]);
            // Rows whose type is not equipment, or whose slot cannot be found or has no
            // m_EquipInven, are skipped without an error.
            if (item != null && item.m_EquipInven != null)
                item.m_EquipInven.itemLock = ans.lockState[i];
        }

        // The changes are saved first, then the pending lock selection is cleared and the right
        // panel is redrawn, so the panel shows the new lock flags.
        Singleton<InvenManager>.Instance.Save();
        Singleton<LockerFunctionsManager>.Instance.ClearInventoryLockedSetting();
        Singleton<LockerFunctionsManager>.Instance.RefreshRightUI();
    }

    /// <summary>
    /// A sell-at-once answer removes each sold item from its typed list; the new GP balance goes
    /// only to the locker's refresh.
    /// </summary>
    private void OnGameAnsItemSelectedSell(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_SELECTED_SELL ans = new sGAME_ANS_ITEM_SELECTED_SELL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // itemType and inventoryIndex are parallel arrays read up to sellCount, and a type outside
        // the five cases removes nothing.
        for (int i = 0; i < ans.sellCount; i++)
        {
            short index = ans.inventoryIndex[i];
            switch ((eITEM_TYPE)ans.itemType[i])
            {
                case eITEM_TYPE.ITEM_TYPE_CLUB:
                    Singleton<InvenManager>.Instance.RemoveCub(index);
                    break;
                case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                    Singleton<InvenManager>.Instance.RemoveGolfBag(index);
                    break;
                case eITEM_TYPE.ITEM_TYPE_CORVER:
                    Singleton<InvenManager>.Instance.RemoveCover(index);
                    break;
                case eITEM_TYPE.ITEM_TYPE_USE:
                    Singleton<InvenManager>.Instance.RemoveUse(index);
                    break;
                case eITEM_TYPE.ITEM_TYPE_ETC:
                    Singleton<InvenManager>.Instance.RemoveEtc(index);
                    break;
            }
        }

        // This overload of RefreshRightUI takes the balance after the sale, gMoney.
        Singleton<LockerFunctionsManager>.Instance.RefreshRightUI(ans.gMoney);
    }

    /// <summary>
    /// Looks up the equipment entry for a locker row from the getter that matches its type; any
    /// type other than club, golf bag or cover gives null.
    /// </summary>
    private InvenEquipmentItem GetLockerEquipItem(eITEM_TYPE type, short index)
    {
        switch (type)
        {
            case eITEM_TYPE.ITEM_TYPE_CLUB: return Singleton<InvenManager>.Instance.GetClubItem(index);
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG: return Singleton<InvenManager>.Instance.GetGolfBagItem(index);
            case eITEM_TYPE.ITEM_TYPE_CORVER: return Singleton<InvenManager>.Instance.GetCoverItem(index);
        }
        return null;
    }
    #endregion

    #region 확장
    /// <summary>
    /// The club's enchant limit is raised: the money is set with the two-argument SetMoney, and the
    /// club slot is replaced with the server's copy at that copy's own inventoryIndex.
    /// </summary>
    private void OnGameAnsClubEnchantMaxExpansion(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CLUB_ENCHANTMAX_EXPANSION ans = new sGAME_ANS_CLUB_ENCHANTMAX_EXPANSION(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType);
        Singleton<InvenManager>.Instance.SetClubItem(ans.clubItem.inventoryIndex, ans.clubItem);
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Same steps as the club expansion, applied to the golf bag slot named by
    /// golfbagItem.inventoryIndex.
    /// </summary>
    private void OnGameAnsGolfBagEnchantMaxExpansion(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GOLFBAG_ENCHANTMAX_EXPANSION ans = new sGAME_ANS_GOLFBAG_ENCHANTMAX_EXPANSION(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType);
        Singleton<InvenManager>.Instance.SetGolfBagItem(ans.golfbagItem.inventoryIndex, ans.golfbagItem);
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// golfInventoryCount is overwritten with the server's total, not increased, so a repeated
    /// answer leaves the same count.
    /// </summary>
    private void OnGameAnsGolfInventoryExpansion(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GOLFINVENTORY_EXPANSION ans = new sGAME_ANS_GOLFINVENTORY_EXPANSION(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount = ans.invenCount;
        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType);
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Like the golf inventory expansion, but useInventoryCount is the count that gets set.
    /// </summary>
    private void OnGameAnsUseInventoryExpansion(object o, CPacketWrapper packet)
    {
        sGAME_ANS_USEINVENTORY_EXPANSION ans = new sGAME_ANS_USEINVENTORY_EXPANSION(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount = ans.invenCount;
        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType);
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region 락커: 사용 / 보관 아이템 판매, 골프백 해제
    // A use or storage item sold: the count left in its slot (none left takes it out) and the GP after the sale.
    private void OnGameAnsUseSell(object o, CPacketWrapper packet)
    {
        sGAME_ANS_USE_SELL ans = new sGAME_ANS_USE_SELL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<InvenManager>.Instance.SetUseCount(ans.inventoryIndex, ans.itemCount);
        Singleton<InvenManager>.Instance.Save();
        // The GP balance is written straight into m_MyInfo instead of going through SetMoney.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.gMoney;
        LockerActions.RefreshLocker();
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// A storage item sale takes the same steps as a use item sale, with SetEtcCount instead of
    /// SetUseCount.
    /// </summary>
    private void OnGameAnsEtcSell(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ETC_SELL ans = new sGAME_ANS_ETC_SELL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<InvenManager>.Instance.SetEtcCount(ans.inventoryIndex, ans.itemCount);
        Singleton<InvenManager>.Instance.Save();
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.gMoney;
        LockerActions.RefreshLocker();
        UIManager.Instance.OnReflesh();
    }

    // As the club and cover releases: the bag comes off, then an equip waiting for the release is sent.
    private void OnGameAnsGolfBagRelease(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GOLFBAG_RELEASE ans = new sGAME_ANS_GOLFBAG_RELEASE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<InvenManager>.Instance.ReleaseGolfBag();
        Singleton<InvenManager>.Instance.Save();
        // bEquipTry and sbEquipTryInvenIndex hold an equip that is waiting for this release. The
        // request goes out with the stored index, and the flag is then cleared so the equip is not
        // sent a second time.
        if (Singleton<InvenManager>.Instance.bEquipTry == true)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_EQUIP(Singleton<InvenManager>.Instance.sbEquipTryInvenIndex);
            Singleton<InvenManager>.Instance.bEquipTry = false;
        }
        // The shop's equip buttons of the CLUBBAG kind are redrawn to show the removed bag.
        Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG);
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region 트로피 구매
    // The trophy bought (from the shop or the trophy room, TrophyShopMgr.buyTrophyType): the money left and the trophy's record.
    private void OnGameAnsTrophyBuy(object o, CPacketWrapper packet)
    {
        sGAME_ANS_TROPHY_BUY ans = new sGAME_ANS_TROPHY_BUY(OnError);
        ans.ParseByteStream(ref packet.data);
        // The pending shop entry is cleared before the error check, so a failed purchase clears it
        // too.
        Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = null;

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType, ans.remainPaidMoney);
        Singleton<TrophyMgr>.Instance.SetTrophy(ans.trophyInfo);
        // The trophy room and the trophy room main UI are refreshed only when they exist, so an
        // answer that arrives outside these screens updates just the data.
        if (Singleton<TrophyMgr>.Instance.mTrophyRoom != null)
            Singleton<TrophyMgr>.Instance.mTrophyRoom.Refresh();
        UI_TrophyRoomMain trophyMain = UIManager.Instance.GetUIBase<UI_TrophyRoomMain>();
        if (trophyMain != null)
            trophyMain.OnReflesh();
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region 인앱
    private void OnGameAnsInAppDBInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_DB_INFO ans = new sGAME_ANS_INAPP_DB_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // The server's rows are merged into the table's products (CopyItemList shares them the first time): the
        // lists of the in-app page and the gift page are made from them.
        InAppManager inApp = Singleton<InAppManager>.Instance;
        if (inApp.InAppDatas == null)
            inApp.CopyItemList();
        // Parse reads the number of rows given by ans.count from inAppInfo.
        inApp.Parse(ans.inAppInfo, ans.count);
        inApp.RefreshUI();
        // A package shop that asked for it (PackageMananger.PackageShopReq) waits for this answer too.
        if (inApp.InappPackageManager != null)
            inApp.InappPackageManager.PackageShopAns(PackageSet.ePackageType.ACCOUNT);
    }

    private void OnGameAnsInAppBuyStar(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_STAR ans = new sGAME_ANS_INAPP_BUY_STAR(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // Bought with stars: the goods come with the balance notice (NOT_CHEAT_MONEY) and an item's gain notice.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.remainStar;
        // Only the star balance and the in-app UI are updated here; the goods arrive separately.
        Singleton<InAppManager>.Instance.RefreshUI();
    }

    // The monthly bundle's limit check: the group bought last decides whether the waiting purchase goes on (BuyCheckedItem).
    private void OnGameAnsInAppLimitInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPPLIMIT_INFO ans = new sGAME_ANS_INAPPLIMIT_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            // On an error the purchase check flag is reset before the message box appears, so a
            // later purchase can start its check again.
            Singleton<InAppManager>.Instance.InitCheckFlag();
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // The last-month value is stored before BuyCheckedItem is called, and the waiting purchase
        // then goes on.
        Singleton<InAppManager>.Instance.m_iInappLastMonthBuy = ans.lastMonthBuy;
        Singleton<InAppManager>.Instance.BuyCheckedItem();
    }

    // Asked as the in-app shop opens: the monthly bundle shows as bought or not (IsInAppMonthBuy).
    private void OnGameAnsInAppLimitedPurchasedType(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_LIMITED_PURCHASED_TYPE ans = new sGAME_ANS_INAPP_LIMITED_PURCHASED_TYPE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // Sets the same last-month field as the limit check, but only redraws the shop and starts
        // no purchase.
        Singleton<InAppManager>.Instance.m_iInappLastMonthBuy = ans.lastMonthBuy;
        Singleton<InAppManager>.Instance.RefreshUI();
    }

    // The T store's transaction id for the product: the purchase goes on in the store with it.
    private void OnGameAnsInAppBuyCashTStoreGetTid(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH_TSTORE_GETTID ans = new sGAME_ANS_INAPP_BUY_CASH_TSTORE_GETTID(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            // An error goes through OnInAppCashAnswer, so the wait box is closed and billing is
            // finished, as for any store answer.
            OnInAppCashAnswer(ans, ans.err);
            return;
        }

        // product_id and tid arrive as byte arrays; each is read as ASCII and passed through
        // AlignString before it goes to the T store purchase.
        InAppScript.Instance.TStoreBuyItem(AlignString(System.Text.Encoding.ASCII.GetString(ans.product_id)), AlignString(System.Text.Encoding.ASCII.GetString(ans.tid)));
    }

    // The stores' receipts checked by the game server (the goods come with their gain notices).
    private void OnGameAnsInAppBuyCashGoogle(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH_GOOGLE ans = new sGAME_ANS_INAPP_BUY_CASH_GOOGLE(OnError);
        ans.ParseByteStream(ref packet.data);
        OnInAppCashAnswer(ans, ans.err);
    }

    /// <summary>
    /// Same handling as the Google answer, for another store's receipt.
    /// </summary>
    private void OnGameAnsInAppBuyCashLebi(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH_LEBI ans = new sGAME_ANS_INAPP_BUY_CASH_LEBI(OnError);
        ans.ParseByteStream(ref packet.data);
        OnInAppCashAnswer(ans, ans.err);
    }

    /// <summary>
    /// Same handling as the Google answer, for the T store's final receipt.
    /// </summary>
    private void OnGameAnsInAppBuyCashTStore(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH_TSTORE ans = new sGAME_ANS_INAPP_BUY_CASH_TSTORE(OnError);
        ans.ParseByteStream(ref packet.data);
        OnInAppCashAnswer(ans, ans.err);
    }

    /// <summary>
    /// Same handling as the Google answer, for another store's receipt.
    /// </summary>
    private void OnGameAnsInAppBuyCashSamsungApps(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH_SAMSUNGAPPS ans = new sGAME_ANS_INAPP_BUY_CASH_SAMSUNGAPPS(OnError);
        ans.ParseByteStream(ref packet.data);
        OnInAppCashAnswer(ans, ans.err);
    }

    /// <summary>
    /// A gift bought with cash ends through the same shared path as a purchase.
    /// </summary>
    private void OnGameAnsInAppPresentByCash(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_PRESENT_BY_CASH ans = new sGAME_ANS_INAPP_PRESENT_BY_CASH(OnError);
        ans.ParseByteStream(ref packet.data);
        OnInAppCashAnswer(ans, ans.err);
    }

    // A store purchase ends: the wait box goes, the billing plugin is told the purchase is done (BuyFinish), and
    // a refused receipt shows the server's error.
    private void OnInAppCashAnswer(AsyncSocketClass ans, ushort err)
    {
        // Both steps run before the error check, so the wait box closes and BuyFinish receives err
        // on success and on failure alike.
        CUtil.Instance.RemoveWaitState();
        InAppScript.Instance.BuyFinish(err);

        if (err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // Only a successful receipt refreshes the in-app UI.
        Singleton<InAppManager>.Instance.RefreshUI();
    }

    /// <summary>
    /// Unlike the store receipts, this answer does not close a wait box or call BuyFinish; it shows
    /// the error or refreshes the UI.
    /// </summary>
    private void OnGameAnsInAppBuyCash(object o, CPacketWrapper packet)
    {
        sGAME_ANS_INAPP_BUY_CASH ans = new sGAME_ANS_INAPP_BUY_CASH(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        Singleton<InAppManager>.Instance.RefreshUI();
    }

    // The practice's stars the server keeps, asked at login when its version differs (FreeRounding.CheckServerVershion).
    private void OnGameAnsFreeRoundingProgressInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FREEROUNDING_PROGRESS_INFO ans = new sGAME_ANS_FREEROUNDING_PROGRESS_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        // The server's stored progress arrives as binaryData and is passed unchanged to
        // FreeRounding.
        Singleton<FreeRounding>.Instance.LoadSaveServerData(ans.binaryData);
    }
    #endregion
}
