/*
 * Full-screen sponsor info popup holding at most one live instance: the constructor destroys any
 * previous one and registers itself both in the static Instance and in SponsorManager, so the
 * back-key handler can find it. It then adds the info panel and a close button. onDestroy clears
 * both references.
 */
using UnityEngine;

/// <summary>
/// UI sponsor info background.
/// </summary>
public class UI_SponsorInfoBG : GuiControl
{
	public static UI_SponsorInfoBG Instance = null;

	public UI_SponsorInfoBG(NetMessage.SPONSOR2_LIST data)
    {
		if (Instance != null)
		{
			Instance.Destroy(false);
		}


        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, info);

		Singleton<SponsorManager>.Instance.mSponsorInfoBG = this;
		Instance = this;

        new UI_SponsorInfo(this, data);

        new UI_SponsorInfoClose(this, TextureMgr.AlignOPT.CENTER_MID, 0, 150);
    }
	
	public override void Draw(Material mat)
    {
		// A 30% black overlay is drawn before the children, dimming the screen behind the popup.
		TextureMgr.Instance.DrawSolidRect(0,0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        base.Draw(mat);
    }
	
	public override void onDestroy ()
    {
		base.onDestroy ();
		Singleton<SponsorManager>.Instance.mSponsorInfoBG = null;
		Instance = null;
    }
}
