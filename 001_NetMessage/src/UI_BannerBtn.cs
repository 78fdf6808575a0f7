/*
 * Shows one banner page, drawing the texture named by the banner's image and opening the banner's
 * URL when the touch is released. The texture is fetched by name from TaiManager in the
 * constructor, again in SetData and on each Refresh, so it follows the current _bannerData.
 */
using UnityEngine;

public class UI_BannerBtn : GuiControl
{
    private TexInfo _texBanner;
    private BannerData _bannerData;
    public UI_BannerBtn(GuiControl parent, BannerData data)
    {
        _texBanner = TaiManager.Instance.GetInfo(data._strImage);

        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt);
        Init(parent, info);
        SetData(data);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(_texBanner, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }

    public void SetData(BannerData data)
    {
        _bannerData = data;
        if (_texBanner != null)
            _texBanner = null;
        _texBanner = TaiManager.Instance.GetInfo(data._strImage);
    }

    public override void Refresh()
    {
        base.Refresh();
        if (_texBanner != null)
            _texBanner = null;
        _texBanner = TaiManager.Instance.GetInfo(_bannerData._strImage);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        Application.OpenURL(_bannerData._strURL);
        return true;
    }
}
