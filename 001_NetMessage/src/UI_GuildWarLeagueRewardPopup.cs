using UnityEngine;

/// <summary>
/// Old GUI: the result of the guild war league just finished: rank, league and wins, losses and
/// draws.
/// </summary>
public class UI_GuildWarLeagueRewardPopup : UI_MessageBoxBase
{
	public UI_GuildWarLeagueRewardPopup(int rank, int leagueGrade, int winCount, int loseCount, int drawCount)
		: base(string.Format("{0}\n{1}  #{2}\n{3} / {4} / {5}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1991", false),
			Singleton<GuildWarMgr>.Instance.GetLeagueName(leagueGrade), rank, winCount, loseCount, drawCount), false, eMsgBoxAlign.CENTER)
	{
		centerButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}
}
