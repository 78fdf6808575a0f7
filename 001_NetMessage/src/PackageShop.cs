/*
 * Runs a popup package shop with two tabs, limited and normal. OnEnter publishes the scroll view
 * through a static field, then sets up the new-item marks, the warning widgets and the title, and
 * asks PackageMananger for the shop data. Switching tabs, or OnReflesh, goes through ListCheck.
 * ListCheck turns on the matching toggle and reloads the shared scroll view with the current tab.
 */
using UnityEngine;
using UnityEngine.UI;
public class PackageShop : UIBase
{
	private PackageSet.ePackageTapCategory mCurTab;
	/// <summary>
	/// ListCheck reads this static reference and not mScrollView, so the static has to be assigned
	/// before any reload.
	/// </summary>
	public static PackageShopScrollView PackageShopScrollView;
	public PackageShopScrollView mScrollView;
	public GameObject mWarningObj;
	public GameObject mWarningImg;
	public Image mTitle;
	public Toggle[] m_toggle = new Toggle[2];
	public GameObject[] mNewMark = new GameObject[2];
	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}
	public override void OnEnter()
	{
		base.OnEnter ();
		// Points the scroll view's messages at this shop's GameObject.
		mScrollView.ScrollView.MessageObj = gameObject;
		PackageShopScrollView = mScrollView;
		Initalize ();
	}
	public override void OnUpdate()
	{
		base.OnUpdate ();
	}
	public override void OnExit()
	{
		// Sets the engine game state back to GAMESTATE_NONE before the base class tears the popup
		// down.
		CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_NONE;
		base.OnExit ();
	}
	public override void OnReflesh()
	{
		base.OnReflesh ();
		ListCheck ();
	}
	protected void Initalize()
	{
		// The shop always opens on the limited tab, even if normal was picked last time.
		mCurTab = PackageSet.ePackageTapCategory.LIMITED;

		bool LimitRedDot = Singleton<PackageMananger>.Instance.GetNewMark("Limited");
		mNewMark[0].SetActive(LimitRedDot);

		bool NormalRedDot = Singleton<PackageMananger>.Instance.GetNewMark("Normal");
		mNewMark[1].SetActive(NormalRedDot);

		// When MyCountry equals "CN", only the warning image is shown. In every other case the
		// image is hidden, and the warning object is shown only when LocalIndex is 0.
		if(string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN"))
		{
			mWarningObj.gameObject.SetActive(false);
			mWarningImg.SetActive(true);
		}
		else
		{
			if (0 == Singleton<LocalizedMgr>.Instance.LocalIndex)
			{
				mWarningObj.gameObject.SetActive(true);
			}
            else
            {
                mWarningObj.gameObject.SetActive(false);
            }
			mWarningImg.SetActive(false);
		}

		if (null != mTitle)
		{
			mTitle.sprite = UIManager.GetLocalizeSprite ("PackageShop/ios_package_main_title");
		}

		// The shop request is sent last, once the tab and all widgets are already set.
		Singleton<PackageMananger>.Instance.PackageShopReq (this, false, false);
	}
	public void OnLimited()
	{
		// The early return skips a reload when the tab that is already shown is pressed again.
		// OnNormal does the same.
		if (PackageSet.ePackageTapCategory.LIMITED == mCurTab)
			return;

		mCurTab = PackageSet.ePackageTapCategory.LIMITED;
		ListCheck ();
	}
	public void OnNormal()
	{
		if (PackageSet.ePackageTapCategory.NORMAL == mCurTab)
			return;

		mCurTab = PackageSet.ePackageTapCategory.NORMAL;
		ListCheck ();
	}
	public void ListCheck()
	{
		// The toggle is indexed by the tab's integer value minus one. With the default two-element
		// array, a value outside 1 to 2 throws IndexOutOfRangeException.
		m_toggle [(int)mCurTab - 1].isOn = true;

		PackageShopScrollView.mCurTab = mCurTab;
		PackageShopScrollView.ReLoadData (false);
	}
	public void OnWarning()
	{
		Application.OpenURL (Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_1935", false));
	}
}
