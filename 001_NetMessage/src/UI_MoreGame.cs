using UnityEngine;

/// <summary>
/// The "more games" banner the quit popup shows above its buttons.
/// </summary>
public class UI_MoreGame : GuiControl
{
    private TexInfo mBannerImg;

    public UI_MoreGame(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        mBannerImg = TaiManager.Instance.GetInfo("ios_img_popup_moregame");
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBannerImg.Width, mBannerImg.Height);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBannerImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }
}
