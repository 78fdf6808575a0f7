/*
 * Full-screen popup that shows a trophy's upgrade panel when shop data is given, otherwise its
 * info panel, and dims the screen behind it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UI_TrophyPopup : GuiControl {
    public UI_TrophyPopup(GuiControl parent, TrophyBase trophy, TrophyShopData shopData = null)
    {
        // Spans the whole screen so the dim rectangle in Draw covers everything.
        OriginalInfo rInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, rInfo);

        if( shopData != null) {
            new UI_TrophyUpgradePopupImpl (this, trophy, shopData);
        } else {
            new UI_TrophyPopupAccuInfoPopup(this, trophy);
        }

        if(shopData != null) {
            // Each panel gets its own close-button offset from centre.
            new UI_TrophyPopupClose (this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(10, 238), ValueTester.GetValue(11, -116));
        } else {
            new UI_TrophyPopupClose (this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(12, 328), ValueTester.GetValue(13, -240));
        }
    }

	public override void Draw(Material mat)
	{
        // Drawn before base.Draw so whatever it renders lands on top.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color (0, 0, 0, 0.3f));
		base.Draw(mat);
	}

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Any other event argument is ignored.
        if (args == "OK")
        {
            Destroy(false);
        }
    }
}
