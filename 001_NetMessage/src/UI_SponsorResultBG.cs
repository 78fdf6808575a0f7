using UnityEngine;

/// <summary>
/// Full-screen result of a finished sponsor contract: the sponsor's trust as the server now gives it,
/// and a close button. Closing it goes back to the sponsor list.
/// </summary>
public class UI_SponsorResultBG : GuiControl
{
	public UI_SponsorResultBG(NetMessage.SPONSOR2_INFO data)
	{
		SponsorManager mgr = Singleton<SponsorManager>.Instance;
		if (mgr.mSponsorResultBG != null)
			mgr.mSponsorResultBG.Destroy(false);

		OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, info);
		mgr.mSponsorResultBG = this;

		NetMessage.SPONSOR2_LIST sponsor = null;
		foreach (NetMessage.SPONSOR2_LIST entry in data.sponsor2List)
		{
			if (entry != null && entry.sponsor2ID == data.sponsor2ID)
				sponsor = entry;
		}
		if (sponsor != null)
			new UI_SponsorInfo(this, sponsor);

		new UI_SponsorInfoClose(this, TextureMgr.AlignOPT.CENTER_MID, 0, 150);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		base.onDestroy();
		Singleton<SponsorManager>.Instance.mSponsorResultBG = null;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_SPONSOR_LIST, string.Empty);
	}
}
