/*
 * Fills and drives one day's slot in the monthly login bonus grid. DataSetting takes a
 * DailyBonusInfo and sets the day number, count text, icon and stamp, and hides the per-slot
 * remaining-time text. It caches the node's animation and the owning screen, which is read from
 * the PlayBonusManager singleton. MonthlyLoginBonus.SetImg later plays clips through GetAnimation.
 * SetAfterEnableAnimation shows the "received" popup and resets the screen's reward buttons, and
 * OnClick opens an item tooltip or a package popup. DataSetting must run first, because the other
 * methods read the fields it sets.
 */
using NetMessage;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MonthlyBonusNode : UIAutoLinkBase 
{
    /// <summary>
    /// Count label. Its position, alignment and prefix depend on the reward type, and
    /// SetAfterEnableAnimation moves it to the first sibling slot.
    /// </summary>
    public UIText m_TextItemCount;

    public UIText m_TextDay;

    public Image m_ImageMedalIcon;

    /// <summary>
    /// Looked up in DataSetting on the child "LoginBonus_Daily_btn_today", so it stays null until
    /// DataSetting has run with non-null data.
    /// </summary>
    Animation m_EnableAnimation;

    /// <summary>
    /// Assigned only by DataSetting and only with a non-null value; SetAfterEnableAnimation and
    /// OnClick read it afterwards.
    /// </summary>
    DailyBonusInfo m_DailyBonusInfo;

    public GameObject m_StampCheck;

    public GameObject m_UntilNextDay;

    /// <summary>
    /// Owning screen, copied from PlayBonusManager.m_CurrentMonthlyLoginBonusUI.
    /// MonthlyLoginBonus.OnEnter registers itself there before building nodes, and Close resets it
    /// to null.
    /// </summary>
    public MonthlyLoginBonus m_MonthlyLoginBonus;

    public override void OnEnter()
    {
        base.OnEnter();
    }

    /// <summary>
    /// A null argument leaves the node exactly as it was.
    /// </summary>
    public void DataSetting(DailyBonusInfo aDailyBonusInfo)
    {
        if (aDailyBonusInfo != null)
        {
            m_DailyBonusInfo = aDailyBonusInfo;

            if (m_ImageMedalIcon != null)
            {
                // The medal icon is visible only for event days.
                m_ImageMedalIcon.gameObject.SetActive(aDailyBonusInfo.m_bEvent);
            }

            // 몇일 차인지
            m_TextDay.text = aDailyBonusInfo.m_nDay.ToString();

            // GSC rewards show the bare number, centred and moved to (0, -35), and packages show
            // no count. Every other type gets an "x" prefix with no space, so a count of 3 becomes
            // "x3".
            if (aDailyBonusInfo.m_eRewardType == eQUEST_REWARD.RWST_GSC)
            {
                m_TextItemCount.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -35);
                m_TextItemCount.alignment = TextAnchor.MiddleCenter;
                m_TextItemCount.text = aDailyBonusInfo.m_nRewardCount.ToString();
            }
            else if (aDailyBonusInfo.m_eRewardType == eQUEST_REWARD.RWST_PACKAGE)
            {
                m_TextItemCount.text = string.Empty;
            }
            else
            {
                m_TextItemCount.text = "x" + aDailyBonusInfo.m_nRewardCount.ToString();
            }

            int nRewardValue = aDailyBonusInfo.m_nRewardValue;
            eQUEST_REWARD iRewardType = aDailyBonusInfo.m_eRewardType;

            // Transform.Find returns null when the child path is absent, so the prefab must
            // contain "LoginBonus_Daily_btn_today/Item_Image" or the chained GetComponent call
            // throws.
            gameObject.transform.Find("LoginBonus_Daily_btn_today/Item_Image").GetComponent<Image>().sprite = UIManager.GetItemSprite(iRewardType, nRewardValue);
            // Only icons for types other than item and package are forced to scale one; items and
            // packages keep the prefab's scale.
            if (iRewardType != eQUEST_REWARD.RWST_ITEM && iRewardType != eQUEST_REWARD.RWST_PACKAGE)
            {
                gameObject.transform.Find("LoginBonus_Daily_btn_today/Item_Image").GetComponent<Image>().gameObject.transform.localScale = Vector3.one;
            }

            m_EnableAnimation = gameObject.transform.Find("LoginBonus_Daily_btn_today").GetComponent<Animation>();

            // 획득 여부 체크
            if (m_StampCheck != null)
            {
                // A day is stamped when its value is below the received count. With a count of 5,
                // day 4 is stamped and day 5 is not; MonthlyLoginBonus.SetImg may stamp day 5
                // later.
                if (m_DailyBonusInfo.m_nDay < Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btDailyRecvCount)
                {
                    m_StampCheck.SetActive(true);
                }
                else
                {
                    m_StampCheck.SetActive(false);
                }
            }

            // 버튼마다 남은시간 텍스트는 숨김
            if (m_UntilNextDay != null)
            {
                // The time text under this object is still written just after, while hidden.
                // MonthlyLoginBonus.ResetTimeTextUntilNextDay rewrites it for every node.
                m_UntilNextDay.SetActive(false);
            }

            // 지급받은 시간 재측정
            UntilNextDayTimeTextSetting();
            // Cached here so that SetAfterEnableAnimation and OnClick can reach the screen without
            // another lookup.
            m_MonthlyLoginBonus = Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI;
        }
    }

    public Animation GetAnimation()
    {
        return m_EnableAnimation;
    }

    public DailyBonusInfo GetDailyBonusInfo()
    {
        return m_DailyBonusInfo;
    }

    /// <summary>
    /// Runs after the receive animation and builds the popup text for OnItemYes. It then clears the
    /// screen's m_bIsPlayingRcvAnimation flag and calls SetupRewardButtonNodeSetting, which passes
    /// false to SetRewardButtun on every time-bonus node.
    /// </summary>
    public void SetAfterEnableAnimation()
    {
        // x 숨김
        if (m_TextItemCount != null)
        {
            m_TextItemCount.transform.SetAsFirstSibling();
        }

        // Worked cases: a count of 3 gives "x 3", with a space unlike DataSetting's "x3". A GSC
        // count of 500 gives "500", and a count of 0 gives an empty string whatever the type.
        string lResultText = String.Format("{0} {1}",
            "x",
            m_DailyBonusInfo.m_nRewardCount);        

        if (m_DailyBonusInfo.m_eRewardType == eQUEST_REWARD.RWST_GSC)
        {
            lResultText = m_DailyBonusInfo.m_nRewardCount.ToString();
        }
        if (m_DailyBonusInfo.m_nRewardCount == 0)
        {
            lResultText = string.Empty;
        }            

        if (m_DailyBonusInfo != null)
        {
            UIManager.Instance.OnItemYes( 
                Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reward_Get"), 
                m_DailyBonusInfo.m_eRewardType, 
                m_DailyBonusInfo.m_nRewardValue, 
                lResultText);
        }

        if (m_MonthlyLoginBonus != null)
        {
            m_MonthlyLoginBonus.m_bIsPlayingRcvAnimation = false;
            m_MonthlyLoginBonus.SetupRewardButtonNodeSetting();
        }
    }

    /// <summary>
    /// Reads PlayBonusManager.m_ResetTodayRemainTime, which MonthlyLoginBonus.InitTimeSetting
    /// computes. At one hour or more, "Next_Reward_Count_1" gets hours and minutes, so 2h15m passes
    /// 2 and 15. Below one hour, "Next_Reward_Count_2" gets minutes only, so 40m passes 40.
    /// </summary>
    public void UntilNextDayTimeTextSetting()
    {
        // 조건에 따라 다른 표현
        if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours >= 1)
        {
            // 시간 > 1 경우 hh:mm
            m_UntilNextDay.transform.Find("time").GetComponent<UIText>().text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_1"), 
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Hours, 
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.TotalHours < 1)
        {
            // 시간 < 1 , 분 > 1 경우 mm
            m_UntilNextDay.transform.Find("time").GetComponent<UIText>().text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_2"), 
                Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes);
        }
        else if (Singleton<PlayBonusManager>.Instance.m_ResetTodayRemainTime.Minutes < 1)
        {
            // 분 < 1 경우 1m
            m_UntilNextDay.transform.Find("time").GetComponent<UIText>().text = String.Format(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Next_Reward_Count_2"), 0);
        }
    }

    /// <summary>
    /// Package rewards hide the shared tooltip and look up the goods by reward value. If any
    /// package slot is non-zero, the PackageToolTip popup opens; otherwise the goods' item ID is
    /// described as a plain item. Other reward types are described directly by their value and
    /// type.
    /// </summary>
    public void OnClick()
    {
        // Used as the tooltip width and also in the x offset: -223 + 470 = 247.
        float width = 470;

        if (m_MonthlyLoginBonus == null)
        {
            m_MonthlyLoginBonus = Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI;
        }

        if (m_DailyBonusInfo != null)
        {
            if (m_DailyBonusInfo.m_eRewardType == eQUEST_REWARD.RWST_PACKAGE)
            {
                if (m_MonthlyLoginBonus != null && m_MonthlyLoginBonus.m_ToolTip != null)
                {
                    m_MonthlyLoginBonus.m_ToolTip.gameObject.SetActive(false);
                }

                GoodsBase lGoods = Singleton<GoodsManager>.Instance.GetGoods(m_DailyBonusInfo.m_nRewardValue);
                if (lGoods != null)
                {
                    bool bHasPackage = false;
                    // Any non-zero slot marks the goods as a package; an empty array leaves the
                    // flag false.
                    for (int i = 0; i < lGoods.m_iPackage.Length; ++i)
                    {
                        if (lGoods.m_iPackage[i] != 0)
                        {
                            bHasPackage = true;
                        }
                    }

                    if (bHasPackage)
                    {
                        // 패키지 팝업 띄우기!
                        PackageToolTip lPackageToolTip = UIManager.Instance.Push<PackageToolTip>("LoginBonus/PackageToolTip");
                        if (lPackageToolTip != null)
                        {
                            lPackageToolTip.SetData(m_DailyBonusInfo.m_nRewardValue);
                        }
                    }
                    else
                    {
                        // These calls dereference m_MonthlyLoginBonus directly; a click reads it
                        // again if it was not set.
                        CUtil.Instance.ShowItemDesc(
                            gameObject.GetComponent<RectTransform>(), 
                            width, 
                            -223f + width, 
                            -130f, 
                            -238f, 
                            -130f, 
                            ref m_MonthlyLoginBonus.m_nLastSelectedID,
                            gameObject.GetInstanceID(),
                            m_MonthlyLoginBonus.m_ToolTip,
                            lGoods.m_iItemID,
                            eQUEST_REWARD.RWST_ITEM,
                            m_MonthlyLoginBonus.m_GroupDailyItems.transform.parent);
                    }
                }
            }
            else
            {
                // The screen's m_nLastSelectedID is passed by ref together with this object's
                // instance ID, so the call can read and update it. MonthlyLoginBonus.OnExit puts
                // it back to -1.
                CUtil.Instance.ShowItemDesc(
                    gameObject.GetComponent<RectTransform>(), 
                    width, 
                    -223f + width, 
                    -130f, 
                    -238f, 
                    -130f, 
                    ref m_MonthlyLoginBonus.m_nLastSelectedID,
                    gameObject.GetInstanceID(),
                    m_MonthlyLoginBonus.m_ToolTip,
                    m_DailyBonusInfo.m_nRewardValue,
                    m_DailyBonusInfo.m_eRewardType,
                    m_MonthlyLoginBonus.m_GroupDailyItems.transform.parent);
            }
        }
    }        
}
