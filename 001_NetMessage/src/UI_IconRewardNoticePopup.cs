/*
 * Shows a notice for the icon at a given index as a centred popup with an OK button. The popup
 * holds the icon inside a frame above the middle, the icon's localized name and two localized
 * reward lines. The constructor resolves every texture and text up front, so Draw only positions
 * them relative to the popup's centre. Pressing OK raises the "ok" event, and RunEvent turns that
 * into Destroy.
 */
using NetMessage;
using UnityEngine;

public class UI_IconRewardNoticePopup : GuiControl
{
	private TexInfo mBG;
	private TexInfo mIcon;
	private TexInfo mIconBG;

	/// <summary>
	/// These initial texts are placeholders. mIconName keeps its value when no icon data exists for
	/// the index; the other two are always replaced in the constructor.
	/// </summary>
	private string mIconName = "mTitle";
	private string mRewardDesc = "mSubTitle";
	private string mDesc = "mItemsReward";

	private Color mItemsRewardTextColor = new Color(0.7f, 0.7f, 0.7f);
	private Color mLightMagenta = new Color(255 / 255f, 162 / 255f, 243 / 255f);

	int mMaxReward;

	public UI_IconRewardNoticePopup(GuiControl parent, int aIndex)
	{
		mBG = TaiManager.Instance.GetInfo("ios_img_popup_01");

		if(Singleton<IconManager>.Instance.GetIconData(aIndex) != null)
		{
			mIcon = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(aIndex).m_strIconImg);
		}

		mIconBG = TaiManager.Instance.GetInfo("ios_icon_popup");
		
		// The popup takes the size of the background texture and is centred in the parent, so mBG
		// has to be resolved before Init.
		OriginalInfo newRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBG.Width, mBG.Height);
		Init(parent, newRect);

		// The last string passed here, "ok", is the event name that RunEvent checks for.
		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0, 50);

		// Like the icon lookup above, the name is read only when data exists for the index.
		if(Singleton<IconManager>.Instance.GetIconData(aIndex) != null)
		{
			mIconName = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<IconManager>.Instance.GetIconData(aIndex).m_strTitle);
		}
		mRewardDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2133");
		mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2134");
	}

	public override void Draw(Material mat)
	{
		// These are vertical offsets from the popup centre, scaled by SCALE: the icon sits 105
		// units above centre and its name 40 units above.
		float offset = -105 * SCALE;
		float iconnamey = -40 * SCALE;
		float rewardy = -18 * SCALE;

		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mIcon, new Vector2(mRect.center.x, mRect.center.y + offset), new Vector2(1.3f, 1.3f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// The frame is drawn after the icon, at the same point, so it lies over the icon, which is
		// enlarged to 1.3.
		TextureMgr.Instance.DrawInfo(mIconBG, new Vector2(mRect.center.x, mRect.center.y + offset), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + iconnamey, mIconName, mLightMagenta, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + rewardy, mRewardDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (17 * SCALE), mDesc, mItemsRewardTextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);

		base.Draw(mat);
	}

	public override bool IsContains(Vector2 pos)
	{
		// Every position counts as inside the popup.
		return true;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if(args == "ok")
		{
			Destroy();
		}
	}
}
