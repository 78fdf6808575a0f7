using UnityEngine;

/// <summary>
/// In-game button of one item slot: shows the slot's icon while the shot buttons are shown and
/// opens or closes the slot's item popup.
/// </summary>
public class UI_InGameUseItemOpenBtn : GuiButton
{
	public static int ms_ClipWidth;
	public static bool mIsClickEffect = false;

	public UI_InGameUseItemPopup mPopup;

	private ItemUse.INGAME_USE_ITEM_SLOT m_eSlot;
	private TexInfo mNormalInfo;
	private TexInfo mClickInfo;
	private bool mMouseDown = false;
	private bool mEnable = true;

	public UI_InGameUseItemOpenBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ItemUse.INGAME_USE_ITEM_SLOT slot)
		: base(parent, ConstEHeader.EHTYPE.EH_UNKNOWN)
	{
		m_eSlot = slot;
		mNormalInfo = TaiManager.Instance.GetInfo(imgName);
		mClickInfo = TaiManager.Instance.GetInfo(downImage);

		// Like the skill button, the hit rect is the icon padded by 32, and half of it is where the
		// slot's popup starts to show.
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mNormalInfo.Width + 32, mNormalInfo.Height + 32);
		ms_ClipWidth = (mNormalInfo.Width + 32) / 2;
		Init(parent, info);

		Hide();
	}

	public bool Enable
	{
		get { return mEnable; }
		set { mEnable = value; }
	}

	public void OpenPopup()
	{
		if (mPopup != null || !mEnable)
			return;

		mPopup = new UI_InGameUseItemPopup(Parent, m_eSlot);
		mPopup.SetOpenBtn(this);
		// over the popup, whose area starts under this button (as the skill button's new one is), so a tap here closes it
		Parent.GetAllChildren().Remove(this);
		SetParent(Parent);
	}

	public void ClosePopup()
	{
		if (mPopup != null)
			mPopup.CloseBoarder();
	}

	public void ResetBtnImg()
	{
		mMouseDown = false;
		mIsClickEffect = false;
	}

	public override void ClickAction()
	{
		if (!mEnable || CPlayerManager.MyPlayerInstance() == null || !CPlayerManager.MyPlayerInstance().IsAllowInput())
			return;

		if (mPopup != null)
			ClosePopup();
		else if (UI_InGameUseItemController.m_Instance != null)
			UI_InGameUseItemController.m_Instance.OpenSlot(m_eSlot);
		else
			OpenPopup();
	}

	public override bool onTap_1(Vector2 position)
	{
		mMouseDown = true;
		return base.onTap_1(position);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		mMouseDown = false;
		return base.onTouchUp_1(position);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		bool bShow = CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowShotButtonUI();
		if (mIsShow && !bShow)
			Hide();
		else if (!mIsShow && bShow)
			Show();
	}

	public override void Draw(Material mat)
	{
		if (UI_InGameMain.Instance != null && UI_InGameMain.Instance.m_eRenderType == UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ONLY_GAUGE)
			return;

		TexInfo info = (mMouseDown || mPopup != null) ? mClickInfo : mNormalInfo;
		TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f),
			Vector2.one, new Color(1f, 1f, 1f, mEnable ? 1f : 0.5f), TextureMgr.AlignOPT.CENTER_MID);

		base.Draw(mat);
	}
}
