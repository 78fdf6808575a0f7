/*
 * Lays out a banner area in its parent, fills it with a banner scroller one page wide, and starts
 * rotation by setting the banner index to 0.
 */
using UnityEngine;


public class UI_Banner : GuiControl
{
    public UI_Banner(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        new UI_BannerSet(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, 374, 116, 374);

        Singleton<BannerManager>.Instance.CurrentIndex = 0;
    }
}
