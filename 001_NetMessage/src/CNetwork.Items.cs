using Interface;
using NetMessage;

/// <summary>
/// Answers of the item requests no other part handles: enchant, transcend, combine, the locker's
/// lock and sell-at-once, enchant and inventory expansions, and the in-app shop's answers.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    #region 강화 / 초월 / 조합
    private void OnGameAnsEnchantItem(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ENCHANT_ITEM ans = new sGAME_ANS_ENCHANT_ITEM(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.TIME_LIMIT_ITEM_NOT_EXIST, null);
            return;
        }

        Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.remainMoneyValue, ans.remainMoneyType, ans.remainPaidMoney);
        SendEnchantAnswer(ans.ack, ans.enchantItem, false);
    }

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
        Singleton<EnchantManager>.Instance.OverflowResultType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL;
        SendEnchantAnswer(ans.ack, ans.enchantItem, true);
    }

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
        InvenEquipmentItem main = Singleton<EnchantManager>.Instance.MainItem;
        if (main == null)
            return;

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
        Singleton<EnchantManager>.Instance.CombineResult(ans.costValue, ans.combinedItemType, ans.equipItem, ans.remainPaidMoney);
    }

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

        Singleton<ItemSkillLevelMgr>.Instance.RecvResult(ans.bonusType, ans.equipItem);
        Singleton<InvenManager>.Instance.Save();
    }
    #endregion

    #region 락커: 보호 / 일괄 판매
    private void OnGameAnsItemLock(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_LOCK ans = new sGAME_ANS_ITEM_LOCK(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

        for (int i = 0; i < ans.lockCount; i++)
        {
            InvenEquipmentItem item = GetLockerEquipItem((eITEM_TYPE)ans.itemType[i], ans.inventoryIndex[i]);
            if (item != null && item.m_EquipInven != null)
                item.m_EquipInven.itemLock = ans.lockState[i];
        }

        Singleton<InvenManager>.Instance.Save();
        Singleton<LockerFunctionsManager>.Instance.ClearInventoryLockedSetting();
        Singleton<LockerFunctionsManager>.Instance.RefreshRightUI();
    }

    private void OnGameAnsItemSelectedSell(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ITEM_SELECTED_SELL ans = new sGAME_ANS_ITEM_SELECTED_SELL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)eNETWORK_ERROR_MSG.NONE)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.REFLESH, null);
            return;
        }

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

        Singleton<LockerFunctionsManager>.Instance.RefreshRightUI(ans.gMoney);
    }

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

        // The server's prices and sale marks of the products the shop knows.
        for (int i = 0; i < ans.count && i < ans.inAppInfo.Length; i++)
        {
            InAppData data = Singleton<InAppManager>.Instance.GetInAppData(ans.inAppInfo[i].shopId);
            if (data != null)
                data.Parse(ans.inAppInfo[i]);
        }
        Singleton<InAppManager>.Instance.RefreshUI();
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

        // Bought with stars: the goods come with their gain notices.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = ans.remainStar;
        Singleton<InAppManager>.Instance.RefreshUI();
    }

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
    #endregion
}
