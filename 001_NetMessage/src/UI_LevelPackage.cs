/*
 * Popup that shows the level packages for the player's current level. Each package gets a tab with
 * a free reward list, an in-app reward list and an in-app buy button. OnEnter loads the package
 * list for the player's level and shows one toggle per package whose Index equals the toggle
 * position plus one. It then turns on the last shown toggle. InitTab loads one package into both
 * scroll views, the price texts and the buy button, and scrolls each list to its first Complete or
 * NotRecvReward item. SetRecvReward marks the tabs that hold Complete items. OnReflesh re-runs
 * InitTab for the stored index, and InAppBuy checks the level range before opening a purchase box.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelPackage : UIBase
{
    /// <summary>
    /// m_Toggle, m_TabTitle and m_RecvRewardObj are parallel arrays: slot i stands for the package
    /// with Index i + 1.
    /// </summary>
    public Toggle[] m_Toggle;
    public UIText[] m_TabTitle;
    public Image[] m_RecvRewardObj;

    public UIText m_InAppPrePrice;
    public UIText m_InAppPrice;

    public UIText m_CurrentLevel;
    public UIText m_InAppBuyLevel;
    public Button m_InAppBuyButton;
    public UIText m_InAppBuyText;
    public UIText m_InAppBuyStarRewardText;

    public LevelUpScrollController m_LevelUpBasicScrollView;
    public LevelUpScrollController m_LevelUpInAppScrollView;

    /// <summary>
    /// Set by the toggle loop in OnEnter and by InitTab's argument; OnReflesh passes it back to
    /// InitTab.
    /// </summary>
    private int m_CurrentPackageIndex;
    private List<LevelPackageData>  m_LevelPackageDataList;
    private LevelPackageData m_CurrentLevelPackageData;
    private LevelPackageInApp m_CurrentInAppPackageData;

    public override bool IsPopup { get { return true; } }

    public override void OnEnter()
    {
        base.OnEnter();

        // Each view is told which give type it lists, and each gets this popup's GameObject as its
        // MessageObj.
        m_LevelUpBasicScrollView.m_GiveType = LevelPackageItem.eGiveType.FREE;
        m_LevelUpInAppScrollView.m_GiveType = LevelPackageItem.eGiveType.INAPP;

        m_LevelUpBasicScrollView.ScrollView.MessageObj = this.gameObject;
        m_LevelUpInAppScrollView.ScrollView.MessageObj = this.gameObject;

        int myLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        m_LevelPackageDataList = Singleton<LevelPackageMgr>.Instance.GetLevelPackageDataList(myLevel);
        m_CurrentLevel.text = myLevel.ToString();

        m_CurrentPackageIndex = 0;
        // For example, with packages of Index 1 and 2 and three toggles, toggles 0 and 1 show,
        // toggle 2 hides, and m_CurrentPackageIndex ends at 1, the last one shown. With no
        // packages it stays 0, and toggle 0 is turned on while hidden.
        for (int i = 0; i < m_Toggle.Length; i++)
        {
            LevelPackageData data = m_LevelPackageDataList.Find(rx=>rx.Index==i+1);
            if (data != null)
            {
                m_Toggle[i].gameObject.SetActive(true);
                m_TabTitle[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText(data.LevelPackage_Title);
                m_CurrentPackageIndex = i;
            }
            else m_Toggle[i].gameObject.SetActive(false);
            
        }
        m_Toggle[m_CurrentPackageIndex].isOn = true;
        
    }
    public void InitTab(int PackageIndex)
    {
        m_LevelUpBasicScrollView.m_PackageIndex = PackageIndex;
        m_LevelUpInAppScrollView.m_PackageIndex = PackageIndex;

        // Find gives null when no package has this Index, and the next line reads E_Level from the
        // result. PackageIndex must therefore be one that the list from OnEnter contains.
        m_CurrentLevelPackageData = m_LevelPackageDataList.Find(rx => rx.Index == PackageIndex);
        m_InAppBuyLevel.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2402"), m_CurrentLevelPackageData.E_Level);

        m_CurrentInAppPackageData = Singleton<LevelPackageMgr>.Instance.GetLevelPackageInAppData(PackageIndex);
        // A non-null in-app reward record for this package counts as already bought, which
        // disables the button below.
        LEVEL_REWARD_INFO pkt_packageAlreadyBuy = Singleton<LevelPackageMgr>.Instance.GetLevelReward(m_CurrentInAppPackageData.PackageIndex, LevelPackageItem.eGiveType.INAPP);
        InAppData inappdata = Singleton<InAppManager>.Instance.GetInAppData(m_CurrentInAppPackageData.ShopID);

        // Without store data for the shop ID, the button is disabled and gets the same label as
        // the bought case.
        if (inappdata != null)
        {
            string _priceString;
            string _localPriceString;
            // _priceString goes to the pre-price text, and _localPriceString goes to both the
            // price text and the button label.
            Singleton<InAppManager>.Instance.GetPrice(inappdata, out _localPriceString, out _priceString);
            m_InAppPrePrice.text = _priceString;
            m_InAppPrice.text = _localPriceString;
            m_InAppBuyText.text = _localPriceString;
            m_InAppBuyStarRewardText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2412"), inappdata.GetPlusItem((int)gs.eBuyItemIdx.Star)._nPlusCount);

            if (pkt_packageAlreadyBuy == null)
            {
                m_InAppBuyButton.interactable = true;
            }
            else
            {
                m_InAppBuyText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2413");
                m_InAppBuyButton.interactable = false;
            }
        }
        else
        {
            m_InAppBuyText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2413");
            m_InAppBuyButton.interactable = false;
        }


      
        // Both views were given PackageIndex at the top, so these reloads show this package.
        m_LevelUpBasicScrollView.ReLoadData();
        m_LevelUpInAppScrollView.ReLoadData();

        List<LevelPackageItem> items = Singleton<LevelPackageMgr>.Instance.GetLevelPackageItemList(PackageIndex, LevelPackageItem.eGiveType.FREE);
        // Scrolls to the first free item that is Complete or NotRecvReward, or to the top if none
        // is. For example, if only item 2 is Complete, the view moves to index 2.
        int index = items.FindIndex(itme =>
        {
            eRecvRewardState state = Singleton<LevelPackageMgr>.Instance.GetRecvRewardState(itme);
            if (state == eRecvRewardState.Complete || state == eRecvRewardState.NotRecvReward)
                return true;
            return false;

        });
            
        if (index != -1)
            m_LevelUpBasicScrollView.ScrollView.MoveIndex(index);
        else
            m_LevelUpBasicScrollView.ScrollView.MoveIndex(0);

        items = Singleton<LevelPackageMgr>.Instance.GetLevelPackageItemList(PackageIndex, LevelPackageItem.eGiveType.INAPP);
        index = items.FindIndex(itme =>
        {
            eRecvRewardState state = Singleton<LevelPackageMgr>.Instance.GetRecvRewardState(itme);
            if (state == eRecvRewardState.Complete || state == eRecvRewardState.NotRecvReward)
                return true;
            return false;
        });
        if (index != -1)
            m_LevelUpInAppScrollView.ScrollView.MoveIndex(index);
        else
            m_LevelUpInAppScrollView.ScrollView.MoveIndex(0);
        // Stored after the views are set, so OnReflesh redraws this same tab.
        m_CurrentPackageIndex = PackageIndex;

        SetRecvReward();
    }
    /// <summary>
    /// Each marker i is hidden first. It is shown again if package i + 1 has a Complete item; the
    /// free list is checked first, and the in-app list only when the free list has none. Null slots
    /// are skipped.
    /// </summary>
    private void SetRecvReward()
    {
        for (int i = 0; i < m_RecvRewardObj.Length; i++)
        {
            if (m_RecvRewardObj[i] == null) continue;
            m_RecvRewardObj[i].gameObject.SetActive(false);

            var items = Singleton<LevelPackageMgr>.Instance.GetLevelPackageItemList(i + 1, LevelPackageItem.eGiveType.FREE);
            int index = items.FindIndex(itme =>
            {
                eRecvRewardState state = Singleton<LevelPackageMgr>.Instance.GetRecvRewardState(itme);
                if (state == eRecvRewardState.Complete)
                    return true;
                return false;

            });

            if (index != -1)
                m_RecvRewardObj[i].gameObject.SetActive(true);
            else
            {
                items = Singleton<LevelPackageMgr>.Instance.GetLevelPackageItemList(i + 1, LevelPackageItem.eGiveType.INAPP);
                index = items.FindIndex(itme =>
                {
                    eRecvRewardState state = Singleton<LevelPackageMgr>.Instance.GetRecvRewardState(itme);
                    if (state == eRecvRewardState.Complete)
                        return true;
                    return false;
                });

                if (index != -1)
                    m_RecvRewardObj[i].gameObject.SetActive(true);
            }
          


        }
    }
    public override void OnExit()
    {
        base.OnExit();
        GuiManager.Instance.Canvas.Refresh();
    }
    public override void OnReflesh()
    {
        InitTab(m_CurrentPackageIndex);
    }
    /// <summary>
    /// InitTab must have run first, because this reads both current package fields. Inside
    /// S_Level..E_Level inclusive it opens the purchase box, or returns quietly when there is no
    /// store data. Outside the range it shows a message that carries E_Level. For example, with
    /// S_Level 10 and E_Level 20, level 20 can buy and level 21 gets the message.
    /// </summary>
    public void InAppBuy()
    {
        if (m_CurrentInAppPackageData == null) return;
        int myLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        if(m_CurrentLevelPackageData.S_Level <= myLevel && myLevel <= m_CurrentLevelPackageData.E_Level)
        {
            InAppData inappdata = Singleton<InAppManager>.Instance.GetInAppData(m_CurrentInAppPackageData.ShopID);
            if (inappdata == null)
                return;
            UIManager.Instance.CreateInAppBuyMessageBox(inappdata, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2409"), Singleton<LocalizedMgr>.Instance.GetLocalText(m_CurrentLevelPackageData.LevelPackage_Name)));
        }
        else
        {
            string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2410"), m_CurrentLevelPackageData.E_Level);
            UIManager.Instance.OnYes(msg, null, ConstEHeader.EHTYPE.PLAY_REQ_ANSWER, null);
        }
    }
}
