using UnityEngine;

/// <summary>
/// Old GUI: the result of a guild war fight shown after the round: won or lost and the medals
/// taken.
/// </summary>
public class UI_GuildWarFightResultPopup : UI_MessageBoxBase
{
	public UI_GuildWarFightResultPopup(bool bWin)
		: base(string.Format("{0}\n{1} : {2}", Singleton<LocalizedMgr>.Instance.GetLocalText(bWin ? "SOURCECODE_2013" : "SOURCECODE_2002", false),
			Singleton<GuildWarMgr>.Instance.ResultMyGuildMedalCount(), Singleton<GuildWarMgr>.Instance.ResultOpponentGuildMedalCount()), false, eMsgBoxAlign.CENTER)
	{
		centerButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}
}
