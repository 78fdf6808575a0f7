/*
 * A box with an OK button lists the rewards from the server's reward answer. Its text is built
 * before the base is constructed.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// Old GUI: the rewards the guild war just finished gave: each reward's kind, value and count.
/// </summary>
public class UI_GuildWarRewardPopup : UI_MessageBoxBase
{
	public UI_GuildWarRewardPopup(NetMessage.sGAME_ANS_GUILD_WAR_RECV_REWARD reward)
		: base(MakeText(reward), false, eMsgBoxAlign.CENTER)
	{
		centerButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	/// <summary>
	/// This is static because its result is the argument to the base constructor, before the
	/// instance exists. Entries with a count of 0 or less are skipped, so counts {2, 0, 1} give two
	/// lines.
	/// </summary>
	private static string MakeText(NetMessage.sGAME_ANS_GUILD_WAR_RECV_REWARD reward)
	{
		StringBuilder text = new StringBuilder(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1991", false));
		// The loop runs over rewardType's length and reads rewardValue and rewardCount at the same
		// index.
		for (int i = 0; i < reward.rewardType.Length; i++)
		{
			if (reward.rewardCount[i] <= 0)
				continue;
			// Casting to the enum prints the reward type's name rather than its number.
			text.AppendFormat("\n{0} {1} x{2}", (gs.eGUILD_REWARD_TYPE)reward.rewardType[i], reward.rewardValue[i], reward.rewardCount[i]);
		}
		return text.ToString();
	}
}
