using UnityEngine;

/// <summary>
/// Text tab of a left border list (sizex × sizey, a dotted line under it when bDottedLine).
/// A click marks it as the chosen one among the border's buttons.
/// </summary>
public class UI_EnchantItemTapBtnBase : Gui2ImgTextBtn
{
    protected bool mDottedLine;
    private TexInfo mDotTex;

    public UI_EnchantItemTapBtnBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy, float sizex, float sizey, bool bDottedLine)
        : base(parent, "ios_btn_tab_normal", "ios_btn_tab_click", text, "font20", Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mDottedLine = bDottedLine;
        mDotTex = TaiManager.Instance.GetInfo("ios_img_line_dot");
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
    }

    public override void ClickAction()
    {
        base.ClickAction();
        UI_EnchantItemLeftBoarder border = mParentControl as UI_EnchantItemLeftBoarder;
        if (border != null)
        {
            border.ChildClick(this);
        }
        else
        {
            Clicked = true;
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        if (mDottedLine && mDotTex != null)
        {
            TextureMgr.Instance.DrawInfo(mDotTex, new Vector2(mRect.x, mRect.yMax), TextureMgr.AlignOPT.LEFT_BOT);
        }
    }
}
