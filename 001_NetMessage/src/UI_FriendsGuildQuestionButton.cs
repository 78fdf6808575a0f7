/// <summary>
/// Old GUI: the friend's guild on the friend info page; a tap opens that guild's info.
/// </summary>
public class UI_FriendsGuildQuestionButton : Gui2ImgBtn
{
	private string mGuildName;

	public UI_FriendsGuildQuestionButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, int marginx, int marginy, string guildName)
		: base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy)
	{
		mGuildName = guildName;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(mGuildName.TrimEnd('\0').ToCharArray());
	}
}
