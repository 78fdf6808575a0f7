/*
 * Drives a single package-shop popup that shows one package of a given kind and starts its
 * purchase. The kinds are account, star, group, fashion, membership, item, trophy, shop in-app and
 * limited. A caller pushes the popup, and OnEnter runs Initialize, which registers it as
 * PackageMananger.curPopup and fills the currency bar. The caller then calls one type-specific
 * initializer, which stores mCurType, the PackageSet and that type's data in fields. OnReflesh
 * replays the matching initializer from those fields, and OnPackageBuy reads the same fields to
 * choose a network request or an in-app purchase. OnUpdate keeps currency and countdown texts
 * current, and OnExit and OnCloseBtn clear the shared state.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using DG.Tweening;
using System;

/// <summary>
/// A UIBase screen whose OnEnter, OnUpdate, OnReflesh and OnExit overrides are driven by the UI
/// manager; the public references below are the widgets that the initializers fill, show or hide.
/// </summary>
public class PackageShopStepPopup : UIBase
{
	#region UI

	/// <summary>
	/// Initialize shows at most one of this and mWarningImg: the image when MyCountry equals "CN",
	/// otherwise this object only for locale index 0.
	/// </summary>
	public GameObject mWarningObj;
	public GameObject mWarningImg;
	/// <summary>
	/// Shown exactly when an initializer is called with recommend set to true.
	/// </summary>
	public GameObject mRecommendObj; // 추천
	/// <summary>
	/// SetDayCheckObj hides this object on every initializer call, whatever the recommend flag.
	/// </summary>
	public GameObject mShowCheckObj;
	/// <summary>
	/// If this toggle is on when OnExit runs, the current package set is passed to
	/// PackageMananger.SaveDayPopupTime.
	/// </summary>
	public Toggle mDayToggle;
	public Image mBg;
	public Image mCharacter;
	public RectTransform mCharacterRect;
	public UIText mName;
	public UIText mEx;
	public UIText mPrice;
	public Image mMoneyIcon;
	public Image mPackageIcon;
	public UIText mListEx1;
	public UIText mListEx2;
	public GameObject mCntObj; // 구매개수
	public GameObject mPeriodObj; // 구매 제한 시간
	/// <summary>
	/// Filled as remaining/total, with the total colored, by the account, star, shop in-app and
	/// limited initializers.
	/// </summary>
	public UIText mRemainCnt; // 남은 구매 개수
	/// <summary>
	/// Written by OnUpdate from the bonus end time or the limited expansion data, or by
	/// LimiteInAppTimer for monthly in-app items; all three share this one text.
	/// </summary>
	public UIText mRemainPeriod; // 구매 제한시간
	public Button mBtn;

	/// <summary>
	/// OnUpdate overwrites these two texts, choosing animated or raw values by mIsPaidMoneyOpen.
	/// </summary>
	public UIText txtStar;
	public UIText txtGP;

	/// <summary>
	/// Paid balances; only written when the money limit check passes in Initialize or while the
	/// paid panel is open.
	/// </summary>
	public UIText txtPayStar;
	public UIText txtPayGP;

	public GameObject mAddMoneyCloseObj;
	public GameObject mAddMoneyOpenObj; // 재화 추가 보이는 버튼


	/// <summary>
	/// Each initializer reloads only the scroll view that belongs to its own package type.
	/// </summary>
	public PackageShopAccountPopupScrollView mAccountScrollView;
	public PackageShopStarPopupScrollView mStarScrollView; // 별 스크롤뷰
	public PackageShopItemPopupScrollView mItemScrollView; // 아이템 스크롤뷰
	public PackageShopMemberShipPopupScrollView mMemberShipScrollView; // 멤버쉽 스크롤뷰
	public PackageShopLimitPopupScrollView mLimitScrollView; // 기간제 스크롤뷰
	public PackageShopGroupPopupScrollView mGroupScrollView; // 그룹 스크롤뷰

	/// <summary>
	/// SetLinkFunction replaces this reference with a newly created prefab instance on each call.
	/// </summary>
	public UIText txtRateInfo; // 인앱확률표 안내글
	/// <summary>
	/// MemberShipInitialize activates this when the package list holds a trophy package that can
	/// still be bought; OnTrophyPopup opens it.
	/// </summary>
	public GameObject mTrophyPopup;

	/// <summary>
	/// Set by FashionInitialize and ItemInitialize; OnPackageBuy uses it for PACKAGE and FASHION
	/// purchases.
	/// </summary>
	private GoodsBase mItemBuyGoods; // 구입하기 위한 GoodsBase

	/// <summary>
	/// Non-null only after StarInitialize gets bonus data; while set, OnUpdate rewrites
	/// mRemainPeriod from its InappEnd.
	/// </summary>
	private BonusItemData mBonusItemData;

	/// <summary>
	/// Kept so OnReflesh can rebuild the same view and OnExit can save the day-popup time for it.
	/// </summary>
	private PackageSet mCurPackageSet;
	/// <summary>
	/// Only updated through SetFreeItem, which returns before assigning it while a free-star button
	/// already exists.
	/// </summary>
	private bool mRecommend;

	/// <summary>
	/// Goods of the PACKAGE view, replayed by OnReflesh.
	/// </summary>
	private GoodsBase mItemGoods;

	/// <summary>
	/// Goods of the FASHION view, replayed by OnReflesh.
	/// </summary>
	private GoodsBase mFashionGoods;

	/// <summary>
	/// mLimitInapp and mLimitGoods come from the two LimitedInitialize overloads; OnReflesh prefers
	/// mLimitInapp when both are set.
	/// </summary>
	private InAppData mLimitInapp;
	private GoodsBase mLimitGoods;
	/// <summary>
	/// Shop ID and money type that OnPackageBuy uses for a LIMITED purchase.
	/// </summary>
	private int mLimitShopID;
	private gs.eMoneyType mLimitMoneyType;
	/// <summary>
	/// Non-null while a limited package is shown; OnUpdate derives the countdown from its mEndTime.
	/// </summary>
	private PackageExpansionData mLimitPakcageExpansionData;

	/// <summary>
	/// Trophy row used by OnPackageBuy for a TROPHY purchase and replayed by OnReflesh.
	/// </summary>
	private InappTrophyShopData mTrophyInapp;

	/// <summary>
	/// In-app data of the SHOPINAPP view; its _eInappType decides between a monthly check-and-buy
	/// and a plain buy.
	/// </summary>
	private InAppData mShopInapp_InappData;
	/// <summary>
	/// Read by LimiteInAppTimer for monthbuyendtime; only assigned for monthly in-app items.
	/// </summary>
	private ShopInAppData mShopInapp_ShopInappData;

	/// <summary>
	/// Both values are recomputed on each OnUpdate from the expansion end time.
	/// </summary>
	private TimeSpan mLimitRemainTimeSpan = new TimeSpan();
	private Double mLimitOneCycleSec;

	/// <summary>
	/// Membership item ID and sale flag, stored so OnReflesh can call MemberShipInitialize again
	/// with the same arguments.
	/// </summary>
	private int mCurMemberShipID;
	private bool mMemberShipSale;

	/// <summary>
	/// Same value as the default itemId of MemberShipInitialize.
	/// </summary>
	public const Int32 MEMBERSHIPID = 33602;

	/// <summary>
	/// Trophy package found by MemberShipInitialize; OnTrophyPopup searches for its trophy again.
	/// </summary>
	private PackageSet mTrophyPackageSet;

	/// <summary>
	/// The floating free-star button, or null; SetFreeItem creates it and OnFreeStar destroys it.
	/// </summary>
	private UIFreeItem m_freeStar; // 무료 별

	/// <summary>
	/// False from OnEnter until Initialize finishes; OnSP and OnGP ignore clicks while it is false.
	/// </summary>
	private bool isInit = false;

    #endregion

    /// <summary>
    /// Selects the branch in OnReflesh and OnPackageBuy; OnExit and OnCloseBtn reset it to NONE.
    /// </summary>
    private PackageSet.ePackageType mCurType = PackageSet.ePackageType.NONE;

	/// <summary>
	/// 팝업이가?
	/// </summary>
	public override bool IsPopup { get { return true; } }

	/// <summary>
	/// isInit is cleared before base.OnEnter, so the currency buttons stay inert until Initialize
	/// completes.
	/// </summary>
	public override void OnEnter()
	{
		isInit = false;

		base.OnEnter();

        Initialize();
	}

	/// <summary>
	/// Set by OnPaidMoneyOpen; Initialize resets it to false.
	/// </summary>
	bool mIsPaidMoneyOpen = false;
	
	/// <summary>
	/// Refreshes the currency texts and, when bonus or limited data is present, the remaining-time
	/// text.
	/// </summary>
	public override void OnUpdate()
	{
		base.OnUpdate ();

		// While the paid panel is closed, the animated Draw values from MoneyActionMgr are shown.
		// When it is open, the player's free and paid balances are shown separately.
		if (!mIsPaidMoneyOpen)
		{
			txtStar.text = Singleton<MoneyActionMgr>.Instance.DrawStar.ToString();
			txtGP.text = Singleton<MoneyActionMgr>.Instance.DrawGP.ToString();
		}
		else
		{
			txtStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star.ToString();
			txtGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney.ToString();
			
			txtPayStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar.ToString();
			txtPayGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney.ToString();
		}

		// 구매 제한시간 표시 갱신
		if (this.mBonusItemData != null)
		{
			// Example: with InappEnd two hours after the current TimeManager time, the span is
			// 2:00:00, and GetStrRemainTime formats it.
			TimeSpan tempTime = this.mBonusItemData.InappEnd - Singleton<TimeManager>.Instance.GetCurrentTime();
			string str = CUtil.Instance.GetStrRemainTime(tempTime);
			this.mRemainPeriod.text = str;
		}

		// Runs after the bonus block, so when both kinds of data exist and m_bTimeCount is true,
		// the limited countdown is the text that stays.
		if (this.mLimitPakcageExpansionData != null)
		{
			// Example: an end time 30 seconds in the past gives -30, which is clamped to 0, so the
			// span shows zero rather than a negative time.
			this.mLimitOneCycleSec = (this.mLimitPakcageExpansionData.mEndTime - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;

			if (this.mLimitOneCycleSec <= 0)
			{
				this.mLimitOneCycleSec = 0;
			}

			this.mLimitRemainTimeSpan = TimeSpan.FromSeconds(this.mLimitOneCycleSec);

			// Without m_bTimeCount the span is still computed but the text is left alone.
			if (this.mLimitPakcageExpansionData.m_bTimeCount)
			{
				// 갱신할시간이 있다.
				string str = CUtil.Instance.GetStrRemainTime(this.mLimitRemainTimeSpan);
				this.mRemainPeriod.text = str;
			}
		}
	}

	/// <summary>
	/// 팝업이 없어질 때 호출된다.
	/// </summary>
	public override void OnExit()
    {
        if(this.mDayToggle.isOn == true)
        {
            Singleton<PackageMananger>.Instance.SaveDayPopupTime(mCurPackageSet);
        }
        
		// Only the bonus, package set, item goods and limited fields are cleared here. The trophy,
		// fashion, shop in-app and membership fields keep their values until an initializer
		// overwrites them.
		this.mBonusItemData = null;

        this.mCurPackageSet = null;

		this.mItemGoods = null;

		this.mLimitInapp = null;
		this.mLimitGoods = null;
		this.mLimitPakcageExpansionData = null;

		// Unregisters the popup so PackageMananger no longer holds a handle to it.
		Singleton<PackageMananger>.Instance.curPopup = null;

		this.mCurType = PackageSet.ePackageType.NONE;

		base.OnExit();
	}

	// 무료 별 버튼
	public void OnFreeStar()
	{
		if (m_freeStar != null)
		{
            Destroy(m_freeStar.gameObject);
			m_freeStar = null;
		}

        Singleton<CNetwork>.Instance.GAME_REQ_EVENT_BALLOON_REWARD();
	}

	/// <summary>
	/// Only flips the flag; the next OnUpdate switches the currency texts accordingly.
	/// </summary>
	public void OnPaidMoneyOpen(bool isOpen)
	{
		mIsPaidMoneyOpen = isOpen;
	}

	/// <summary>
	/// 초기화 함수
	/// </summary>
	protected void Initialize()
	{
		// 팝업을 띄우는 시점에서 팝업 핸들을 넘김
		Singleton<PackageMananger>.Instance.curPopup = this;


		// The CN branch hides the warning link and shows the image; other countries hide the image
		// and show the link only for locale index 0.
		if(string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN")) // 중국일 경우 경고 링크 대신 이미지 표시
		{
			mWarningObj.gameObject.SetActive(false);
			mWarningImg.SetActive(true);
		}
		else
		{
			if(Singleton<LocalizedMgr>.Instance.LocalIndex == 0)
			{
        		mWarningObj.gameObject.SetActive(true);
			}
			else
			{
        		mWarningObj.gameObject.SetActive(false);
			}
			mWarningImg.SetActive(false);
		}

		mIsPaidMoneyOpen = false; // 유료재화 구매또는 캐쉬 구매 시 팝업이 초기화되기 때문에 false 로 변경

		// When CheckMoneyLimit returns true for the server country and locale, free and paid
		// balances are shown separately and the close-state toggle is visible. Otherwise both
		// toggles are hidden and each text shows a sum, for example 100 star plus 20 paidStar
		// shows 120.
		if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
		{
			this.mAddMoneyCloseObj.SetActive(true);
			this.mAddMoneyOpenObj.SetActive(false);

			txtStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star.ToString();
			txtGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney.ToString();

			// 유료재화
			txtPayStar.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar.ToString();
			txtPayGP.text = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney.ToString();
		}
		else
		{
			this.mAddMoneyCloseObj.SetActive(false);	// 일반재화창 닫음
			this.mAddMoneyOpenObj.SetActive(false);		// 유료재화창 닫음

			// 일반재화 + 유료재화 표시
			txtStar.text = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar).ToString();
			txtGP.text = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney).ToString();
		}

		// Marks the end of setup, allowing OnSP and OnGP to act.
		this.isInit = true;
	}

	/// <summary>
	/// 아이템 상점 인앱확률 펑션 생성
	/// </summary>
	/// <param name="aCurPackageSet"></param>
	public void SetLinkFunction(PackageSet aCurPackageSet)
	{
		txtRateInfo = CUtil.Instance.CreateGameObject<UIText>("UIPrefab/PackageShop/textRateInfo", this.gameObject);
		txtRateInfo.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-170f, -240f, 0f);

		txtRateInfo.GetComponent<RectTransform> ().sizeDelta = new Vector2 (500f, 25f);
		txtRateInfo.GetComponent<PackageBottomLink> ().mCurPackageSet = aCurPackageSet;

		txtRateInfo.gameObject.SetActive (aCurPackageSet.mRateInfoLinkActive);
	}

	/// <summary>
	/// Returns at once while a free-star button exists, so at most one is created and mRecommend
	/// keeps its earlier value. Otherwise a new button is created only for a recommended package
	/// when the notice balloon reports an icon to show. It is placed at a random local position
	/// with each coordinate in 0..199, since integer Random.Range excludes its upper bound.
	/// </summary>
	private void SetFreeItem(bool recommend)
	{
		if (m_freeStar != null)
		{
			return;
		}

		mRecommend = recommend;

		if (recommend && Singleton<NoticeManager>.Instance.m_NoticeBallon.IsShowIcon())
        {
			m_freeStar = CUtil.Instance.CreateGameObject<UIFreeItem>("UIPrefab/Common/FreeItem", this.gameObject);
			m_freeStar.SetFreeItem(gs.eREWARD_TYPE.RETURN_BALLON, 0);

			Button _button = m_freeStar.GetComponent<Button>();
			_button.transform.localPosition = new Vector3(UnityEngine.Random.Range(0, 200), UnityEngine.Random.Range(0, 200), 0);
			_button.onClick.AddListener(this.OnFreeStar);
        }
	}

	/// <summary>
	/// Hides the day-check object; the recommend argument has no effect.
	/// </summary>
	private void SetDayCheckObj(bool recommend)
	{
		mShowCheckObj.SetActive(false);
	}
	
	/// <summary>
	/// Rebuilds the current view from the stored fields by calling the initializer that matches
	/// mCurType; NONE and any unlisted type do nothing.
	/// </summary>
	public override void OnReflesh()
	{
		base.OnReflesh();

		if (mCurType == PackageSet.ePackageType.ACCOUNT)
		{
			this.AccountInitialize(this.mCurPackageSet, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.STARSHOP)
		{
			this.StarInitialize(this.mCurPackageSet, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.MEMBERSHIP)
		{
			this.MemberShipInitialize(this.mCurPackageSet, this.mCurMemberShipID, this.mMemberShipSale, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.PACKAGE)
		{
			this.ItemInitialize(this.mCurPackageSet, this.mItemGoods, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.LIMITED)
		{
			// The in-app overload is preferred; if neither limited source was stored, nothing is
			// rebuilt.
			if (this.mLimitInapp != null)
			{
				this.LimitedInitialize(this.mCurPackageSet, this.mLimitInapp, this.mLimitPakcageExpansionData, this.mRecommend);
			}
			else if (this.mLimitGoods != null)
			{
				this.LimitedInitialize(this.mCurPackageSet, this.mLimitGoods, this.mLimitPakcageExpansionData, this.mRecommend);
			}
		}
		else if (mCurType == PackageSet.ePackageType.FASHION)
		{
			this.FashionInitialize(this.mCurPackageSet, this.mFashionGoods, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.TROPHY)
		{
			this.TrophyInitialize(this.mCurPackageSet, this.mTrophyInapp, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.GROUP)
		{
			this.GroupInitialize(this.mCurPackageSet, this.mRecommend);
		}
		else if (mCurType == PackageSet.ePackageType.SHOPINAPP)
		{
			this.ShopInappInitialize(this.mCurPackageSet, this.mShopInapp_InappData, this.mRecommend);
		}
	}

    /// <summary>
    /// Shows the account package and counts first-purchase entries not yet bought. With 5 entries
    /// and 2 bought, the text reads 3/5 with the total colored; if there is no first-purchase data,
    /// mRemainCnt is left unchanged.
    /// </summary>
    public void AccountInitialize(PackageSet packageSet, bool recommend = false)
    {
        this.mCurType = PackageSet.ePackageType.ACCOUNT;
        this.mCurPackageSet = packageSet;

        this.mRecommendObj.SetActive(recommend);

        SetFreeItem(recommend);
        SetDayCheckObj(recommend);

        this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
        this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
        this.mCharacter.SetNativeSize();

        this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);
        
        this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);
        ShopFirstInAppData shopFirstData = Singleton<ShopFirstInAppManager>.Instance.GetShopFirstInAppData();
        if(shopFirstData != null)
        {
            int buyCount = 0;
            for(int i = 0; i < shopFirstData.ItemList.Count; ++i)
            {
                if(shopFirstData.ItemList[i].BuyCheck == false) ++buyCount;
            }
            string cnt = string.Format("{0}/<color=#00baff>{1}</color>", buyCount.ToString(), shopFirstData.ItemList.Count);
            this.mRemainCnt.text = cnt;
        }
        
        this.mAccountScrollView.ReLoadData();
    }

	/// <summary>
	/// Shows the star package and stores bonus data in mBonusItemData so OnUpdate keeps the period
	/// countdown live.
	/// </summary>
	public void StarInitialize(PackageSet packageSet, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.STARSHOP;
		this.mCurPackageSet = packageSet;

		this.mRecommendObj.SetActive(recommend);
		
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);
        
        this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();
		
		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);


		string cntString = string.Empty;

		this.mBonusItemData = Singleton<InappBonusMgr>.Instance.GetBonusItemData();

		if (this.mBonusItemData != null)
		{
			// Example: mLimitedPurchaseCnt 3 and mPurchaseCount 1 give remainCnt 2, shown as 2/3.
			int remainCnt = this.mBonusItemData.mLimitedPurchaseCnt - this.mBonusItemData.mPurchaseCount;

			cntString = string.Format("{0}/<color=#00baff>{1}</color>", remainCnt.ToString(), this.mBonusItemData.mLimitedPurchaseCnt); // 남은 소유물/총 소유가능 물품
		}
		else
		{
			// 예외처리
			this.mCntObj.SetActive(false);
			// Without bonus data, the count and period objects are hidden and the count text is
			// set to empty; with data, this method does not change their visibility.
			this.mPeriodObj.SetActive(false);
		}

		this.mRemainCnt.text = cntString;

		this.mStarScrollView.ReLoadData();
	}

	/// <summary>
	/// Shows a group package; no purchase branch in OnPackageBuy handles GROUP, so purchases come
	/// from the scroll view's own content, if any.
	/// </summary>
	public void GroupInitialize(PackageSet packageSet, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.GROUP;
		this.mCurPackageSet = packageSet;

		this.mRecommendObj.SetActive(recommend);
		
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);

		this.mCntObj.SetActive(false);
		this.mPeriodObj.SetActive(false);

		// Set before ReLoadData so the reload uses this package's index.
		this.mGroupScrollView.mPackageIndex = packageSet.mPackageIndex;
		this.mGroupScrollView.ReLoadData();
	}

	/// <summary>
	/// Shows a fashion set. The price is shown only for goods in the NORMAL shop position, and the
	/// buy button is enabled only when the player lacks the set's type-0 item.
	/// </summary>
	public void FashionInitialize(PackageSet packageSet, GoodsBase goodsBase, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.FASHION;
		this.mCurPackageSet = packageSet;

		this.mFashionGoods = goodsBase;

		this.mRecommendObj.SetActive(recommend);
		
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);
		this.mListEx1.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx3);
		this.mListEx2.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx4);

		this.mCntObj.SetActive(false);
		this.mPeriodObj.SetActive(false);

		this.mItemBuyGoods = goodsBase;

		// The icon is looked up under PackageShop/ first and falls back to Item/ with the same
		// name; the same lookup is repeated in every initializer that shows an icon.
		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite = UIManager.GetSprite(path);
		if (sprite == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite;
		}
		else
		{
			this.mPackageIcon.sprite = sprite;
		}

		// Price widgets are written only for the NORMAL position; otherwise they keep what they
		// last showed.
		if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(goodsBase.m_iGoodsID) == eShopPosition.NORMAL)
		{
			this.mMoneyIcon.gameObject.SetActive(false);
			
			Sprite sprite2 = UIManager.GetMoneySprite(goodsBase.GetInAppData._moneyType);

			if (sprite2 != null)
			{
			    this.mMoneyIcon.gameObject.SetActive(true);

			    UIManager.SetMoneyPriceText(goodsBase.m_ePriceType, Singleton<GoodsManager>.Instance.GetPrice(goodsBase), this.mMoneyIcon, this.mPrice);
				// The label is resized to its preferred width with a fixed height of 64, so the
				// price text fits its content.
				this.mPrice.rectTransform.sizeDelta = new Vector2(this.mPrice.preferredWidth, 64.0f);
			}
			else
			{
			    this.mMoneyIcon.gameObject.SetActive(false);

			    this.mPrice.text = string.Empty;
			}
		}

        // GetItemIdByFashionType(0) picks the set item that decides ownership and thus whether the
        // button is interactable.
        FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetFashionSet(goodsBase.m_iSetID);
        if (Singleton<InvenManager>.Instance.IsHaveItem(fashionSet.GetItemIdByFashionType(0)) == false)
        {
            mBtn.interactable = true;
        }
        else
        {
            mBtn.interactable = false;
        }
    }

	/// <summary>
	/// Shows the membership package and checks whether a trophy package can be offered beside it.
	/// mTrophyPopup and mTrophyPackageSet are reset first, so only the scan below can turn them on.
	/// </summary>
	public void MemberShipInitialize(PackageSet packageSet, int itemId = 33602, bool sale = false, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.MEMBERSHIP;
		this.mCurPackageSet = packageSet;

		this.mCurMemberShipID = itemId;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mCntObj.SetActive(false);
		this.mPeriodObj.SetActive(false);

		this.mTrophyPopup.SetActive(false);
		this.mTrophyPackageSet = null;

		List<PackageSet> packageList = Singleton<PackageMananger>.Instance.GetPackageShopList();

		// Scans the package list for TROPHY entries whose trophy matches an in-app trophy row for
		// the current billing service; when several can be bought, the last match is remembered.
		foreach (var item in packageList)
		{
			if (item.mType == PackageSet.ePackageType.TROPHY)
			{
				//패키지 리스트에 트로피 타입이 있으면 goodsid를 찾아서 일반인앱인지 체크
				GoodsBase gooddsBase = Singleton<GoodsManager>.Instance.GetGoods(item.mShopID);

				// A TROPHY entry whose shop ID maps to regular goods is skipped.
				if (gooddsBase != null)
				{
					continue;
				}

				for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
				{
					//같은 nInappShopID 상태로 서로 다른 식별자를 구분해야함.
					NetMessage.eBILLING_SERVICE_TYPE billType = NetMessage.eBILLING_SERVICE_TYPE.GOOGLE;

					if (string.Equals(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].nTrophyID, item.mItemID))
					{
						XMLUtil.StringToEnum<NetMessage.eBILLING_SERVICE_TYPE>(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].strMarket, ref billType);

						if (Singleton<InAppManager>.Instance.ServiceType == billType)
						{
							TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].nTrophyID);

							// A trophy can be bought when it was never owned (count 0) and IsAble
							// passes, or when it is owned, the current time is past rewardEndTime,
							// and IsAble passes.
							if (trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))
							{
								mTrophyPopup.SetActive(true);
								mTrophyPackageSet = item;
							}
							else if (trophyBase.mTrophyInfo.trophyCount > 0
								&& Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime)
								&& Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))
							{
								mTrophyPopup.SetActive(true);
								mTrophyPackageSet = item;
							}
						}
					}
				}
			}
		}

		// The item ID and sale flag are handed to the scroll view before ReLoadData, so the reload
		// shows the requested membership.
		this.mMemberShipSale = sale;
		
		this.mMemberShipScrollView.m_itemId = itemId;
		this.mMemberShipScrollView.m_Sale = this.mMemberShipSale;
		this.mMemberShipScrollView.ReLoadData();
	}

	/// <summary>
	/// Shows a regular package. The price is shown only for the NORMAL position, and the item
	/// scroll view receives the goods and its lucky-pack settings.
	/// </summary>
	public void ItemInitialize(PackageSet packageSet, GoodsBase goodsBase, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.PACKAGE;
		this.mCurPackageSet = packageSet;

		this.mItemGoods = goodsBase;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);
		
		this.mCntObj.SetActive(false);
		this.mPeriodObj.SetActive(false);

		this.mItemBuyGoods = goodsBase;

		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite = UIManager.GetSprite(path);
		if (sprite == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite;
		}
		else
		{
			this.mPackageIcon.sprite = sprite;
		}
        
		if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(goodsBase.m_iGoodsID) == eShopPosition.NORMAL)
		{
			this.mMoneyIcon.gameObject.SetActive(false);

			Sprite sprite2 = UIManager.GetMoneySprite(goodsBase.GetInAppData._moneyType);
			if (sprite2 != null)
			{
			    this.mMoneyIcon.gameObject.SetActive(true);

			    UIManager.SetMoneyPriceText(goodsBase.m_ePriceType, Singleton<GoodsManager>.Instance.GetPrice(goodsBase), this.mMoneyIcon, this.mPrice);
				this.mPrice.rectTransform.sizeDelta = new Vector2(this.mPrice.preferredWidth, 64.0f);
			}
			else
			{
			    this.mMoneyIcon.gameObject.SetActive(false);

			    this.mPrice.text = string.Empty;
			}
		}

		// Lucky-pack flag and count come from PackageExpansionManager by goods ID and must be set
		// before ReLoadData.
		this.mItemScrollView.mIsLuckyPack = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(goodsBase.m_iGoodsID);
		this.mItemScrollView.mLuckyItemCnt = Singleton<PackageExpansionManager>.Instance.GetLuckyPackShopIDListCount(goodsBase.m_iGoodsID);

		this.mItemScrollView.mGoods = goodsBase;
		this.mItemScrollView.ReLoadData();
	}

	/// <summary>
	/// Shows a trophy in-app package. The button starts enabled and is disabled unless the trophy
	/// meets the same buyable rule as in MemberShipInitialize.
	/// </summary>
	public void TrophyInitialize(PackageSet packageSet, InappTrophyShopData inappShopData, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.TROPHY;
		this.mCurPackageSet = packageSet;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mTrophyInapp = inappShopData;

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);
		this.mListEx1.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx3);
		this.mListEx2.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx4);

		this.mMoneyIcon.gameObject.SetActive(false);

		this.mBtn.interactable = true;

		// The price text is the store price name from InAppManager; when no in-app data matches
		// nInappShopID, the price text keeps its previous value.
		InAppData inapp = Singleton<InAppManager>.Instance.GetInAppData(inappShopData.nInappShopID);

		if (inapp != null)
		{
			this.mMoneyIcon.gameObject.SetActive(false);

			string strPriceName = string.Empty;

			Singleton<InAppManager>.Instance.GetPrice(inapp, out strPriceName);

			this.mPrice.text = strPriceName;
		}

		bool isLucky = false;
		
		if (inapp != null && Singleton<PackageExpansionManager>.Instance.IsLuckyPack(inapp._nShopId))
		{
			isLucky = true;
		}

		TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(inappShopData.nTrophyID);

		// The two empty branches leave the button enabled in the buyable cases; every other state
		// falls to the final else and disables it.
		if (trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))
		{
		}
		else if (trophyBase.mTrophyInfo.trophyCount > 0
			&& Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime)
			&& Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))
		{
		}
		else
		{
			this.mBtn.interactable = false;
		}

        this.mCntObj.SetActive(false);
		this.mPeriodObj.SetActive(false);
		
		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite = UIManager.GetSprite(path);
		if (sprite == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite;
		}
		else
		{
			this.mPackageIcon.sprite = sprite;
		}
	}


	/// <summary>
	/// Shows an in-app shop package. The money icon and store price name come from the in-app data,
	/// and the count shows whether a monthly purchase is currently possible.
	/// </summary>
	public void ShopInappInitialize(PackageSet packageSet, InAppData shopInappData, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.SHOPINAPP;
		this.mCurPackageSet = packageSet;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mShopInapp_InappData = shopInappData;

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);
		this.mListEx1.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx3);
		this.mListEx2.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx4);

		this.mMoneyIcon.gameObject.SetActive(false);

		string strPrice = string.Empty;
		string strPriceName = string.Empty;

		Singleton<InAppManager>.Instance.GetPrice(shopInappData, out strPriceName, out strPrice);

		Sprite sprite = UIManager.GetMoneySprite(shopInappData._moneyType);
		if (sprite != null)
		{
			this.mMoneyIcon.gameObject.SetActive(true);
			this.mMoneyIcon.sprite = sprite;
		}
		else
		{
			this.mMoneyIcon.gameObject.SetActive(false);
		}
		this.mPrice.text = strPriceName;

		bool isLucky = false;

		if (Singleton<PackageExpansionManager>.Instance.IsLuckyPack(shopInappData._nShopId))
		{
			isLucky = true;
		}

		// For monthly items it loads ShopInAppData and restarts LimiteInAppTimer; stopping by name
		// first keeps a single timer running on this popup.
		if (shopInappData._eInappType == NetMessage.eINAPP_TYPE.MONTH_BUY)
		{
			this.mShopInapp_ShopInappData = Singleton<InAppManager>.Instance.GetShopInAppData();

			this.StopCoroutine("LimiteInAppTimer");
			this.StartCoroutine("LimiteInAppTimer");

			this.mPeriodObj.SetActive(true);
		}

		this.mCntObj.SetActive(true);

		string cntString = string.Empty;

		// IsInAppMonthBuy true shows 1/1 and enables the button; false shows 0/1 and disables it.
		if (Singleton<InAppManager>.Instance.IsInAppMonthBuy())
		{
			this.mBtn.interactable = true;
			cntString = string.Format("{0}/<color=#00baff>{1}</color>", 1, 1);
		}
		else
		{
			this.mBtn.interactable = false;
			cntString = string.Format("{0}/<color=#00baff>{1}</color>", 0, 1);
		}

		this.mRemainCnt.text = cntString;

		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite2 = UIManager.GetSprite(path);
		if (sprite2 == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite2 = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite2;
		}
		else
		{
			this.mPackageIcon.sprite = sprite2;
		}
	}

	/// <summary>
	/// In-app overload of the limited view: mLimitShopID is the in-app shop ID, and mLimitMoneyType
	/// is MONEY_BILLING.
	/// </summary>
	public void LimitedInitialize(PackageSet packageSet, InAppData inappData, PackageExpansionData packageExpansionData, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.LIMITED;
		this.mCurPackageSet = packageSet;

		this.mLimitPakcageExpansionData = packageExpansionData;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mLimitInapp = inappData;

		this.mLimitShopID = inappData._nShopId;
		this.mLimitMoneyType = eMoneyType.MONEY_BILLING;

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);

		this.mMoneyIcon.gameObject.SetActive(false);

		this.mBtn.interactable = true;

		LimitPackgeRemainData remainData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(inappData._nShopId);
		// A remaining count of 0 or more shows remaining/max from the expansion data and disables
		// the button at 0, for example 2/5; a negative count hides the counter.
		if (remainData.m_nPlayerPackageRemainCount >= 0 && remainData.m_nPlayerPackageRemainCount != -1)
		{
			if (remainData.m_nPlayerPackageRemainCount == 0)
			{
				this.mBtn.interactable = false;
			}

			this.mCntObj.SetActive(true);
			string cnt = string.Format("{0}/<color=#00baff>{1}</color>", remainData.m_nPlayerPackageRemainCount.ToString(), packageExpansionData.m_nPlayerPackageMaxRemainCount.ToString());
			this.mRemainCnt.text = cnt;
		}
		else
		{
			this.mCntObj.SetActive(false);
		}

        // This overload always hides the period object, while the goods overload shows it when
        // m_bTimeCount is set.
        this.mPeriodObj.SetActive(false);

		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite2 = UIManager.GetSprite(path);
		if (sprite2 == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite2 = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite2;
		}
		else
		{
			this.mPackageIcon.sprite = sprite2;
		}

		string strPrice = string.Empty;
		string strPriceName = string.Empty;

		Singleton<InAppManager>.Instance.GetPrice(inappData, out strPriceName, out strPrice);

		this.mPrice.text = strPriceName;

		bool isLucky = false;

		if (Singleton<PackageExpansionManager>.Instance.IsLuckyPack(inappData._nShopId))
		{
			isLucky = true;
		}
		
		// If the shop ID maps to goods, the scroll view is filled from them only when m_iSetID is
		// 0; otherwise it is left as it was. Without goods, the in-app data itself is passed.
		int luckyIdCount = Singleton<PackageExpansionManager>.Instance.GetLuckyPackShopIDListCount(inappData._nShopId);

		GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods(inappData._nShopId);

		if (goodsBase != null)
		{
			if (goodsBase.m_iSetID == 0) // 의상세트 아이디가 0이면 일반 상품인 경우
			{
				this.mLimitScrollView.mIsLuckyPack = isLucky;
				this.mLimitScrollView.mLuckyItemCnt = luckyIdCount;

				this.mLimitScrollView.mGoods = goodsBase;
				this.mLimitScrollView.ReLoadData();
			}
		}
		else
		{
			this.mLimitScrollView.mIsLuckyPack = isLucky;
			this.mLimitScrollView.mLuckyItemCnt = luckyIdCount;

			this.mLimitScrollView.mInapp = inappData;
			this.mLimitScrollView.ReLoadData();
		}
	}

	/// <summary>
	/// Goods overload of the limited view: the goods' ID and money type are stored for
	/// OnPackageBuy, and the period object follows m_bTimeCount.
	/// </summary>
	public void LimitedInitialize(PackageSet packageSet, GoodsBase goodsBase, PackageExpansionData packageExpansionData, bool recommend = false)
	{
		this.mCurType = PackageSet.ePackageType.LIMITED;
		this.mCurPackageSet = packageSet;

		this.mLimitPakcageExpansionData = packageExpansionData;

		this.mRecommendObj.SetActive(recommend);
		SetFreeItem(recommend);
		SetDayCheckObj(recommend);

		this.mLimitGoods = goodsBase;

		this.mLimitShopID = goodsBase.m_iGoodsID;
		this.mLimitMoneyType = goodsBase.GetInAppData._moneyType;

		this.mBg.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupBgImg);
		this.mCharacter.sprite = UIManager.GetSprite("PackageShop/" + packageSet.mPopupCharacterImg);
		this.mCharacter.SetNativeSize();

		this.mName.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageName);

		this.mEx.text = LocalizedMgr.Instance.GetLocalText(packageSet.mPackageEx2);

		this.mBtn.interactable = true;

		// Same counter rule as the in-app overload: a negative remaining count hides the counter,
		// and 0 disables the button.
		LimitPackgeRemainData remainData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(goodsBase.m_iGoodsID);
		if (remainData.m_nPlayerPackageRemainCount >= 0 && remainData.m_nPlayerPackageRemainCount != -1)
		{
			if (remainData.m_nPlayerPackageRemainCount == 0)
			{
				this.mBtn.interactable = false;
			}

			this.mCntObj.SetActive(true);
			string cnt = string.Format("{0}/<color=#00baff>{1}</color>", remainData.m_nPlayerPackageRemainCount.ToString(), packageExpansionData.m_nPlayerPackageMaxRemainCount.ToString());
			this.mRemainCnt.text = cnt;
		}
		else
		{
			this.mCntObj.SetActive(false);
		}

		if (packageExpansionData.m_bTimeCount)
		{
            this.mPeriodObj.SetActive(true);
		}
		else
		{
            this.mPeriodObj.SetActive(false);
		}

		string path = string.Format("{0}{1}", "PackageShop/", packageSet.mIconImg);
		Sprite sprite2 = UIManager.GetSprite(path);
		if (sprite2 == null)
		{
			path = string.Format("{0}{1}", "Item/", packageSet.mIconImg);
			sprite2 = UIManager.GetSprite(path);

			this.mPackageIcon.sprite = sprite2;
		}
		else
		{
			this.mPackageIcon.sprite = sprite2;
		}
		
		// The price is written only for goods in the LIMIT or LIMITSHOP position.
		if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(goodsBase.m_iGoodsID) == eShopPosition.LIMIT
			|| Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(goodsBase.m_iGoodsID) == eShopPosition.LIMITSHOP)
		{
			this.mMoneyIcon.gameObject.SetActive(false);

			Sprite sprite = UIManager.GetMoneySprite(goodsBase.GetInAppData._moneyType);
			if (sprite != null)
			{
			    this.mMoneyIcon.gameObject.SetActive(true);

			    UIManager.SetMoneyPriceText(goodsBase.m_ePriceType, Singleton<GoodsManager>.Instance.GetPrice(goodsBase), this.mMoneyIcon, this.mPrice);
				this.mPrice.rectTransform.sizeDelta = new Vector2(this.mPrice.preferredWidth, 64.0f);
			}
			else
			{
			    this.mMoneyIcon.gameObject.SetActive(false);

			    this.mPrice.text = string.Empty;
			}
		}

		this.mLimitScrollView.mIsLuckyPack = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(goodsBase.m_iGoodsID);
		this.mLimitScrollView.mLuckyItemCnt = Singleton<PackageExpansionManager>.Instance.GetLuckyPackShopIDListCount(goodsBase.m_iGoodsID);

		this.mLimitScrollView.mGoods = goodsBase;
		this.mLimitScrollView.ReLoadData();
	}

	/// <summary>
	/// Buys according to mCurType. The MEMBERSHIP, ACCOUNT, STARSHOP, GROUP and NONE types send
	/// nothing from here.
	/// </summary>
	public void OnPackageBuy()
	{
		// 만약 한정판 이면
		if (this.mCurType == PackageSet.ePackageType.LIMITED)
		{
			// When limited goods exist, ErrorCheck for a count of 1 must return NONE or the
			// purchase stops; an in-app-only limited package has no goods and skips this check.
			if (this.mLimitGoods != null && UIManager.Instance.ErrorCheck(this.mLimitGoods, true, 1) != eErrorType.eErrorType_NONE)
			{
				return;
			}

			// Set before any request; it becomes null for an in-app-only limited package.
			GolfShopActionMgr.Instance.Goods = this.mLimitGoods;

			// Order of choice: registered limited expansion data sends a stock request first.
			// Otherwise, goods in the NORMAL category or flagged as a package use PACKAGE_BUY, and
			// other goods use USE_BUY. With no goods at all, the in-app purchase is started.
			if (Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData(this.mLimitShopID) != null)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_STOCK(this.mLimitShopID);
			}
			else if (this.mLimitGoods != null)
			{
				if (this.mLimitGoods.m_eBuyCategory == gs.BUY_CATEGORY_TYPE.NORMAL || this.mLimitGoods.m_bPackage)
				{
					Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(this.mLimitGoods.m_iGoodsID);
				}
				else
				{
					// The stored money type is sent as a single byte.
					Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY(this.mLimitGoods.m_iGoodsID, (byte)this.mLimitMoneyType);
				}
			}
			else
			{
				Singleton<InAppManager>.Instance.BuyItem(this.mLimitShopID, false);
			}
		}
		else if (this.mCurType == PackageSet.ePackageType.PACKAGE || this.mCurType == PackageSet.ePackageType.FASHION)
		{
			if (this.mItemBuyGoods == null)
			{
				return;
			}

			if (UIManager.Instance.ErrorCheck(this.mItemBuyGoods, true, 1) != eErrorType.eErrorType_NONE)
			{
				return;
			}

			GolfShopActionMgr.Instance.Goods = this.mItemBuyGoods;

			// Same order of choice as the limited branch, but keyed by the selected goods ID and
			// using the goods' own money type.
			if (Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData(this.mItemBuyGoods.m_iGoodsID) != null)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_STOCK(this.mItemBuyGoods.m_iGoodsID);
			}
			else if (this.mItemBuyGoods != null)
			{
				if (this.mItemBuyGoods.m_eBuyCategory == gs.BUY_CATEGORY_TYPE.NORMAL || this.mItemBuyGoods.m_bPackage)
				{
					Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(this.mItemBuyGoods.m_iGoodsID);
				}
				else
				{
					Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY(this.mItemBuyGoods.m_iGoodsID, (byte)this.mItemBuyGoods.GetInAppData._moneyType);
				}
			}
			else
			{
				Singleton<InAppManager>.Instance.BuyItem(this.mItemBuyGoods.m_iGoodsID, false);
			}
		}
		else if (this.mCurType == PackageSet.ePackageType.TROPHY)
		{
			// Uses the trophy row stored by TrophyInitialize.
			Singleton<InAppManager>.Instance.BuyItem(this.mTrophyInapp.nInappShopID, false);
		}
		else if (this.mCurType == PackageSet.ePackageType.SHOPINAPP)
		{
			// Monthly items go through CheckAndBuyItem with their type; any other in-app type is
			// bought directly.
			if (this.mShopInapp_InappData._eInappType == NetMessage.eINAPP_TYPE.MONTH_BUY)
			{
				Singleton<InAppManager>.Instance.CheckAndBuyItem(this.mShopInapp_InappData._eInappType, this.mShopInapp_InappData._nShopId);
			}
			else
			{
				Singleton<InAppManager>.Instance.BuyItem(this.mShopInapp_InappData._nShopId, false);
			}
		}
	}

    /// <summary>
    /// Repeats the trophy search from MemberShipInitialize for the remembered package set. It
    /// pushes a new single-item popup, set up by TrophyInitialize, for each row that can be bought;
    /// nothing happens if the set is null or maps to regular goods.
    /// </summary>
    public void OnTrophyPopup()
	{
		if (this.mTrophyPackageSet != null)
		{
			//패키지 리스트에 트로피 타입이 있으면 goodsid를 찾아서 일반인앱인지 체크
			GoodsBase gooddsBase = Singleton<GoodsManager>.Instance.GetGoods(mTrophyPackageSet.mShopID);

			if (gooddsBase != null)
			{
				return;
			}

			for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
			{
				//같은 nInappShopID 상태로 서로 다른 식별자를 구분해야함.
				NetMessage.eBILLING_SERVICE_TYPE billType = NetMessage.eBILLING_SERVICE_TYPE.GOOGLE;

				if (string.Equals(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].nTrophyID, mTrophyPackageSet.mItemID))
				{
					XMLUtil.StringToEnum<NetMessage.eBILLING_SERVICE_TYPE>(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].strMarket, ref billType);

					if (Singleton<InAppManager>.Instance.ServiceType == billType)
					{
						TrophyBase trophyBase = Singleton<TrophyMgr>.Instance.GetInfo(Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i].nTrophyID);

						if (
							(trophyBase.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId)) ||
							(trophyBase.mTrophyInfo.trophyCount > 0 && Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophyBase.mTrophyInfo.rewardEndTime) && Singleton<TrophyShopMgr>.Instance.IsAble(trophyBase.mTrophyInfo.trophyId))
							)
						{
							var packageShop = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
							packageShop.TrophyInitialize(mTrophyPackageSet, Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i], false);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 아이템 정보창 및 암시장 정보창
	/// 오픈
	/// </summary>
	/// <param name="item"></param>
	/// <param name="pos"></param>
	public void CallIteminfo(ItemBase item, Vector3 pos, InfinityScrollView scrollView = null) // Call 되는 시점의 부모자식 계층 관계를 체크를 한 다음 클릭된 버튼의 왼쪽 위치 값 그대로 팝업을 만들어줌
	{
		// Passed to CreateItemDesc; only the group/account branch sets it to true.
		bool alpha = false;

		// Shifts the click position by the scroll offset and content center so the description
		// follows scrolled content. The checks run in order, so mItemScrollView applies whenever
		// it is assigned. The group/account branch applies only when the item and limit views are
		// both null and a scrollView is passed; it moves the position up 14 and adds half the
		// content center x.
		if (mItemScrollView != null)
		{
			pos.y += mItemScrollView.ScrollView.ContentsRectTransform.anchoredPosition.y;
			pos.x += mItemScrollView.ScrollView.ContentsRectTransform.rect.center.x;
		}
		else if(mLimitScrollView != null)
		{
			pos.y += mLimitScrollView.ScrollView.ContentsRectTransform.anchoredPosition.y;
			pos.x += mLimitScrollView.ScrollView.ContentsRectTransform.rect.center.x;
		}
		else if (mGroupScrollView != null || mAccountScrollView != null)
		{
			if (scrollView != null)
			{
				pos.y -= 14.0f;
				pos.x += (scrollView.ContentsRectTransform.rect.center.x * 0.5f);
				alpha = true;
			}
		}

		// The description is created under this popup's object, so DestroyItemDescription can
		// remove it through the same parent.
		UIManager.Instance.CreateItemDesc(this.gameObject, item, pos, alpha);
	}

	/// <summary>
	/// 아이템 정보창 및 암시장 정보창
	/// 닫기
	/// </summary>
	public void DestroyItemDescription()
	{
		UIManager.Instance.DestroyItemDesc(this.gameObject);
	}

	/// <summary>
	/// Offsets the position by the membership scroll view's scroll offset and content center, the
	/// same way as for items.
	/// </summary>
	public void CallMemberShipinfo(VIPEffectData data, Vector3 pos)
	{
		pos.y += mMemberShipScrollView.ScrollView.ContentsRectTransform.anchoredPosition.y;
		pos.x += mMemberShipScrollView.ScrollView.ContentsRectTransform.rect.center.x;

		UIManager.Instance.CreateMemberShipDesc(this.gameObject, data, pos);
	}

	public void DestroyMemberShipDescription()
	{
		UIManager.Instance.DestroyMemberShipDesc(this.gameObject);
	}

    public void OnWarning()
    {
        // Opens the URL stored as the localized text for this key.
        Application.OpenURL(LocalizedMgr.Instance.GetLocalText ("SOURCECODE_1935")); //영상 링크
    }

    /// <summary>
    /// Pops the popup, clears the registration and type, and reopens the in-app category if
    /// NextInappOpen was set, then resets that flag. It then restores the shop's stored goods into
    /// GolfShopActionMgr and refreshes the right border when one exists.
    /// </summary>
    public void OnCloseBtn()
    {
		Pop(true);

		// 팝업 끄기 되면 curPopup 초기화
		Singleton<PackageMananger>.Instance.curPopup = null;

		this.mCurType = PackageSet.ePackageType.NONE;

		// 인앱 중 특가상품 닫으면 현재 보고 있던 인앱 탭 열기
		if (Singleton<PackageMananger>.Instance.NextInappOpen == true)
		{
			// Reopens the category the player was viewing, from InAppManager.eSelectCategory.
			Singleton<InAppManager>.Instance.InAppOpen(Singleton<InAppManager>.Instance.eSelectCategory, 0, false);
			Singleton<PackageMananger>.Instance.NextInappOpen = false;
		}

		// Undoes the Goods value that OnPackageBuy may have set, restoring the shop's own
		// selection.
		GolfShopActionMgr.Instance.Goods = Singleton<PackageMananger>.Instance.curShopGoodsBase;
		if(GolfShopActionMgr.Instance.ShopRightBorder != null)
        	GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
    }

    // 별
    public void OnSP()
    {
		if(this.isInit == false)
		{
			return;
		}

		// 튜토리얼 아님 & 다운받을게 남아있을때 상점 이동 막음
		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() == true || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			return;
		}

		Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, 0, true);
	}

    // 지엠
    public void OnGP()
    {
		if(this.isInit == false)
		{
			return;
		}

		// 튜토리얼 아님 & 다운받을게 남아있을때 상점 이동 막음
		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() == true || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			return;
		}

        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, 0, true);
	}

	/// <summary>
	/// Updates the period text every 0.1 real-time seconds, unaffected by Time.timeScale, until
	/// monthbuyendtime passes. The time is measured against the device clock through DateTime.Now,
	/// not TimeManager. When the time runs out, it asks the UI manager to refresh.
	/// </summary>
	private IEnumerator LimiteInAppTimer()
	{
		while (true)
		{
			TimeSpan remaintime = this.mShopInapp_ShopInappData.monthbuyendtime - System.DateTime.Now;
			// A negative span means the month purchase window has ended, so the loop exits to the
			// refresh.
			if (remaintime.TotalSeconds < 0)
			{
				break;
			}

			this.mRemainPeriod.text = CUtil.Instance.GetRemainTimeString(this.mShopInapp_ShopInappData.monthbuyendtime);
			yield return new WaitForSecondsRealtime(0.1f);
		}

		UIManager.Instance.OnReflesh();
		yield break;
	}
}
