/// <summary>
/// Vertical list of image buttons (Gui2ImgScrollBtn) that leaves the last one pressed in its clicked state.
/// </summary>
public class Gui2ImgBtnScrollY2 : GuiScrollY_EX2
{
    public Gui2ImgBtnScrollY2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize = 0f)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
    }

    public void BtnClick(Gui2ImgBtn btn)
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Gui2ImgBtn child = mChildren[i] as Gui2ImgBtn;
            if (child != null)
                child.Clicked = (child == btn);
        }
    }
}
