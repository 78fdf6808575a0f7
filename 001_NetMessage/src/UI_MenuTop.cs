using UnityEngine;

/// <summary>
/// Bar across the top of a screen that holds its back button, button set and money board.
/// </summary>
public class UI_MenuTop : GuiControl
{
    protected TexInfo mBGImg;

    public UI_MenuTop(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetInfo("ios_img_top_bg");

        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP, 0, 0, 960, 90);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);
    }
}
