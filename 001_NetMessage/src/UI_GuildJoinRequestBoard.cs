using UnityEngine;

/// <summary>
/// Old GUI: the guild master's board of the players waiting to join; each row approves or
/// refuses one.
/// </summary>
public class UI_GuildJoinRequestBoard : UI_RightBorder4
{
	private UI_GuildMasterJoinRequestScroll mScroll;

	public UI_GuildJoinRequestBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
		mScroll = new UI_GuildMasterJoinRequestScroll(this, TextureMgr.AlignOPT.CENTER_TOP, -50f, 100f, 902f, 370f, 100f);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (mScroll.GetChildCount() == 0)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2289", false),
				new Color(1f, 1f, 1f, 0.8f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true);
		}
	}
}
