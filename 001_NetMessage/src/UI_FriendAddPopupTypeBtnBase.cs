using UnityEngine;

/// <summary>
/// Old GUI: a button of the friend popup's side menu (recommended, received, invite code, delete
/// list): an image with its description below.
/// </summary>
public class UI_FriendAddPopupTypeBtnBase : Gui2ImgBtn
{
	protected string mDesc;

	public UI_FriendAddPopupTypeBtnBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, string strImgName, string strDesc, float marginx, float marginy)
		: base(parent, strImgName, strImgName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
	{
		mDesc = strDesc;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		if (Singleton<FriendUIManager>.Instance.RootControl != null)
		{
			Singleton<FriendUIManager>.Instance.RootControl.RefreshScroll();
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, mDesc, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
	}
}
