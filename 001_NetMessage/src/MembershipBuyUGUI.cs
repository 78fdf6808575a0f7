/*
 * Runs a membership purchase popup. MemberShipScrollView adds one cell for each entry of
 * VIPManager.ListVIPPresentDatas and passes each cell the entry and the sale flag.
 * MemberShipCellView reads those two values back by position to show the item sprite and
 * description. UI_MembershipBuy.Initalize hands the item id and sale flag to the scroll view,
 * hooks the snap callback and reloads the list. After each snap, the callback uses the scroll
 * index to pick the selected entry, then refreshes the title, the price button, whether that
 * button can be pressed, and the mileage text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//  인피니티에 들어갈 아이템 UI
public class MemberShipCellView : InfinityCell
{
    public Image m_ItemImage;
    public UIText m_ItemText;

    private VIPEffectData m_VIPEffectData;
    private Boolean m_Sale;
    /// <summary>
    /// data must be (VIPEffectData, bool) in that order, exactly as MemberShipScrollView.AddChild
    /// passes them.
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_VIPEffectData = data[0] as VIPEffectData;
        // This is an unboxing cast, so the second element has to be a boxed bool.
        m_Sale = (Boolean)data[1];

        m_ItemImage.sprite = UIManager.GetItemSprite(gs.eREWARD_TYPE.ITEM, m_VIPEffectData.m_iMembershipID);
        m_ItemText.text = Singleton<VIPManager>.Instance.GetMembershipDescText(m_VIPEffectData.m_iMembershipID);
    }
}

//  멤버쉽 리스트 뷰 (가로 2개씩 보이는 인피니티 뷰)
public class MemberShipScrollView : InfinityScrollViewController
{
    public bool m_Sale = false;
    public int m_itemId = 0;

    /// <summary>
    /// Cells are added in list order, so a cell's scroll index equals its index in
    /// ListVIPPresentDatas; SnapComplateCallback relies on that.
    /// </summary>
    public override void AddChild()
    {
        foreach (VIPEffectData obVIP in Singleton<VIPManager>.Instance.ListVIPPresentDatas)
        {
            if(m_itemId == obVIP.m_iMembershipID)
            {
                 int findIdx = (Singleton<VIPManager>.Instance.ListVIPPresentDatas.IndexOf(obVIP));
            }
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, obVIP, m_Sale);
        }
    }
}

//  멤버쉽 구입 창
public class UI_MembershipBuy : UIBase
{
    public MemberShipScrollView m_MembershipScrollView; //  2개씩 보이는 인피니티 스크롤뷰
    public UIText m_CurItemTitle;       //  아이템 명
    public UIInAppPriceBtn m_sPriceButton;    //  오른쪽 가격버튼
    public UIText m_MileageText;            //  적립 마일리지

#region DataMember
    private string m_tBoxName;
    private int m_nCurPage;             //  현재 페이지.
    private int m_nCurItemId = 0;       //  현재 선택된 아이템
    private gs.MEMBERSHIPTYPE m_eCurMembershipType = gs.MEMBERSHIPTYPE.NONE;
    private InAppData m_sCurInAppData;  //  현재 구매 데이터
    private GoodsBase m_sCurGoods;      //  현재 상품
    private bool m_bSale;
#endregion

    /// <summary>
    /// Item id Initalize uses when the caller gives none.
    /// </summary>
    public const int MEMBERSHIPID = 33602;

    public override bool IsPopup { get { return true; } }

    public UI_MembershipBuy()
    {
    }

    public void Initalize(int itemId = MEMBERSHIPID, bool sale = false)
    {
        m_bSale = sale;

        // AddChild reads these fields for every cell it builds, so they are set before the reload.
        m_MembershipScrollView.m_itemId = itemId;
        m_MembershipScrollView.m_Sale = m_bSale;
        m_MembershipScrollView.ScrollView.SnapComplateCallback = SnapComplateCallback;
        m_MembershipScrollView.ReLoadData();
    }

    void SnapComplateCallback()
    {
        // The scroll index is used directly as a list index. If it is out of range or the entry is
        // null, the previous selection and display stay unchanged.
        int index = m_MembershipScrollView.ScrollView.CurIndex;

        if (index >= Singleton<VIPManager>.Instance.ListVIPPresentDatas.Count)
            return;

        if (Singleton<VIPManager>.Instance.ListVIPPresentDatas[index] != null)
            m_nCurItemId = (Singleton<VIPManager>.Instance.ListVIPPresentDatas[index].m_iMembershipID);
        else
            return;

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_nCurItemId);
        GoodsBase goods = Singleton<VIPManager>.Instance.GetMembershipGoods(m_nCurItemId, m_bSale);

        // If the item or goods lookup fails, the title and price keep their old values. The button
        // state and mileage below are still recomputed, using the previous m_sCurInAppData.
        if (item != null && goods != null)
        {
            m_sCurGoods = goods;
            m_sCurInAppData = m_sCurGoods.GetInAppData;            
            m_CurItemTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);

            m_sPriceButton.RefreshItem(m_sCurInAppData);
        }

        // The button is disabled when the VIP effect of the player's current membership has an
        // Index at or above the selected one. For example, owned 3 and selected 2 gives disabled;
        // owned 1 and selected 2 gives enabled. With no current effect it stays enabled.
        if (Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership()) != null && Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership()).Index >= Singleton<VIPManager>.Instance.GetVIPEffect(m_nCurItemId).Index)
        {
            m_sPriceButton.m_Btn.interactable = false;
        }
        else
        {
            m_sPriceButton.m_Btn.interactable = true;
        }


        // 마일리지 적립
        int iMileage = 0;
        if (m_sCurInAppData != null)
            iMileage = Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop) * (int)m_sCurInAppData._fPrice;
        m_MileageText.text = iMileage.ToString();               

    }

    /// <summary>
    /// Opens the help page for mileage.
    /// </summary>
    public void OnMileage()
    {
        UIManager.Instance.CreateHelpPage(HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MILEAGE);
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
