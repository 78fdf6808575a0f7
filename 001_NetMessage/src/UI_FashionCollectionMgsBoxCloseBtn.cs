/*
 * Holds three buttons for the fashion-collection message box. The close button shows the lobby
 * banner again and removes the message box. The stat button selects the stat menu, clears the
 * fever point difference, closes the chance-shop result and raises the my-info UI event. The
 * locker button closes the box, ends any running item experience and picks a locker tab from its
 * item type. It then destroys the canvas and either raises the collection event inside the
 * MainMenu scene or reserves an event and loads the main menu scene.
 */
using UnityEngine;

public class UI_FashionCollectionMgsBoxCloseBtn : Gui2ImgBtn
{
	public UI_FashionCollectionMgsBoxCloseBtn(
											  GuiControl parent, 
											  string imgName, 
											  string downImage, 
											  TextureMgr.AlignOPT alignOpt, 
											  float marginx,
											  float marginy
											 ) : base(	parent, imgName, downImage,
														alignOpt, marginx, marginy, 
														ConstEHeader.EHTYPE.Event_OPEN_REWARD_MSGBOX, 
														1.0f)
	{
	}
	
	public override void ClickAction()
	{
		UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);
		CUtil.Instance.RemoveMessageBox();
	}
}

public class UI_FashionCollectionMsgBoxStatMoveBtn : Gui2ImgTextBtn
{
	public UI_FashionCollectionMsgBoxStatMoveBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, gs.ITEM_TYPE eType = gs.ITEM_TYPE.ITEM_FASHION)
	: base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.Event_OPEN_REWARD_MSGBOX, 0.8f)
	{
	}
	
	public override void ClickAction()
	{
		// The menu choice is stored before UIEvent is called, so it is already in place when that
		// event is handled.
		Singleton<MyInfoActionMgr>.Instance.mSelectMenu = MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_STAT;
		Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0;
		Singleton<ChanceShopDataManager>.Instance.ResultClose();
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.Event_GotoMyInfoUI, "aaavvv");
    }
}

public class UI_FashionCollectionMgsBoxLockerMoveBtn : Gui2ImgTextBtn
{
	gs.ITEM_TYPE	mItemType;
	public UI_FashionCollectionMgsBoxLockerMoveBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, gs.ITEM_TYPE eType = gs.ITEM_TYPE.ITEM_FASHION)
	: base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.Event_OPEN_REWARD_MSGBOX, 0.8f)
	{
		// The item type defaults to ITEM_FASHION and decides which locker tab the click selects.
		mItemType = eType;
	}
	
	public override void ClickAction()
	{
		CUtil.Instance.RemoveMessageBox();
		if (Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
		{
			Singleton<ItemExperienceManager>.Instance.CloseItemExperience(false);
		}
		Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0;

		// Club and place-card items both select the CLUB tab. Any other item type leaves
		// mSelectLockerTap unchanged.
		switch(mItemType)
		{
			case gs.ITEM_TYPE.ITEM_CLUB: GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB; break;
			case gs.ITEM_TYPE.ITEM_FASHION: GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.FASHION; break;
			case gs.ITEM_TYPE.ITEM_USE: GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.USE; break;
			case gs.ITEM_TYPE.ITEM_PLACECARD: GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB; break;
		}

		// Every control on the canvas is destroyed before navigation starts.
		GuiManager.Instance.Canvas.DestroyAll();

		//!< 현재 패션라커 위에 있으면 갱신만 시켜주고 그외에는 라커에서 시작
		if (CSceneMgr.Instance.CurrentScene.SceneResourceName == "MainMenu")
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.Event_GotoMyCollectionUI, "aaavvv");
		}
		else
		{
			// Outside MainMenu, navigation is deferred: ReserveEvent is recorded and the main menu
			// scene is loaded instead of raising the UI event directly.
			SceneMainMenu.ReserveEvent = 2;
			CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
		}

		// ResultClose runs last, after navigation has been started on either path.
		Singleton<ChanceShopDataManager>.Instance.ResultClose();
	}

	protected override Color GetTextColor()
	{
		return ( mMouseDown ? Color.white : mTextColor );
	}
}
