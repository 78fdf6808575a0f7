using UnityEngine;

/// <summary>
/// The intro round's ceremony: the local player is shown as the winner until the ceremony ends.
/// </summary>
public class UI_CeremonyWinnerForIntro : UI_CeremonyWinner
{
	public static UI_CeremonyWinnerForIntro Instance = null;

	public UI_CeremonyWinnerForIntro(GuiControl parent)
		: base(parent, Singleton<RoomManager>.Instance.MyPlayer.LoginID, Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId,
			Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode,
			CPlayerManager.MyPlayerInstance() != null ? CPlayerManager.MyPlayerInstance().GetTotalScore() : 0)
	{
		Instance = this;
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}
}
