using UnityEngine;

/// <summary>
/// Tab button on the right of a board: a click leaves it pressed and releases the other tab
/// buttons beside it, then sends its event.
/// </summary>
public class GuiRightTapBtn : Gui2ImgBtn
{
    protected string mTitle;

    public GuiRightTapBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, string title,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mTitle = title;
    }

    public override void ClickAction()
    {
        if (mParentControl != null)
        {
            for (int i = 0; i < mParentControl.GetChildControlCount(); ++i)
            {
                GuiRightTapBtn tab = mParentControl.GetChildControl(i) as GuiRightTapBtn;
                if (tab != null)
                    tab.Clicked = false;
            }
        }
        Clicked = true;

        base.ClickAction();
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if (!string.IsNullOrEmpty(mTitle))
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mTitle, mClicked ? Color.black : Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
