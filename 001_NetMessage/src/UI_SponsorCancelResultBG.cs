/*
 * Shows a dimmed, full-screen result for a cancelled sponsor contract, holding the contract popup
 * and a close button. SponsorManager.mSponsorCancelResultBG holds the one live instance: the
 * constructor removes an earlier one before taking the slot, and onDestroy empties it.
 */
using UnityEngine;

/// <summary>
/// Full-screen result of a cancelled sponsor contract: the trust it cost, and a close button.
/// </summary>
public class UI_SponsorCancelResultBG : GuiControl
{
	public UI_SponsorCancelResultBG(NetMessage.SPONSOR2_INFO data)
	{
		SponsorManager mgr = Singleton<SponsorManager>.Instance;
		// Destroying the old popup runs its onDestroy, which nulls the slot; it is set to this
		// afterwards.
		if (mgr.mSponsorCancelResultBG != null)
			mgr.mSponsorCancelResultBG.Destroy(false);

		OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, info);
		mgr.mSponsorCancelResultBG = this;

		new UI_SponsorPopup(this, data, SponsorPopupType.SPONSOR_POPUP_CONTRACT_CANCEL);
		new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 0, 144);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		base.onDestroy();
		Singleton<SponsorManager>.Instance.mSponsorCancelResultBG = null;
	}
}
