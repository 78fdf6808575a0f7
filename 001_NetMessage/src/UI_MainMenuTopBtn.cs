using UnityEngine;

/// <summary>
/// Icon button of a top menu with its name under the icon. The name may be a text key or the
/// text itself. A click presses it within its button set and sends its event.
/// </summary>
public class UI_MainMenuTopBtn : Gui2ImgBtn
{
    protected string mName;

    public UI_MainMenuTopBtn(GuiControl parent, string imgName, string downImage, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mName = name;
    }

    public override void ClickAction()
    {
        UI_MenuTopBtnSet btnSet = mParentControl as UI_MenuTopBtnSet;
        if (btnSet != null)
            btnSet.ChildClick(this);

        base.ClickAction();
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        string text = Singleton<LocalizedMgr>.Instance.GetLocalText(mName);
        if (string.IsNullOrEmpty(text))
            text = mName;

        if (!string.IsNullOrEmpty(text))
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, text, Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 0.8f);
    }
}
