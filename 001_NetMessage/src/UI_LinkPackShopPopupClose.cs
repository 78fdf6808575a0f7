using UnityEngine;

/// <summary>The link package popup's close button: the popup slides away (its close animation ends it).</summary>
public class UI_LinkPackShopPopupClose : Gui2ImgBtn
{
    private string m_strArgs;

    public UI_LinkPackShopPopupClose(GuiControl parent, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy)
    {
        m_strArgs = args;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        UI_RightBorder1 border = mParentControl as UI_RightBorder1;
        if (border != null)
        {
            border.CloseBoarder();
        }
        else
        {
            mParentControl.Destroy(false);
        }
    }
}
