/*
 * Builds the gift-shop panel for one friend's data. It registers itself and the friend with the
 * shared InAppGiftManager, then adds a side tab control and a scrolling list of gift entries. Tab
 * clicks arrive here as STARBtn or GPBtn events, which switch the manager's current category and
 * refresh the list. Draw paints the background, then a warning that depends on country and
 * language, then the children.
 */
using UnityEngine;


public class UI_GiftShop : GuiControl
{
	/// <summary>
	/// Background texture; its width and height also set this panel's size in the constructor.
	/// </summary>
	private TexInfo mBg;
	private FriendData mFriendData;
	private UI_InAppGiftPageBtnSet mBtnSet;
	private string mWarningText;
	private TexInfo mWarningImg;

	public UI_GiftShop(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
	{
		mBg = TaiManager.Instance.GetInfo("ios_img_post_inapp_bg");

		mFriendData = data;

		OriginalInfo refInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBg.Width, mBg.Height);

		Init(parent, refInfo);

		// The category is set before the list control and the side tabs are created, so the list
		// starts on the SP category, matching the STAR tab that the side control selects first.
		Singleton<InAppGiftManager>.Instance.CurCategory = InAppData.eCategory.CATEGORY_SP;

		{
			// Registers this panel and the friend with the shared manager; onDestroy clears the
			// flag and the panel reference again.
			Singleton<InAppGiftManager>.Instance.IsInAppGiftUI = true;
			Singleton<InAppGiftManager>.Instance.mGiftShop = this;
			Singleton<InAppGiftManager>.Instance.mFriendData = data;
		}

		new UI_GiftShopSideBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 20f, 20f);
		mBtnSet = new UI_InAppGiftPageBtnSet(this, TextureMgr.AlignOPT.LEFT_TOP, 220f, 30f, 580f, 323f, 86f);

		mWarningText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1933", false);
		mWarningImg = TaiManager.Instance.GetInfo("zhcn_consume_text");

		// Same country and language test as in Draw, so the warning button appears exactly when
		// the warning text is drawn.
		if (string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN") == false)
		{
			if (Singleton<LocalizedMgr>.Instance.LocalIndex == 0)
			{
				new UI_WarningButton(this, TextureMgr.AlignOPT.RIGHT_BOT, 20f, 10f, 0.7f);
			}
		}
	}
	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo(mBg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		if ( string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN"))
		{
			TextureMgr.Instance.DrawInfo(mWarningImg, mRect.x + 194f * GuiControl.SCALE, mRect.yMax - 12f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_BOT);
		}
		else {
			if ( Singleton<LocalizedMgr>.Instance.LocalIndex == 0 )
			{
				TextureMgr.Instance.DrawFont("font20", mRect.x + 194f * GuiControl.SCALE, mRect.yMax - 6 * GuiControl.SCALE, mWarningText, Color.black, TextureMgr.AlignOPT.LEFT_BOT, 
				                             0, 0.84f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
			}
		}

		base.Draw(mat);
	}

	public override void onDestroy()
	{
		base.onDestroy();

		Singleton<InAppGiftManager>.Instance.IsInAppGiftUI = false;
		Singleton<InAppGiftManager>.Instance.mGiftShop = null;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Both tab events switch the shared category and rebuild the list; any other event goes on
		// to the base handling.
		if (args == "STARBtn")
		{
			Singleton<InAppGiftManager>.Instance.CurCategory = InAppData.eCategory.CATEGORY_SP;
			if (mBtnSet != null)
			{
				mBtnSet.Refresh();
			}
		}
		else if (args == "GPBtn")
		{
			Singleton<InAppGiftManager>.Instance.CurCategory = InAppData.eCategory.CATEGORY_GP;
			if (mBtnSet != null)
			{
				mBtnSet.Refresh();
			}
		}
		else
			base.RunEvent(sender, args);
	}
}
