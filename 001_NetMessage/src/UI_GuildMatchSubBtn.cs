/// <summary>
/// Tab button for the guild match screen. It shows its pressed image while held, after a click, or
/// whenever its ID equals GuildMatchMgr's mTabPos. A disabled button that has a disable image shows
/// that image instead.
/// </summary>
public class UI_GuildMatchSubBtn : UI_TextBtn
{
	private int mBtnID;

	public UI_GuildMatchSubBtn(int btnID, GuiControl parent, string img, string img2, string title, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool usebot = false)
		: base(parent, img, img2, title, args, alignOpt, marginx, marginy, usebot)
	{
		mBtnID = btnID;
	}

	protected override TexInfo GetImgName()
	{
		if (!mEnable && mDisableImageName != null)
		{
			return mDisableImageName;
		}
		TexInfo result = ((!mMouseDown) ? mImageName : mDownImageName);
		if (mClicked || mBtnID == Singleton<GuildMatchMgr>.Instance.mTabPos)
		{
			result = mDownImageName;
		}
		return result;
	}
}
