/*
 * Popup background that fades in, holds and fades out on a timer, then destroys itself. Its size
 * comes from the background texture.
 */
using gs;
using UnityEngine;

public class UI_Alram : GuiControl
{
    protected float _fAlpha;
    protected TexInfo _texBg;
    private int _nCurTime;

    public UI_Alram(GuiControl parent, TextureMgr.AlignOPT alignOPT, float marginx, float marginy)
    {
        this._texBg = TaiManager.Instance.GetInfo("ios_img_friendpush_bg");
        float scale = TextureMgr.Instance.SCALE;
        OriginalInfo originalInfo = TextureMgr.AdjRect(parent, alignOPT, marginx, marginy, this._texBg.Width, this._texBg.Height);
        this.Init(parent, originalInfo);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        // The texture is anchored at the left edge and centred vertically on the control's rect.
        TextureMgr.Instance.DrawInfo(this._texBg, new Vector2(this.mRect.x, this.mRect.y + (this.mRect.height * 0.5f)), new Vector2(1f, 1f), new Color(1f, 1f, 1f, this._fAlpha), TextureMgr.AlignOPT.LEFT_MID);
    }

    public override void Update(int timeElapsed)
    {
        this._nCurTime += timeElapsed;
        float num = 0.002f;
        float scale = TextureMgr.Instance.SCALE;
        base.Update(timeElapsed);
        // Timeline in summed elapsed units: alpha rises by 0.002 per unit until 1000, is held at
        // exactly 1 until 5000, falls by 0.002 per unit until 6000, and then the control is
        // destroyed. Each ramp spans 2.0 of alpha, so the rise reaches 1 at about 500 and the fall
        // reaches 0 at about 5500.
        if (this._nCurTime < 0x3e8)
        {
            this._fAlpha += timeElapsed * num;
        }
        else if (this._nCurTime < 0x1388)
        {
            this._fAlpha = 1f;
        }
        else if (this._nCurTime < 0x1770)
        {
            this._fAlpha -= timeElapsed * num;
        }
        else
        {
            this.Destroy(false);
        }
    }
}
