/// <summary>
/// Horizontal scroll strip that holds the page buttons, with the built-in page indicator turned
/// off.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoom_PageBtnScroll : GuiScrollX_EX1
{
	public UI_FriendlyMatchRemake_WaitingRoom_PageBtnScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, 15f)
	{
		mDrawPage = false;
	}

	public override void onDestroy()
	{
		DelChild();
		base.onDestroy();
	}

	public void AddBtn(GuiControl btn)
	{
		AddChild(btn);
		// The scroll layout is reset after every single add, so adding many buttons resets it once
		// per button.
		ResetScrolledControl();
	}
}
