/// <summary>
/// Holds the locker's four tab buttons (club, fashion, use and etc) and registers itself as
/// GolfShopActionMgr.mLockerRightBtnSet. While a bundle downloader is added, or in the
/// TutorialMainMenu scene, the constructor uses the unpressed fashion image as the fashion button's
/// pressed image. It then publishes the club button to UI_LockerGoBtn.ClubBtn, clicks the button
/// for the saved tab (club by default) and restores the saved page. SetCurPage writes the current
/// page back to GolfShopActionMgr, so the next set opens on it. ClicActionkBtn clicks the button
/// for a tab index and ignores any other index.
/// </summary>
public class UI_LockerRightBorderBtnSet2 : UI_ShopRightBorderBtnSetBase
{
	private GuiRightTapBtn mClubBtn;

	private GuiRightTapBtn mFashionBtn;

	private GuiRightTapBtn mUseBtn;

	private GuiRightTapBtn mEtcBtn;

	public UI_LockerRightBorderBtnSet2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		GolfShopActionMgr.Instance.mLockerRightBtnSet = this;
		string imgName = "ios_icon_fashion_click";
		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			imgName = "ios_icon_fashion";
		}
		mClubBtn = new UI_ShopClubTapBtn(this, "ios_icon_club", "ios_icon_club_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_412"), alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH_173_LOCKER_RIGHTBTN);
		mFashionBtn = new UI_ShopFashionTapBtn(this, "ios_icon_fashion", imgName, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_413"), alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH_173_LOCKER_RIGHTBTN);
		mUseBtn = new UI_ShopUseTapBtn(this, "ios_icon_use", "ios_icon_use_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_414"), alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH_173_LOCKER_RIGHTBTN);
		mEtcBtn = new UI_ShopEtcTapBtn(this, "ios_icon_pouch_off", "ios_icon_pouch_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1476"), alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH_173_LOCKER_RIGHTBTN);
		UI_LockerGoBtn.ClubBtn = mClubBtn;
		GuiRightTapBtn guiRightTapBtn;
		switch (GolfShopActionMgr.Instance.mSelectLockerTap)
		{
		case UI_ShopRightBorderBase.TapIndex.CLUB:
			guiRightTapBtn = mClubBtn;
			break;
		case UI_ShopRightBorderBase.TapIndex.FASHION:
			guiRightTapBtn = mFashionBtn;
			break;
		case UI_ShopRightBorderBase.TapIndex.USE:
			guiRightTapBtn = mUseBtn;
			break;
		case UI_ShopRightBorderBase.TapIndex.ETC:
			guiRightTapBtn = mEtcBtn;
			break;
		default:
			guiRightTapBtn = mClubBtn;
			break;
		}
		guiRightTapBtn.ClickAction();
		SetPage(GolfShopActionMgr.Instance.mLockerTapScrollPage);
	}

	protected override void SetCurPage()
	{
		base.SetCurPage();
		GolfShopActionMgr.Instance.mLockerTapScrollPage = mCurPage;
	}

	public void ClicActionkBtn(UI_ShopRightBorderBase.TapIndex index)
	{
		switch (index)
		{
		case UI_ShopRightBorderBase.TapIndex.CLUB:
			mClubBtn.ClickAction();
			break;
		case UI_ShopRightBorderBase.TapIndex.FASHION:
			mFashionBtn.ClickAction();
			break;
		case UI_ShopRightBorderBase.TapIndex.USE:
			mUseBtn.ClickAction();
			break;
		case UI_ShopRightBorderBase.TapIndex.ETC:
			mEtcBtn.ClickAction();
			break;
		}
	}
}
