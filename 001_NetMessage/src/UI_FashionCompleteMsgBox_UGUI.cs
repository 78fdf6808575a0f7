using UnityEngine;

/// <summary>
/// Purchase-complete popup showing collection points held before the purchase, points gained, and
/// the resulting total.
/// </summary>
public class UI_FashionCompleteMsgBox_UGUI : UIBase
{
    // 소유중인 패션아이템 ABT
    public UIText mPrevAbt = null;
    // 획득 패션아이템 ABT
    public UIText mGetAbt = null;
    // 카테고리 ABT 갯수
    public UIText mResutlAbt = null;

    // 소유중인 패션아이템 ABT
    private int mAllMyFashionAbt = 0;
    // 획득 패션아이템 ABT
    private int mNowFashionAbt = 0;
    // 아이템
    private ItemBase mItemBase = null;
    /// <summary>
    /// Defaults to fashion when Initalize is called without a type.
    /// </summary>
    private gs.ITEM_TYPE mItemType = gs.ITEM_TYPE.FASHION;

    /// <summary>
    /// Popup인지 아닌지 설정
    /// </summary>
    public override bool IsPopup { get { return true; } }

    #region 백버튼
    /// <summary>
    /// 백버튼이 클릭 되었을때 호출되는 함수
    /// </summary>
    /// <returns></returns>
    public override bool OnBackButton()
    {
        return base.OnBackButton();
    }
    #endregion
    /// <summary>
    /// 초기 진입시 호출되는 함수
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
    }

    #region Update
    /// <summary>
    /// Update 함수
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
    }
    #endregion

    #region 퇴장
    /// <summary>
    /// 퇴장시 호출되는 함수
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        // Cleared on exit. Initalize must run again before the point getters are used, because
        // they read mItemBase.
        mItemBase = null;
    }
    #endregion

    #region 다시 그린다면
    /// <summary>
    /// 다른 UIBase가 PopUp되어 다시 그려저야될때 필요한 처리
    /// </summary>
    public override void OnReflesh()
    {
        base.OnReflesh();
    }
    #endregion

    #region Initalize
    /// <summary>
    /// Call this after the purchase is applied. The previous total is derived from the player's
    /// current collection value.
    /// </summary>
    public void Initalize(ItemBase itembase, gs.ITEM_TYPE itemType = gs.ITEM_TYPE.FASHION)
    {
        mItemType = itemType;
        mItemBase = itembase;
        // Bonus인지 체크
        GolfShopActionMgr.Instance.BonusExpCheck();
        // 결재 완료 over
        if (UI_QuickShopBuyBtnNew.Instance != null)
        {
            UI_QuickShopBuyBtnNew.Instance.BuyComplete();
        }
        // 소유중인 패션아이템 ABT
        mAllMyFashionAbt = GetAllMyFashionAbt();
        Singleton<LogManager>.Instance.LogUnity("Fashion Item Check : " + mAllMyFashionAbt);
        // 획득 패션아이템 ABT
        mNowFashionAbt = GetBuyItemFashionAbt();
        Singleton<LogManager>.Instance.LogUnity("Fashion Get Check : " + mNowFashionAbt);

        EffectSoundManager.Instance.PlayOneShot("buy_popup", 1.0f);

        // 이전 abt
        mPrevAbt.text = mAllMyFashionAbt.ToString();
        // 획득 abt
        mGetAbt.text = mNowFashionAbt.ToString();
        // 결과 abt
        mResutlAbt.text = (mAllMyFashionAbt + mNowFashionAbt).ToString();
    }
    #endregion 

    #region 확인
    public void OnStatMoveBtn()
    {
        // Both move buttons reset the fever difference and close the chance shop result before
        // navigating.
        ChanceShopDataManager.Instance.m_nFeverDiffPoint = 0;
        // Change Shop 창이 뜰 경우 닫아준다
        ChanceShopDataManager.Instance.ResultClose();
        // 능력치 페이지로 이동
        UIMoveArea.Instance.GoToMove(eMOVE_AREA.MYINFO_STAT);
    }
    #endregion

    #region 확인
    public void OnLockerMoveBtn()
    {
        ChanceShopDataManager.Instance.m_nFeverDiffPoint = 0;
        // Change Shop 창이 뜰 경우 닫아준다
        ChanceShopDataManager.Instance.ResultClose();
        // GEM also goes to the club locker. Any unlisted type leaves NONE.
        eMOVE_AREA area = eMOVE_AREA.NONE;
        switch (mItemType)
        {
            case gs.ITEM_TYPE.CLUB:
                area = eMOVE_AREA.LOCKERCLUB;
                break;
            case gs.ITEM_TYPE.FASHION:
                area = eMOVE_AREA.LOCKERFASHION;
                break;
            case gs.ITEM_TYPE.USE:
                area = eMOVE_AREA.LOCKERUSE;
                break;
            case gs.ITEM_TYPE.GEM:
                area = eMOVE_AREA.LOCKERCLUB;
                break;
        }
        // 아이템 종류에 맞는 락커로 이동
        UIMoveArea.Instance.GoToMove(area);
    }
    #endregion

    /// <summary>
    /// 구매한 제품으로 추가되는 FashionAbt를 구한다
    /// </summary>
    /// <returns>FashionAbt를 구함</returns>
    private int GetBuyItemFashionAbt()
    {
        // An item with no matching collection set adds 0 points, so the previous and result values
        // both equal abtCollection.
        FashionSet set = FashionSetManager.Instance.GetFashionSet(mItemBase.m_nCollectionABTId);
        // 셋트가 있으면
        if (set != null)
        {
            return set.m_iAbtPoint;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 기존에 가지고있던 아이템들의 FashionAbt를 구한다
    /// </summary>
    /// <returns>FashionAbt를 구함</returns>
    private int GetAllMyFashionAbt()
    {
        // Previous points are the current abtCollection minus the set's points. For example, 120 -
        // 20 = 100, and the result shown is 100 + 20 = 120, which is the current value.
        return RoomManager.Instance.MyPlayer.m_MyInfo.abtCollection - GetBuyItemFashionAbt();
    }
}
