/// <summary>
/// Full-screen dimmed host for one UI_SponsorPopup at a time. Each constructor destroys any
/// existing Instance, sizes itself to the screen on the GUI canvas, takes the static slot, and adds
/// the popup body plus buttons chosen by type. Confirm and cancel get a YES/NO pair, while the
/// remaining types get a single close button. onDestroy frees the slot.
/// </summary>
public class UI_SponsorPopupBG : GuiControl
{
    public static UI_SponsorPopupBG Instance = null;

    public UI_SponsorPopupBG(NetMessage.SPONSOR2_LIST data, bool isLackGrade, bool isLackCredit, SponsorPopupType popupType)
    {
        if (Instance != null)
        {
            Instance.Destroy();
        }

        OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        Init(GuiManager.Instance.Canvas, info);

        Instance = this;

        if (popupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_CONFIRM)
        {
            // Confirm ignores the caller's lack flags and passes false for both.
            new UI_SponsorPopup(this, data, false, false, popupType);

            // NO sits right of center at +96 and YES sits left at -96; the cancel pair below uses
            // the same layout 46 units lower.
            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 96, 98, SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CONFIRM_NO);
            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, -96, 98, SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CONFIRM_YES);
        }
        else
        {
            new UI_SponsorPopup(this, data, isLackGrade, isLackCredit, popupType);

            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 0, 104);
        }
    }

    public UI_SponsorPopupBG(NetMessage.SPONSOR2_INFO data, SponsorPopupType popupType)
    {
        if (Instance != null)
        {
            Instance.Destroy();
        }

        OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        Init(GuiManager.Instance.Canvas, info);
        Instance = this;

        new UI_SponsorPopup(this, data, popupType);

        // With SPONSOR2_INFO, any type other than success gets the cancel YES/NO pair.
        if (popupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_SUCCESS)
        {
            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 0, 150);
        }
        else
        {
            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 96, 144, SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CANCEL_NO);
            new UI_SponsorPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, -96, 144, SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CANCEL_YES);
        }
    }

    public override void Draw(UnityEngine.Material mat)
    {
        // The same 30% black screen dim as the contract screen, drawn before base.Draw.
        TextureMgr.Instance.DrawSolidRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height,
            new UnityEngine.Color(0, 0, 0, 0.3f));
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Instance = null;
    }
}
