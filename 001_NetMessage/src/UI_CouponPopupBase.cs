/*
 * Shared base for the coupon popups: it sizes itself to the popup background, centers that on the
 * screen and adds the close button at 250, -170 from the center.
 */
using gs;

public class UI_CouponPopupBase : GuiControl
{
    public UI_CouponPopupBase(GuiControl parent, CouponItem data)
    {
        float scale = TextureMgr.Instance.SCALE;

        // Centering works in unscaled units: a 1280-wide screen at scale 2 is 640 wide, so a
        // 400-wide background starts at 320 - 200 = 120.
        OriginalInfo originalInfo = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, (UnityEngine.Screen.width / scale / 2) - m_texBG.Width / 2, (UnityEngine.Screen.height / scale / 2) - m_texBG.Height / 2, m_texBG.Width, m_texBG.Height);
        Init(parent, originalInfo);

        new UI_CouponPopupCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, 250, -170);
    }

    public override void Draw(UnityEngine.Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_texBG, new UnityEngine.Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }

    /// <summary>
    /// Button slots filled by the subclasses: the coupon popup uses left and right, and the scratch
    /// popup uses center.
    /// </summary>
    protected Gui2ImgTextBtn leftButton;
    protected Gui2ImgTextBtn rightButton;

    protected Gui2ImgTextBtn centerButton;

    protected TexInfo m_texBG = TaiManager.Instance.GetInfo("ios_img_popup_01");
}
