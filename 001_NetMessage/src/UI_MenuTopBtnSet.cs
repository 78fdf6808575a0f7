/// <summary>
/// Row of top menu buttons: the buttons stand side by side in the order they are added, starting
/// right of the bar's back button, and ChildClick leaves only the clicked one pressed.
/// </summary>
public class UI_MenuTopBtnSet : GuiControl
{
    public UI_MenuTopBtnSet(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
    }

    protected override void AddChild(GuiControl childControl)
    {
        base.AddChild(childControl);
        AlignChild();
    }

    public override void ResetPosition()
    {
        base.ResetPosition();
        AlignChild();
    }

    protected void AlignChild()
    {
        float x = mRect.x;
        if (mParentControl != null)
        {
            for (int i = 0; i < mParentControl.GetChildControlCount(); ++i)
            {
                GuiControl sibling = mParentControl.GetChildControl(i);
                if (sibling is UI_MainMenuTopBackBtn)
                    x = UnityEngine.Mathf.Max(x, sibling.ControlRt.xMax);
            }
        }
        float left = x;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            GuiControl child = mChildren[i];
            child.ResetPosition(new UnityEngine.Vector2(x, child.ControlRt.y));
            x += child.ControlRt.width;
        }
        // The row covers its tabs alone, so a touch beside them (the back button) reaches what is there.
        mRect.x = left;
        mRect.width = x - left;
    }

    public void ChildClick(Gui2ImgBtn childCtr)
    {
        foreach (GuiControl child in mChildren)
        {
            Gui2ImgBtn childBtn = child as Gui2ImgBtn;
            if (childBtn != null)
                childBtn.Clicked = false;
        }
        childCtr.Clicked = true;
    }
}
