using UnityEngine;

/// <summary>
/// Layout record of a control: the anchor, the margins and the size in 960x640 design units, and
/// the screen rect that TextureMgr.AdjRect worked out from them.
/// </summary>
public class OriginalInfo
{
    public TextureMgr.AlignOPT opt;
    public float margin_x;
    public float margin_y;
    public float sizex;
    public float sizey;
    public Rect rt;

    public OriginalInfo(TextureMgr.AlignOPT opt, float margin_x, float margin_y, float sizex, float sizey)
    {
        this.opt = opt;
        this.margin_x = margin_x;
        this.margin_y = margin_y;
        this.sizex = sizex;
        this.sizey = sizey;
    }

    // A new record each time, because controls keep and change the one they are given.
    public static OriginalInfo zero
    {
        get { return new OriginalInfo(TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0f, 0f); }
    }
}
