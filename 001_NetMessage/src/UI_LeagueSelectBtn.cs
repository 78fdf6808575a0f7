/// <summary>
/// Button that cycles the selected league. Both the setter and SetToNextLeague copy the ID into
/// GuildMatchMgr.mSelectedLeagueID. SetToNextLeague steps by 100 and wraps 400 back to 100
/// (100→200→300→100), then retitles the button with that league's name.
/// </summary>
public class UI_LeagueSelectBtn : UI_TextBtn
{
	private int mLeagueID;

	public int LeagueID
	{
		get
		{
			return mLeagueID;
		}
		set
		{
			mLeagueID = value;
			Singleton<GuildMatchMgr>.Instance.mSelectedLeagueID = mLeagueID;
		}
	}

	public UI_LeagueSelectBtn(GuiControl parent, string img, string img2, string title, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool usebot = false)
		: base(parent, img, img2, title, args, alignOpt, marginx, marginy, usebot)
	{
	}

	public void SetToNextLeague()
	{
		mLeagueID += 100;
		if (mLeagueID == 400)
		{
			mLeagueID = 100;
		}
		Singleton<GuildMatchMgr>.Instance.mSelectedLeagueID = mLeagueID;
		SetTitle(Singleton<GuildMatchMgr>.Instance.GetLeagueName(mLeagueID));
	}
}
