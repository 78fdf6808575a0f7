/*
 * Numbered page button for the waiting room list. Each frame it shows as clicked only when its
 * number equals FriendlyMatchRemakeMgr.CurrPage, and it disables itself during a CNetwork refresh
 * hold. It draws its number over the image, and a click sends "movepage|n" to the parent, for
 * example "movepage|3" for page 3.
 */
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoom_PageBtn : Gui2ImgBtn
{
	private int m_iPagenum;

	public UI_FriendlyMatchRemake_WaitingRoom_PageBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int pagenum)
		: base(parent, "ios_friend_enter_bottom_num_off", "ios_friend_enter_bottom_num_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 1f)
	{
		m_iPagenum = pagenum;
		mDisableImageName = TaiManager.Instance.GetInfo("ios_friend_enter_bottom_num_off");
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y, m_iPagenum.ToString(), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage == m_iPagenum)
		{
			Clicked = true;
		}
		else
		{
			Clicked = false;
		}
		if (Singleton<CNetwork>.Instance.RefreshHold)
		{
			Enable = false;
		}
		else
		{
			Enable = true;
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();
		string args = $"movepage|{m_iPagenum}";
		RunEvent(mParentControl, args);
	}
}
