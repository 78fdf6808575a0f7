/*
 * Builds and sends the client's requests for golf bag enchant, buy, sell, equip and release,
 * grow-limit and chance-shop limit checks, chance-shop draws, the free VIP box time and consumable
 * item use, and handles the matching server answers and notices. Each request fills a NetMessage
 * packet and writes it with MakeByteStream on m_CClient. Each handler parses the packet data into
 * the answer struct, checks err or ack, and then updates shared singletons such as InvenManager,
 * RoomManager's MyPlayer, ChanceShopDataManager and the limiters, or opens UI. Several requests
 * call SetBlockReservation(code, true) before or after sending, and their answer handlers call
 * SetBlockReservation(false) right after parsing, before any error check, so a failed answer still
 * clears the block.
 */
using UnityEngine;
using Interface;

public partial class CNetwork
{
    /// <summary>
    /// Sends the enchant request for the golf bag at nInvenIndex along with the recipe, sale and
    /// success-up item slots. The block is reserved only after the packet is written. The method
    /// returns true whatever the send does, so callers cannot use the result to detect failure.
    /// </summary>
    public bool GAME_REQ_GOLFBAG_ENCHANT_RANK(sbyte nInvenIndex, byte enchantMode, sbyte recipeItemInvenIndex, sbyte saleItemInvenIndex, sbyte successUpItemInvenIndex)
    {
        Singleton<LogManager>.Instance.LogUnity("Req Club Enchant Rank");
        NetMessage.sGAME_REQ_GOLFBAG_ENCHANT_RANK packet = new NetMessage.sGAME_REQ_GOLFBAG_ENCHANT_RANK(OnError);
        packet.enchantItemInvenIndex = nInvenIndex;
        packet.recipeItemInvenIndex = recipeItemInvenIndex;
        packet.saleItemInvenIndex = saleItemInvenIndex;
        packet.successUpItemInvenIndex = successUpItemInvenIndex;
        packet.enchantMode = enchantMode;
        packet.MakeByteStream(this.m_CClient);

        // 패킷 대기 중 아이템 관련 기능들 사용 금지
        SetBlockReservation(22305, true);
        return true;
    }


    /// <summary>
    /// Runs on the enchant-rank answer. The next fee types are logged before the error check, so
    /// they are logged even for a failed answer. On error it shows a message box and changes no
    /// state. On success it updates money, hands the result and the updated bag to EnchantManager,
    /// and then sets the remaining counts of the three consumed items.
    /// </summary>
    private void OnGameAnsGolfBagEnchantRank(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GOLFBAG_ENCHANT_RANK ans = new NetMessage.sGAME_ANS_GOLFBAG_ENCHANT_RANK(OnError);
        ans.ParseByteStream(ref packet.data);

        SetBlockReservation(false);

        Singleton<LogManager>.Instance.LogUnity("Ans Game Club Enchant Rank : " + ans.nextGeneralFeeType + ", " + ans.nextAdvancedFeeType + ", " + ans.nextLuxuryFeeType);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("netmsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
            return;
        }

        NetMyPlayer my = Singleton<RoomManager>.Instance.MyPlayer;

        // The server sends absolute balances and not deltas, so they overwrite the local values.
        // The server's spMoney field is stored into star.
        my.m_MyInfo.gpMoney = ans.gpMoney;
        my.m_MyInfo.star = ans.spMoney;

        Singleton<EnchantManager>.Instance.AnsPacket_EnchantItem(ans.enchantResult, ans.golfbagItem);

        // Each of the three slots returned by the server gets its rest count, so the inventory
        // matches what the enchant consumed.
        Singleton<InvenManager>.Instance.SetUseCount(ans.recipeItemInvenIndex, ans.recipeRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.saleItemInvenIndex, ans.saleRestCount);
        Singleton<InvenManager>.Instance.SetUseCount(ans.successUpItemInvenIndex, ans.successUpRestCount);
    }

    /// <summary>
    /// Asks the server whether a club or avatar grow action (enchant, conversion, upgrade or
    /// tattoo) is still within its limit. The block is reserved before the packet is built.
    /// </summary>
    public void GAME_REQ_ITEM_GROW_LIMIT_CHECK(byte itemGrowType)                           // Club Enchant Or Conversion 체크 유무
    {
        SetBlockReservation(22542, true);
        NetMessage.sGAME_REQ_ITEM_GROW_LIMIT_CHECK packet = new NetMessage.sGAME_REQ_ITEM_GROW_LIMIT_CHECK(OnError);
        packet.itemGrowType = itemGrowType;

        // The grow type is kept on EnchantLimiter before sending, so that the limiter knows which
        // action the later answer and its popup refer to.
        Singleton<EnchantLimiter>.Instance.mGrowType = (NetMessage.ITEM_GROW_TYPE)itemGrowType;

        packet.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// Handles the grow-limit answer in three cases. If ack is 1 and the count is -1, the action
    /// runs straight away. If ack is 1 and the count is anything else, a limit popup opens for the
    /// listed grow types, and any other type opens nothing. If ack is any other value, the
    /// remaining count is set to -1 and the popup opens anyway.
    /// </summary>
    private void OnGameAnsItemGrowLimitCheck(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_ITEM_GROW_LIMIT_CHECK ans = new NetMessage.sGAME_ANS_ITEM_GROW_LIMIT_CHECK(OnError);
        ans.ParseByteStream(ref packet.data);

        SetBlockReservation(false);

        if (ans.ack == 1)
        {
            // This value is stored first, so when reaminCount is -1, SendPacket below runs while
            // mLimitRemainCount is still -1. It is reset to 0 only after the send.
            Singleton<EnchantLimiter>.Instance.mBase.mLimitRemainCount = ans.reaminCount;

            Singleton<EnchantLimiter>.Instance.SetResetTime(ans.remainResetDate);
            // Enchant 제한 UI Open
            if (ans.reaminCount == -1) // 제한 없이 바로 Enchant
            {
                // A count of -1 means the action has no limit, so the stored grow action is sent
                // at once and no popup is shown.
                Singleton<EnchantLimiter>.Instance.mBase.SendPacket();

                Singleton<EnchantLimiter>.Instance.mBase.mLimitRemainCount = 0;
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_ItemEnchant)
            {// Club enchant
                // Each grow-type branch picks the popup the same way. When the current GUI is
                // Switch, UIManager creates the popup; otherwise a UI_EnchantLimitPopup is built
                // on GuiManager's canvas.
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }                
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
                
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_ClubConvert)
            {
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }                
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_ItemEnchantV2)        // Club Upgrade
            {
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }                
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
                
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_AvatarItem)
            {// Avatar enchant
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_AvatarItemConvert)
            {
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
            }
            else if (ans.itemGrowType == (int)NetMessage.ITEM_GROW_TYPE.eGROW_Tattoo)
            {// TATTOO enchant
                if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
                {
                    UIManager.Instance.CreateEnchantLimitPopup();
                }
                else
                {
                    new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
                }
            }
        }
        else
        {
            // A non-1 ack is recorded as -1 in mLimitRemainCount, and the same popup is still
            // opened so the player sees the limit state.
            Singleton<EnchantLimiter>.Instance.mBase.mLimitRemainCount = -1;
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.Switch)
            {
                UIManager.Instance.CreateEnchantLimitPopup();
            }            
            else
            {
                new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
            }
        }
    }

    /// <summary>
    /// Asks whether the lucky box series seriesId may still be bought. The series and cost type are
    /// stored on LuckyBoxLimiter so the answer handler can replay the purchase from them.
    /// mChanceType is not set here and is read as it stands.
    /// </summary>
    public void GAME_REQ_CHANCESHOP_LIMIT_CHECK(int seriesId, NetMessage.eCHANCE_DROP_TYPE aCostType)
    {
        SetBlockReservation(22541, true);
        NetMessage.sGAME_REQ_CHANCESHOP_LIMIT_CHECK packet = new NetMessage.sGAME_REQ_CHANCESHOP_LIMIT_CHECK(OnError);
        packet.seriesid = seriesId;
        Singleton<LuckyBoxLimiter>.Instance.mSeriesID = seriesId;

        Singleton<LuckyBoxLimiter>.Instance.mCostType = aCostType;

        packet.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// Handles the lucky-box limit answer. If ack is 1 and the count is -1, the chance-shop
    /// purchase is made at once with the stored chance type, series and cost type. If ack is 1 with
    /// any other count, the count and reset time are stored and the lucky box popup is pushed. For
    /// any other ack, the count becomes -1 and the same popup is pushed.
    /// </summary>
    private void OnGameAnsChanceShopLimitCheck(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CHANCESHOP_LIMIT_CHECK ans = new NetMessage.sGAME_ANS_CHANCESHOP_LIMIT_CHECK(OnError);
        ans.ParseByteStream(ref packet.data);

        SetBlockReservation(false);

        if (ans.ack == 1)
        {
            if (ans.reaminCount == -1)
            {
                Singleton<ChanceShopDataManager>.Instance.RequestChanceShop(Singleton<LuckyBoxLimiter>.Instance.mChanceType,
                                                                            Singleton<LuckyBoxLimiter>.Instance.mSeriesID,
                                                                            Singleton<LuckyBoxLimiter>.Instance.mCostType);
                // The count is cleared only after RequestChanceShop has been called.
                Singleton<LuckyBoxLimiter>.Instance.mLimitRemainCount = 0;
            }
            else
            {
                Singleton<LuckyBoxLimiter>.Instance.mLimitRemainCount = ans.reaminCount;

                Singleton<LuckyBoxLimiter>.Instance.SetResetTime(ans.remainResetDate);
                UIManager.Instance.Push<UI_LuckyBoxPopup>("LuckyBox/LuckyBoxPopup");
            }
        }
        else
        {
            Singleton<LuckyBoxLimiter>.Instance.mLimitRemainCount = -1;
            UIManager.Instance.Push<UI_LuckyBoxPopup>("LuckyBox/LuckyBoxPopup");
        }
    }

    /// <summary>
    /// Requests the multi-draw variant for a series. Its answer arrives in OnGameAnsChanceShopGet,
    /// which clears the block.
    /// </summary>
    public void GAME_REQ_CHANCESHOP_GET(int seriesID, NetMessage.eCHANCE_DROP_TYPE aDropType)
    {
        SetBlockReservation(22341, true);
        NetMessage.sGAME_REQ_CHANCESHOP_GET packet = new NetMessage.sGAME_REQ_CHANCESHOP_GET(OnError);

        packet.seriesId = seriesID;
        // The enum is sent as its int value in dropType.
        packet.dropType = (int)aDropType;
        packet.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// Requests a single chance-shop draw for a series. Its answer arrives in OnGameAnsChanceShop,
    /// which clears the block.
    /// </summary>
    public void GAME_REQ_CHANCESHOP(int seriesID, NetMessage.eCHANCE_DROP_TYPE aDropType)
    {
        SetBlockReservation(22277, true);
        NetMessage.sGAME_REQ_CHANCESHOP packet = new NetMessage.sGAME_REQ_CHANCESHOP(OnError);

        packet.seriesId = seriesID;
        packet.dropType = (int)aDropType;
        packet.MakeByteStream(this.m_CClient);
    }


    /// <summary>
    /// Handles a single-draw answer, and the first matching target wins. A skins match UI takes the
    /// clover box result first. Failing that, the club cover screen takes the item. Only when
    /// neither is present does the general path run, which updates the consumed item, builds the
    /// result view, handles fever points, checks gacha archive progress, plays the animation and
    /// refreshes the drop series.
    /// </summary>
    private void OnGameAnsChanceShop(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CHANCESHOP ans = new NetMessage.sGAME_ANS_CHANCESHOP(OnError);
        ans.ParseByteStream(ref packet.data);

        SetBlockReservation(false);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            string strError = Make_PacketErrorMessage(ans, ans.err);

            // The UGUI switch is turned back on only when a chance shop base is active, so the
            // error box can be used.
            if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
                UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);

            CUtil.Instance.CreateMessageBoxOK(strError, ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
            // ResultClose runs after the message box has been created.
            Singleton<ChanceShopDataManager>.Instance.ResultClose();
        }
        else
        {            
            UI_SkinsMatch currentSkinsMatchUI = UIManager.Instance.GetLastUIBase<UI_SkinsMatch>();
            if (currentSkinsMatchUI != null)
                currentSkinsMatchUI.GetCloverBoxItem(ans.refundType, ans.moneyType, ans.money, ans.chanceItem);
            else if(UI_ClubCoverGet.Instance != null)
            {
                UI_ClubCoverGet.Instance.SetItem(ans.chanceItem);
            }
            else
            {
                // A negative index means no consumable was used. The count is set only if the slot
                // still holds a use item.
                if (0 <= ans.consumeUseItemInvenIndex)
                {
                    InvenUseItem kDeleteList = Singleton<InvenManager>.Instance.GetUseItem(ans.consumeUseItemInvenIndex);
                    if (kDeleteList != null)
                        Singleton<InvenManager>.Instance.SetUseCount(ans.consumeUseItemInvenIndex, ans.consumeUseItemRestCount);
                }

                // A pending weekly grade reward takes the whole answer and returns early. That
                // skips the fever update, archive check, animation and RefreshDropSerise.
                if (Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward != null)
                {
                    Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward.SetResultItem(ans);
                    return;
                }
                else if (ans.refundType == 1 || ans.refundType == 2)
                {
                    Singleton<ChanceShopDataManager>.Instance.m_ChanceResult = new UI_Chance2Result(ans.moneyType, ans.money);
                }
                else
                {
                    Singleton<ChanceShopDataManager>.Instance.m_ChanceResult = new UI_Chance2Result(ans.chanceItem);
                }

                if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive)
                {
                    // The server fever point is capped at m_nFeverMaxPoint, and the gain is
                    // measured against the local fever point. Example: ans 120, max 100, local 70
                    // gives a stored point of 100 and a diff and plus of 30. If the local point is
                    // 90 and ans is 40, the diff of -50 sets m_bInitFeverPoint and clamps the diff
                    // and plus to 0.
                    int iFeverPoint = ans.feverPoint;
                    if (iFeverPoint > Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint)
                    {
                        iFeverPoint = Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint;
                    }

                    Singleton<ChanceShopDataManager>.Instance.m_bResultChance = false;
                    Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = iFeverPoint - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint;
                    if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint < 0)
                    {
                        Singleton<ChanceShopDataManager>.Instance.m_bInitFeverPoint = true;
                        Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0;
                    }
                    Singleton<ChanceShopDataManager>.Instance.m_nFeverPlusPoint = (int)Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint; // 결과창에서는 저장된 패킷 값을 읽어서 셋팅한다.
                
                    // The local fever point is overwritten only after the diff has been computed,
                    // because the diff reads the old value.
                    Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint = iFeverPoint;
                    Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverCount = ans.feverCount;
                }
                Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGacha, 0, false);

                // The animation plays only in the CHANCE_MGR game state. It reads its result from
                // ChanceMgr2.ChanceResult, not from the m_ChanceResult set above.
                if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.CHANCE_MGR)
                {
                    new UI_Chance2AniParticle(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP,
                                                0, 0, Screen.width, Screen.height,
                                                Singleton<ChanceMgr2>.Instance.ChanceResult,
                                                0.8f);

                    Singleton<EffectSoundManager>.Instance.PlayOneShot("luckybox");
                }

                Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
            }
        }
    }

    /// <summary>
    /// Handles the multi-draw answer. When ack is 1, it builds a multi-result view from
    /// chanceDropInfo and updates the consumed item, fever, archive progress, animation and drop
    /// series, in the same order as the single-draw handler but with no routing to other screens.
    /// Any other ack re-enables UGUI if a chance shop base is active and shows the error.
    /// </summary>
    private void OnGameAnsChanceShopGet(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CHANCESHOP_GET ans = new NetMessage.sGAME_ANS_CHANCESHOP_GET(OnError);
        ans.ParseByteStream(ref packet.data);

        SetBlockReservation(false);

        if (ans.ack == 1)
        {
            Singleton<ChanceShopDataManager>.Instance.m_ChanceResult = new UI_Chance2MultiResult(ans.chanceDropInfo);

            if (0 <= ans.consumeUseItemInvenIndex)
            {
                InvenUseItem kDeleteList = Singleton<InvenManager>.Instance.GetUseItem(ans.consumeUseItemInvenIndex);
                if (kDeleteList != null)
                    Singleton<InvenManager>.Instance.SetUseCount(ans.consumeUseItemInvenIndex, ans.consumeUseItemRestCount);
            }

            if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive)
            {
                // Same cap as the single draw, but a negative diff is not clamped here. Example:
                // local 90 and ans 40 give a plus point of -50. The diff is then reset to 0 and
                // m_bInitFeverPoint is left unchanged.
                int iFeverPoint = ans.feverPoint;
                if (iFeverPoint > Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint)
                {
                    iFeverPoint = Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint;
                }

                Singleton<ChanceShopDataManager>.Instance.m_bResultChance = false;
                Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = iFeverPoint - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint;
                Singleton<ChanceShopDataManager>.Instance.m_nFeverPlusPoint = (int)Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint; // 결과창에서는 저장된 패킷 값을 읽어서 셋팅한다.
                Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0;

                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint = iFeverPoint;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverCount = ans.feverCount;
            }

            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGacha, 0, false);

            if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.CHANCE_MGR)
            {

                new UI_Chance2AniParticle(GuiManager.Instance.Canvas,
                                           TextureMgr.AlignOPT.LEFT_TOP,
                                           0, 0, Screen.width,
                                           Screen.height,
                                           Singleton<ChanceMgr2>.Instance.ChanceResult,
                                           0.8f);

                Singleton<EffectSoundManager>.Instance.PlayOneShot("luckybox");
            }

            Singleton<ChanceShopDataManager>.Instance.RefreshDropSerise();
        }
        else
        {
            if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
                UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);

            string strError = Make_PacketErrorMessage(ans, ans.err);
            CUtil.Instance.CreateMessageBoxOK(strError, ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
        }
    }

    /// <summary>
    /// Asks the server when the free VIP box was last used. The validity flag is cleared before the
    /// answer arrives, and the log line shows the old stored time.
    /// </summary>
    public void GAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_US()
    {
        NetMessage.sGAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_USE packet = new NetMessage.sGAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_USE(OnError);
        packet.MakeByteStream(this.m_CClient);

        Singleton<ChanceShopDataManager>.Instance.m_bIsValidFreeVipBoxTime = false;
        Singleton<LogManager>.Instance.Log("Req Free Vipbox Time : " + Singleton<ChanceShopDataManager>.Instance.m_sLastTimeUseFreeVipBox);
    }

    /// <summary>
    /// Sets m_bIsValidFreeVipBoxTime back to true before checking the answer. The flag is therefore
    /// true again even when err is set or the time is null, and in those cases
    /// m_sLastTimeUseFreeVipBox keeps its earlier value.
    /// </summary>
    private void OnGameAnsChanceShopWhenLastVipBoxUse(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CHANCESHOP_WHEN_LAST_VIPBOX_USE ans = new NetMessage.sGAME_ANS_CHANCESHOP_WHEN_LAST_VIPBOX_USE(OnError);
        ans.ParseByteStream(ref packet.data);

        Singleton<ChanceShopDataManager>.Instance.m_bIsValidFreeVipBoxTime = true;
        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            Singleton<LogManager>.Instance.LogError("Ans Free Vipbox Time Error : " + ans.err);
            return;
        }

        if (ans.whenLastVipBoxUse == null)
        {
            Singleton<LogManager>.Instance.LogError("Ans Free Vipbox Time : NULL");
            return;
        }

        // The raw server time is converted through TimeManager.SetTime before it is stored.
        Singleton<ChanceShopDataManager>.Instance.m_sLastTimeUseFreeVipBox = Singleton<TimeManager>.Instance.SetTime(ans.whenLastVipBoxUse);
        Singleton<LogManager>.Instance.Log("Ans Free Vipbox Time : " + Singleton<ChanceShopDataManager>.Instance.m_sLastTimeUseFreeVipBox);
    }

    /// <summary>
    /// Uses the consumable in an inventory slot. The short index is cast to sbyte without a check,
    /// so the value must lie in -128..127; for example, 200 would be sent as -56.
    /// </summary>
    public void GAME_REQ_USE_EXPEND(short sInventoryIndex)
    {
        NetMessage.sGAME_REQ_USE_EXPEND packet = new NetMessage.sGAME_REQ_USE_EXPEND(OnError);
        packet.inventoryIndex = (sbyte)sInventoryIndex;
        Singleton<LogManager>.Instance.Log("Item Use Expend : " + sInventoryIndex);
        packet.MakeByteStream(this.m_CClient);
    }


    /// <summary>
    /// On success it sets the slot's rest count from the answer. On error it sets m_iServerType to
    /// 20000, disconnects that server, and then shows the close-socket message box.
    /// </summary>
    private void OnGameAnsUseExpend(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_USE_EXPEND ans = new NetMessage.sGAME_ANS_USE_EXPEND(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("OnGameAnsGameShotEx2 ERROR : " + ans.err);
            UI_MessageBoxOnCloseSocket.m_iServerType = 20000;
            Singleton<CNetwork>.Instance.DisconnetServer(UI_MessageBoxOnCloseSocket.m_iServerType);

            string strError = Make_PacketErrorMessage(ans, ans.err);
            CUtil.Instance.CreateMessageBoxOK(strError, ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_CLOSE_SOCKET);
        }
        else
        {
            Singleton<InvenManager>.Instance.SetUseCount(ans.inventoryIndex, ans.restCount);
        }
    }

    /// <summary>
    /// This notice can concern any player. Only a notice whose uniqueId matches the local player
    /// lowers a use count, and that count is looked up by item id rather than by slot.
    /// </summary>
    private void OnGameNotUseExpend(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_USE_EXPEND ans = new NetMessage.sGAME_NOT_USE_EXPEND(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.uniqueId == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
        {
            Singleton<InvenManager>.Instance.DecreaseUseCount(ans.itemId);
        }
    }


    /// <summary>
    /// Requests use of an item by item id. No block is reserved.
    /// </summary>
    public void GAME_REQ_USE_NOLIMIT(ushort itemId)
    {
        NetMessage.sGAME_REQ_USE_NOLIMIT packet = new NetMessage.sGAME_REQ_USE_NOLIMIT(OnError);
        packet.itemId = itemId;
        packet.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// On success it selects the item in the use record and uses it in the first in-game slot. It
    /// then flags the use-item button click effect and refreshes the current player's use items
    /// when a current player instance exists.
    /// </summary>
    private void OnGameAnsUseNolimit(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_USE_NOLIMIT ack = new NetMessage.sGAME_ANS_USE_NOLIMIT(OnError);
        ack.ParseByteStream(ref packet.data);

        if (ack.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            string strError = Make_PacketErrorMessage(ack, ack.err);

            CUtil.Instance.CreateMessageBoxOK(strError, ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
        }
        else
        {
            Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem = ack.itemId;
            Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.UseSelectedItem(true, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);

            UI_InGameUseItemOpenBtn.mIsClickEffect = true;

            if (CPlayerManager.CurPlayerInstance())
            {
                CPlayerManager.CurPlayerInstance().RefreshUseItem();
            }
        }
    }

    /// <summary>
    /// Removes a use item slot the server reports as gone. An equipped item is released first so
    /// that nothing stays equipped from a slot that no longer exists.
    /// </summary>
    private void OnGameNotUseRemove(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_USE_REMOVE ans = new NetMessage.sGAME_NOT_USE_REMOVE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (Singleton<InvenManager>.Instance.IsEquipUse(ans.inventoryIndex))
        {
            Singleton<InvenManager>.Instance.ReleaseUse(ans.inventoryIndex);
        }

        Singleton<InvenManager>.Instance.RemoveUse(ans.inventoryIndex);
    }

    /// <summary>
    /// Buys a function item by shop id with the given money type.
    /// </summary>
    public void GAME_REQ_USE_FUNCTION_BUY(int iGoodsID, byte nMoneyType)
    {
        NetMessage.sGAME_REQ_USE_FUNCTION_BUY packet = new NetMessage.sGAME_REQ_USE_FUNCTION_BUY(OnError);
        packet.shopId = iGoodsID;
        packet.moneyType = nMoneyType;

        packet.MakeByteStream(this.m_CClient);
    }

    /// <summary>
    /// On success the function item count is keyed by shop id, and the player's money is set from
    /// the money, its type and the remaining paid money.
    /// </summary>
    private void OnGameAnsUseFunctionBuy(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_USE_FUNCTION_BUY ack = new NetMessage.sGAME_ANS_USE_FUNCTION_BUY(OnError);
        ack.ParseByteStream(ref packet.data);

        if (ack.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("netmsg Error : " + ack.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ack, ack.err), ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
        }
        else
        {
            Singleton<FunctionItemManager>.Instance.SetUseCount(ack.shopId, ack.count);
            Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ack.money, ack.moneyType, ack.remainPaidMoney);
        }
    }

    /// <summary>
    /// Buys a golf bag. The shop id is recorded with GoodsManager as a limited purchase before the
    /// packet is sent, ahead of the answer.
    /// </summary>
    public void GAME_REQ_GOLFBAG_BUY(int iGoodsID, byte nMoneyType)
    {
        NetMessage.sGAME_REQ_GOLFBAG_BUY packet = new NetMessage.sGAME_REQ_GOLFBAG_BUY(OnError);
        packet.shopId = iGoodsID;
        packet.moneyType = nMoneyType;

        Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(iGoodsID);

        packet.MakeByteStream(this.m_CClient);
    }


    /// <summary>
    /// On error, shows the message and resets the level-up shop if it was buying level-up goods. On
    /// success, adds the bag, updates money, shows the purchase dialog, then rechecks limited
    /// goods, refreshes the club bag shop UI, moves the shop to the new equip by its inventory
    /// index, checks item archive progress and refreshes the UI.
    /// </summary>
    private void OnGameAnsGolfBagBuy(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GOLFBAG_BUY ans = new NetMessage.sGAME_ANS_GOLFBAG_BUY(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("netmsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);

            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods)
            {
                Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
            }
        }
        else
        {
            LevelUpShopManager kLevelUpManager = Singleton<LevelUpShopManager>.Instance;
            Singleton<InvenManager>.Instance.AddGolfBag(ans.golfbagItem);

            // A value of -1 means no star amount is shown in the purchase dialog; only moneyType 1
            // computes one.
            int leftStar = -1;

            if (ans.moneyType == 1)
            {
                // The total of star and paidStar before SetMoney minus the answer's totals.
                // Example: 50 + 20 before and 30 + 10 after gives 30. This must be read before
                // SetMoney overwrites the local values.
                leftStar = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) - (ans.money + ans.remainPaidMoney);
            }

            Singleton<RoomManager>.Instance.MyPlayer.SetMoney(ans.money, ans.moneyType, ans.remainPaidMoney);

            ItemBase goodsInfo = Singleton<ItemManager>.Instance.GetItem(ans.golfbagItem.itemId);
            if (ans.moneyType == 1)
            {
                UIManager.Instance.CreateBuyComplete(goodsInfo, gs.ITEM_TYPE.GOLFBAG_ITEM, leftStar, null, false);
            }
            else
            {
                UIManager.Instance.CreateBuyComplete(goodsInfo, gs.ITEM_TYPE.GOLFBAG_ITEM, -1, null, false);
            }

            // 기간 끝난 제품들을 검사하도록 한다.
            Singleton<GoodsManager>.Instance.CheckLimitedItemState();

            // 상점의 UI를 갱신시킨다
            Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG);

            // 상점의 Equip으로 이동하도록 하고, 방금 구매한 Equip을 강조하여 나타내 준다
            Singleton<PlayShopMgr>.Instance.ResetBuyEquip(ans.golfbagItem.inventoryIndex);

            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGetItem, 2, false);

            UIManager.Instance.OnReflesh();
        }

    }

    /// <summary>
    /// Sells the golf bag at an inventory slot. The method always returns true after sending and
    /// logging.
    /// </summary>
    public bool GAME_REQ_GOLFBAG_SELL(sbyte sbInvenIndex)
    {
        NetMessage.sGAME_REQ_GOLFBAG_SELL packet = new NetMessage.sGAME_REQ_GOLFBAG_SELL(OnError);

        packet.inventoryIndex = sbInvenIndex;
        packet.MakeByteStream(this.m_CClient); Singleton<LogManager>.Instance.Log("Golfbag Sell Inventory Index : " + sbInvenIndex);
        return true;
    }


    /// <summary>
    /// Even if the local removal fails, which is only logged, the handler still saves the inventory
    /// and takes gpMoney from the answer's gMoney.
    /// </summary>
    private void OnGameAnsGolfBagSell(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GOLFBAG_SELL ans = new NetMessage.sGAME_ANS_GOLFBAG_SELL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + (NetMessage.eNETWORK_ERROR_MSG)ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
        }
        else
        {
            bool bFlag = Singleton<InvenManager>.Instance.RemoveGolfBag(ans.inventoryIndex);

            if (bFlag == false)
            {
                Singleton<LogManager>.Instance.LogUnity(" RemoveClub Failed ");
            }


            Singleton<InvenManager>.Instance.Save();
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = ans.gMoney;

            // When the shop's scroll view exists, the selected item and locker button are cleared
            // before the refresh, so neither points at the sold bag.
            if (GolfShopActionMgr.Instance.ScrollY != null)
            {
                GolfShopActionMgr.Instance.Item = null;
                GolfShopActionMgr.Instance.SelectLockerItemBtn = null;
                GolfShopActionMgr.Instance.ScrollY.Refresh();
            }

            // The left border is closed only when no clubs and no golf bags remain.
            if (GolfShopActionMgr.Instance.ScrollY != null && Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() == 0 && GolfShopActionMgr.Instance.LeftBoarder != null)
            {
                GolfShopActionMgr.Instance.LeftBoarder.CloseBoarder();
            }

            // In the locker state, the right UI is refreshed and a confirm event named NotMoveLeft
            // is raised.
            if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.LockerMgr)
            {
                Singleton<LockerFunctionsManager>.Instance.RefreshRightUI();
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_MESSAGE_BOX_CONFIRM, "NotMoveLeft");
            }
        }
    }

    /// <summary>
    /// Equips the golf bag at a slot. The index is cast to sbyte without a check, and the method
    /// always returns true.
    /// </summary>
    public bool GAME_REQ_GOLFBAG_EQUIP(short sbhInvenIndex)
    {
        NetMessage.sGAME_REQ_GOLFBAG_EQUIP packet = new NetMessage.sGAME_REQ_GOLFBAG_EQUIP(OnError);

        packet.inventoryIndex = (sbyte)sbhInvenIndex;
        packet.MakeByteStream(this.m_CClient);
        return true;
    }


    /// <summary>
    /// On success it equips the bag, saves the inventory, and then refreshes the club bag shop UI
    /// and the current UI, in that order.
    /// </summary>
    private void OnGameAnsGolfBagEquip(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GOLFBAG_EQUIP ans = new NetMessage.sGAME_ANS_GOLFBAG_EQUIP(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != (int)NetMessage.eNETWORK_ERROR_MSG.ERR_NONE)
        {
            // 실패
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + ans.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END);
        }
        else
        {
            Singleton<InvenManager>.Instance.EquipGolfBag(ans.inventoryIndex);

            Singleton<InvenManager>.Instance.Save();

            Singleton<PlayShopUIManager>.Instance.RefreshShopItemUIs(UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG);

            UIManager.Instance.OnReflesh();
        }
    }

    /// <summary>
    /// Releases the golf bag at a slot. The short index is cast to sbyte the same way as in equip,
    /// and the call is logged after sending. The method always returns true.
    /// </summary>
    public bool GAME_REQ_GOLFBAG_RELEASE(short sbhInvenIndex)
    {
        NetMessage.sGAME_REQ_GOLFBAG_RELEASE packet = new NetMessage.sGAME_REQ_GOLFBAG_RELEASE(OnError);

        packet.inventoryIndex = (sbyte)sbhInvenIndex;
        packet.MakeByteStream(this.m_CClient); Singleton<LogManager>.Instance.Log("Release Golf bag : " + sbhInvenIndex);
        return true;
    }
}
