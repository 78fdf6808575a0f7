/*
 * Drives the grade weekly reward panel: a countdown to the next claimable reward, the per-grade
 * bonus rows, the held ticket count against the draw cost, and a three-phase card that shows a
 * draw result. OnEnter registers the panel with GradeWeeklyRewardManager, and each refresh runs
 * SetUpGradeUI, which rebuilds the panel from manager, inventory and chance shop data. A draw
 * starts in NORMAL. SetResultItem then stores the server answer and plays OPEN, and
 * OnEndOfOpenState (forwarded by GradeWeeklyRewardState) moves to RESULT through a full refresh.
 * The result button returns the card to NORMAL, and m_eCardState is the phase every refresh
 * re-applies.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using gs;
using NetMessage;

public class GradeWeeklyReward : UIAutoLinkBase
{
    /// <summary>
    /// Card phases; SetCardState() re-applies whichever one m_eCardState holds, so a refresh
    /// redraws the phase currently showing.
    /// </summary>
    public enum eCARD_STATE
    {
        NORMAL,
        OPEN,
        RESULT
    }

    //--------------------------------------------------------
    public UIText	 m_TextTimeCaption;

    public GameObject m_TicketCountList;

    public UIText m_TextTicketCount;
    public UIText m_TextRequestTicketCount;

    public UIText m_TextBottom;

    /// <summary>
    /// SetCardState keeps exactly one of these three active.
    /// </summary>
    public GameObject m_CardNormal, m_CardOpen, m_CardResult;
    /// <summary>
    /// Result panels: the club panel for club, clothes and emblem items, and the use panel for
    /// other items and for money results.
    /// </summary>
    public GameObject m_ItemInfoTypeClub;
    public GameObject m_ItemInfoTypeUse;

    /// <summary>
    /// Its Button component is disabled while the card opens and is enabled again by
    /// DoEnableResultOKButton.
    /// </summary>
    public GameObject m_Close;

    public UnityEngine.UI.Image m_TicketUsingButton;
    public UnityEngine.UI.Image m_GetRewardButton;

    public UnityEngine.UI.Image m_ImageCostItem;
    public UnityEngine.UI.Image m_ImageTopCostItem;

    public eCARD_STATE m_eCardState;
    /// <summary>
    /// Server answer from the last draw, stored by SetResultItem and read by the RESULT branch of
    /// SetCardState, so it must be set before RESULT is entered.
    /// </summary>
    NetMessage.sGAME_ANS_CHANCESHOP m_ChanceMsg;
    //--------------------------------------------------------
    bool m_bEnableTicketUsingButton = false;
    /// <summary>
    /// Guards DoReflesh so that a countdown reaching zero schedules only one refresh; OnUpdate
    /// clears it once the reward becomes claimable.
    /// </summary>
    bool m_bOnceReset = false;
    /// <summary>
    /// Ticket count captured by the last SetUpGradeUI and used by OnCilckGradeRewardButton for the
    /// cap check.
    /// </summary>
    int m_nHavingTicket = 0;

    //--------------------------------------------------------
    public override void OnEnter()
    {
        base.OnEnter();

        // The manager holds the open panel until OnExit clears it.
        Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward		= this;

        // Every visit starts on the closed card, because the refresh below re-applies
        // m_eCardState.
        m_eCardState = eCARD_STATE.NORMAL;

        OnReflesh();
    }

    /// <summary>
    /// Runs each frame: the caption is blank while the reward can be claimed, and otherwise it
    /// shows the time left and triggers one delayed refresh when the countdown ends.
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
        //-----------------------------------------------
        if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState())
        {
            m_TextTimeCaption.text = string.Empty;
            m_bOnceReset = false;
        }
        else
        {
            System.TimeSpan lRemainTime = Singleton<GradeWeeklyRewardManager>.Instance.GetRemainNextRewardTime();
            string strShowTime = string.Empty;
            // Days are shown only from 24 hours up. For example, 27 h 5 m gives Days 1 and Hours 3
            // in format _1, while 23 h 59 m uses format _2 with Hours 23.
            if (lRemainTime.TotalHours >= 24)
            {
                strShowTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Bonus_Count_1"), lRemainTime.Days, lRemainTime.Hours, lRemainTime.Minutes, lRemainTime.Seconds);
            }
            else
            {
                strShowTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Bonus_Count_2"), lRemainTime.Hours, lRemainTime.Minutes, lRemainTime.Seconds);
            }

            // At one second or less the cycle is about to roll over, so a refresh is requested to
            // pick up the new claim state; DoReflesh keeps this from repeating every frame.
            if (lRemainTime.TotalSeconds <= 1)
            {
                DoReflesh();
            }

            m_TextTimeCaption.text = strShowTime;
        }
        //-----------------------------------------------
    }

    public void DoReflesh()
    {
        if (m_bOnceReset == false)
        {
            Singleton<ScheduleMgr>.Instance.AddFunc(OnReflesh, 1000);

            m_bOnceReset = true;
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentGradeWeeklyReward		= null;
    }

    public override void OnReflesh()
    {
        base.OnReflesh();

        //---------------------------------				
        SetUpGradeUI();
    }


    //--------------------------------------------------------
    public void OnClose()
    {
        // Refreshes the main screen buttons held by the manager before popping this panel, so
        // m_CurrentMainButtons must be set.
        Singleton<GradeWeeklyRewardManager>.Instance.m_CurrentMainButtons.Refresh();
        UIManager.Instance.Pop(false);
    }

    public void OnOpenItemDetail()
    {
        // Lists the possible drops of the GRADE chance series.
        List<ChanceDropList> lResultListChance = Singleton<ChanceShopDataManager>.Instance.GetListDropList(Singleton<ChanceShopDataManager>.Instance.GetDropSeriesID(ChanceDropType.eDROP_TYPE.GRADE));
        UIManager.Instance.CreateItemListUI(lResultListChance);
    }

    //----------------------------------------------------
    public void SetUpGradeUI()
    {
        Singleton<LogManager>.Instance.Log("#### Do reflesh ####");

        //-------------------------------------------------------------------------
        NetMessage.eCHAR_GRADE lGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        // Every row is switched off first, so at most one row is left on by the branches below.
        SetGradeUIAllOff();

        // Rows are lit as follows: no row up to LEVEL_4, Pro for 5, National for 6–7, World for
        // 8–9 and Master for 10–11; any other grade leaves all rows off.
        if ((int)lGrade <= (int)NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_4)
        {
            // 성장리그는 보상 없음
        }
        else if (lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_5)
        {
            SetGradeUI("Pro", true);
        }
        else if (lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_7 || lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_6)
        {
            SetGradeUI("National", true);
        }
        else if (lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_9 || lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_8)
        {
            SetGradeUI("World", true);
        }
        else if (lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_11 || lGrade == NetMessage.eCHAR_GRADE.CHAR_TOUR_LEVEL_10)
        {
            SetGradeUI("Master", true);
        }

        //-------------------------------------------------------------------------
        m_bEnableTicketUsingButton = false;

        // For the GRADE draw cost, m_nItemCostValue is the item ID looked up in inventory and
        // m_nItemCostCount is the amount needed. With no drop type the button stays disabled and
        // the count texts and icons keep their previous values.
        ChanceDropType lDropType = Singleton<ChanceShopDataManager>.Instance.GetDropType(ChanceDropType.eDROP_TYPE.GRADE);
        if (lDropType != null)
        {
            InvenUseItem lUseItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(lDropType.m_nItemCostValue);
            if (lUseItem != null)
            {
                m_nHavingTicket = lUseItem.m_Inven.itemCount;
                m_TextTicketCount.text = "x " + m_nHavingTicket.ToString();
                // For example, holding 3 against a cost of 2 enables the draw button, while
                // holding 1 does not.
                m_bEnableTicketUsingButton = (lUseItem.m_Inven.itemCount >= lDropType.m_nItemCostCount);
            }
            else
            {
                m_nHavingTicket = 0;
                m_TextTicketCount.text = "x " + 0.ToString();
                m_bEnableTicketUsingButton = false;
            }

            m_TextRequestTicketCount.text = "x " + lDropType.m_nItemCostCount;

            m_ImageCostItem.sprite = UIManager.GetItemSprite(lDropType.m_strCostType, lDropType.m_nItemCostValue);
            m_ImageCostItem.SetNativeSize();

            m_ImageTopCostItem.sprite = m_ImageCostItem.sprite;
            m_ImageTopCostItem.SetNativeSize();
        }

        if (m_bEnableTicketUsingButton == true)
        {
            m_TicketUsingButton.sprite = UIManager.GetSprite("ios_grade_weekly_grade_btn_00_on");
        }
        else
        {
            m_TicketUsingButton.sprite = UIManager.GetSprite("ios_grade_weekly_grade_btn_00_off");
        }

        //-------------------------------------------------------------------------
        if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState() &&
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade >= 5)
        {
            m_GetRewardButton.sprite = UIManager.GetSprite("ios_grade_weekly_grade_btn_00_on");
        }
        else
        {
            m_GetRewardButton.sprite = UIManager.GetSprite("ios_grade_weekly_grade_btn_00_off");
        }

        // Re-applies the current card phase; this is how OnEndOfOpenState actually shows RESULT.
        SetCardState();

        //-------------------------------------------------------------------------
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade >= 5)
        {
            m_TextBottom.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Bonus_Up");
        }
        else
        {
            m_TextBottom.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Bonus_Up_Not");
        }
    }

    /// <summary>
    /// Finds the row by child name under m_TicketCountList; a missing row is skipped silently.
    /// </summary>
    public void SetGradeUI(string aStrGradeUI, bool aOn)
    {
        Transform lGradeUI = m_TicketCountList.transform.Find(aStrGradeUI);
        if (lGradeUI == null) return;
        if (lGradeUI.gameObject == null) return;

        SetGradeUISwitch(lGradeUI, aOn);
    }

    /// <summary>
    /// Maps the row name to a grade (Master 11, World 9, National 7, Pro 5, any other name 1) and
    /// fills ON and OFF with the same icon and count before showing one of them. The row needs
    /// ON/OFF children holding ticket_icon and ticket_num, and a matching entry in
    /// m_ListGradeBonusInfoData.
    /// </summary>
    public void SetGradeUISwitch(Transform aGradeUI, bool aOn)
    {
        Transform ON = aGradeUI.transform.Find("ON");
        Transform OFF = aGradeUI.transform.Find("OFF");

        int lGrade = 1;
        switch (aGradeUI.name)
        {
            case "Master": lGrade = 11; break;
            case "World": lGrade = 9; break;
            case "National": lGrade = 7; break;
            case "Pro": lGrade = 5; break;
        }

        // Each row reads one entry. For example, National is lit for LEVEL_6 and LEVEL_7 but
        // always shows the entry whose m_nGrade is 7.
        GradeBonusInfoData lData = Singleton<GradeWeeklyRewardManager>.Instance.m_ListGradeBonusInfoData.Find(rx => rx.m_nGrade == lGrade);

        Sprite lItemSprite = UIManager.GetItemSprite(lData.m_eRewardType, lData.m_nItemValue);

        ON.Find("ticket_icon").GetComponent<Image>().sprite = lItemSprite;
        OFF.Find("ticket_icon").GetComponent<Image>().sprite = lItemSprite;

        ON.Find("ticket_num").GetComponent<UIText>().text = "x " + lData.m_nItemBonusCount.ToString();
        OFF.Find("ticket_num").GetComponent<UIText>().text = "x " + lData.m_nItemBonusCount.ToString();

        if (aOn == true)
        {
            ON.gameObject.SetActive(true);
            OFF.gameObject.SetActive(false);
        }
        else
        {
            ON.gameObject.SetActive(false);
            OFF.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Walks every child of m_TicketCountList, so each child must have the ON/OFF layout that
    /// SetGradeUISwitch expects.
    /// </summary>
    public void SetGradeUIAllOff()
    {
        foreach (Transform child in m_TicketCountList.transform)
        {
            SetGradeUISwitch(child, false);
        }
    }


    public void SetResultItem(NetMessage.sGAME_ANS_CHANCESHOP aMsg)
    {
        // The wait box stays up through the open animation until OnEndOfOpenState removes it.
        CUtil.Instance.CreateMessageBoxWait("NOT_MSG");
        m_ChanceMsg = aMsg;
        SetCardState(eCARD_STATE.OPEN);
    }

    public void SetCardState()
    {
        SetCardState(m_eCardState);
    }

    public void SetCardState(eCARD_STATE aCardState)
    {
        // The phase is stored first so that the no-argument overload and later refreshes re-apply
        // it.
        m_eCardState = aCardState;

        Animator lAnimator = null;
        if (m_eCardState == eCARD_STATE.NORMAL)
        {
            m_CardNormal.SetActive(true);
            m_CardResult.SetActive(false);
            m_CardOpen.SetActive(false);

            lAnimator = m_CardNormal.GetComponent<Animator>();
            lAnimator.Play("Card_normal_test");
        }
        else if (m_eCardState == eCARD_STATE.OPEN)
        {
            m_CardNormal.SetActive(false);
            m_CardOpen.SetActive(true);
            m_CardResult.SetActive(false);
            // Close is blocked during the open animation and is re-enabled by
            // DoEnableResultOKButton after RESULT is shown.
            m_Close.transform.GetComponent<Button>().enabled = false;

            lAnimator = m_CardOpen.GetComponent<Animator>();
            lAnimator.Play("Card_open_test");
        }
        else if (m_eCardState == eCARD_STATE.RESULT)
        {
            m_CardNormal.SetActive(false);
            m_CardOpen.SetActive(false);
            m_CardResult.SetActive(true);
            // The result card's Button is hidden and then shown again by DoEnableResultOKButton
            // after the 1000 delay. Each refresh while in RESULT repeats this hide and schedule.
            m_CardResult.transform.Find("Button").gameObject.SetActive(false);

            Singleton<ScheduleMgr>.Instance.AddFunc(DoEnableResultOKButton, 1000);

            // A refundType of 1 or 2 is shown as money from moneyType and money; any other value
            // shows chanceItem with its count and rank.
            if (m_ChanceMsg.refundType == 1 || m_ChanceMsg.refundType == 2)
            {
                SetItemResult((NetMessage.eMONEY_TYPE)m_ChanceMsg.moneyType, m_ChanceMsg.money);
            }
            else
            {
                ItemBase lItemBase = Singleton<ItemManager>.Instance.GetItem(m_ChanceMsg.chanceItem.itemId);
                SetItemResult(lItemBase, (int)m_ChanceMsg.chanceItem.itemCount, (int)m_ChanceMsg.chanceItem.itemRank);
            }
        }
    }

    public void OnCilckNormalStateButton()
    {
        if (m_bEnableTicketUsingButton == false)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Bonus_Not_Enough_Ticket", true), ConstEHeader.EHTYPE.STATE_ON);
            return;
        }

        // The request is sent only when ChanceShopDataManager's inventory check for a single GRADE
        // draw passes.
        if (Singleton<ChanceShopDataManager>.Instance.ItemInventoryCheck(ChanceDropType.eDROP_TYPE.GRADE, ChanceDropType.eMULTI_TYPE.SINGLE) == true)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP(
                Singleton<ChanceShopDataManager>.Instance.GetDropSeriesID(ChanceDropType.eDROP_TYPE.GRADE),
                eCHANCE_DROP_TYPE.DTYPE_ONE_SINGLE
                );
        }
    }

    public void OnCilckResultStateButton()
    {
        SetCardState(eCARD_STATE.NORMAL);
    }

    /// <summary>
    /// Removes the wait box from SetResultItem, then sets RESULT and refreshes, so the ticket count
    /// and the result card are rebuilt together.
    /// </summary>
    public void OnEndOfOpenState()
    {
        CUtil.Instance.RemoveWaitState();

        m_eCardState = eCARD_STATE.RESULT;

        OnReflesh();
    }

    public void SetItemResult(ItemBase lItemBase, int aItemCount, int aItemRank)
    {
        // Club, clothes and emblem items use the club panel with the grade and four ability
        // values. m_iABT_Value needs at least four entries and is read in the order 0, 2, 1, 3 for
        // P, I, C, S.
        if (lItemBase.m_eItemType == ITEM_TYPE.CLUBITEM ||
           lItemBase.m_eItemType == ITEM_TYPE.CLOTHES ||
           lItemBase.m_eItemType == ITEM_TYPE.EMBLEM)
        {
            m_ItemInfoTypeClub.SetActive(true);
            m_ItemInfoTypeUse.SetActive(false);

            m_ItemInfoTypeClub.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetItemSprite(NetMessage.eQUEST_REWARD.ITEM, lItemBase.m_iID);
            m_ItemInfoTypeClub.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText(lItemBase.m_strName);
            m_ItemInfoTypeClub.transform.Find("Grade_bg/item_grade").gameObject.GetComponent<UIText>().text
                = gsString.GetItemRank((int)lItemBase.m_eItemGrade);

            m_ItemInfoTypeClub.transform.Find("Grade_bg").gameObject.GetComponent<Image>().sprite
                = UIManager.Instance.GetGradeSprite(lItemBase.m_eItemGrade);
            m_ItemInfoTypeClub.transform.Find("Grade_bg").gameObject.SetActive(true);

            m_ItemInfoTypeClub.transform.Find("Ability_bg/P_Text").gameObject.GetComponent<UIText>().text = lItemBase.m_iABT_Value[0].ToString();
            m_ItemInfoTypeClub.transform.Find("Ability_bg/I_Text").gameObject.GetComponent<UIText>().text = lItemBase.m_iABT_Value[2].ToString();
            m_ItemInfoTypeClub.transform.Find("Ability_bg/C_Text").gameObject.GetComponent<UIText>().text = lItemBase.m_iABT_Value[1].ToString();
            m_ItemInfoTypeClub.transform.Find("Ability_bg/S_Text").gameObject.GetComponent<UIText>().text = lItemBase.m_iABT_Value[3].ToString();
        }
        else
        {
            m_ItemInfoTypeUse.SetActive(true);
            m_ItemInfoTypeClub.SetActive(false);

            m_ItemInfoTypeUse.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetItemSprite(NetMessage.eQUEST_REWARD.ITEM, lItemBase.m_iID);
            m_ItemInfoTypeUse.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText(lItemBase.m_strName);
            m_ItemInfoTypeUse.transform.Find("item_count").gameObject.GetComponent<UIText>().text
                = "x " + aItemCount.ToString();

            // The count is hidden for a single item: 1 shows nothing, while 3 shows "x 3".
            m_ItemInfoTypeUse.transform.Find("item_count").gameObject.SetActive((aItemCount > 1));

            m_ItemInfoTypeUse.transform.Find("Grade_bg/item_grade").gameObject.GetComponent<UIText>().text
                = gsString.GetItemRank((int)lItemBase.m_eItemGrade);

            m_ItemInfoTypeUse.transform.Find("Grade_bg").gameObject.GetComponent<Image>().sprite
                = UIManager.Instance.GetGradeSprite(lItemBase.m_eItemGrade);
            m_ItemInfoTypeUse.transform.Find("Grade_bg").gameObject.SetActive(true);
        }
    }

    public void SetItemResult(NetMessage.eMONEY_TYPE aMoneyType, int aMoneyCount)
    {
        if (aMoneyType == NetMessage.eMONEY_TYPE.MONEY_GP)
        {
            m_ItemInfoTypeUse.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetMoneySprite(eMoneyType.GP);
            m_ItemInfoTypeUse.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_GP_NAME", true);
        }
        else if (aMoneyType == NetMessage.eMONEY_TYPE.MONEY_SP)
        {
            m_ItemInfoTypeUse.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetMoneySprite(eMoneyType.SP);
            m_ItemInfoTypeUse.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_SP_NAME", true);
        }
        else if (aMoneyType == NetMessage.eMONEY_TYPE.MONEY_DRINK)
        {
            m_ItemInfoTypeUse.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetMoneySprite(eMoneyType.DRINK);
            m_ItemInfoTypeUse.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_DRINK_NAME", true);
        }
        else if (aMoneyType == NetMessage.eMONEY_TYPE.MONEY_MILEAGE)
        {
            m_ItemInfoTypeUse.transform.Find("item_icon").gameObject.GetComponent<Image>().sprite
                = UIManager.GetMoneySprite(eMoneyType.MILEAGE);
            m_ItemInfoTypeUse.transform.Find("item_name").gameObject.GetComponent<UIText>().text
                = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_MILEAGE_NAME", true);
        }

        // Money results always use the use panel, with the grade badge hidden and the count shown
        // even when it is 1.
        m_ItemInfoTypeUse.SetActive(true);
        m_ItemInfoTypeClub.SetActive(false);

        m_ItemInfoTypeUse.transform.Find("Grade_bg").gameObject.SetActive(false);
        m_ItemInfoTypeUse.transform.Find("item_count").gameObject.SetActive(true);
        m_ItemInfoTypeUse.transform.Find("item_count").gameObject.GetComponent<UIText>().text
                = "x " + aMoneyCount.ToString();
    }

    /// <summary>
    /// Scheduled from the RESULT branch; it re-enables both the result button and Close.
    /// </summary>
    public void DoEnableResultOKButton()
    {
        m_CardResult.transform.Find("Button").gameObject.SetActive(true);
        m_Close.transform.GetComponent<Button>().enabled = true;
    }
    //--------------------------------------------------------
    public void OnCilckGradeRewardButton()
    {
        GradeBonusInfoData lData = Singleton<GradeWeeklyRewardManager>.Instance.GetMyGradeBonusInfoData();

        // Messages by order of checks: Grade_Reward_Get_Not when the reward isn't claimable yet,
        // and NERR_NO_REWARD_YET when the grade is below 5.
        if (Singleton<GradeWeeklyRewardManager>.Instance.IsReceiveState() == true)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade >= 5)
            {
                // Blocks a claim that would push held tickets over the cap. With a cap of 10 and a
                // bonus of 3, holding 8 gives 11 > 10 and shows the cap message, while holding 7
                // reaches exactly 10 and the request is sent.
                if (lData.m_nItemCountMax < m_nHavingTicket + lData.m_nItemBonusCount)
                {
                    string lMaxTicketAlarm = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Reward_Get_Max", true), lData.m_nItemCountMax);
                    CUtil.Instance.CreateMessageBoxOK(lMaxTicketAlarm, ConstEHeader.EHTYPE.STATE_ON);
                }
                else
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_GRADE_BONUS_RECV();
                }
            }
            else
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NO_REWARD_YET", true), ConstEHeader.EHTYPE.STATE_ON);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Reward_Get_Not", true), ConstEHeader.EHTYPE.STATE_ON);
        }
    }
}
