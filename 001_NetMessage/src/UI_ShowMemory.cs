/*
 * An on-screen panel that shows available and total device memory as text, side by side around a
 * slash. The constructor measures both strings once to size the panel. Each Draw queries memory
 * again and redraws, so the numbers stay current within the size set at construction.
 */
using UnityEngine;
using gs;
public class UI_ShowMemory : GuiControl
{
    private long mAvailMemory;
    private long mTotalMemory;
    private string mStrAvailMemory;
    private string mStrTotalMemory;
    public UI_ShowMemory()
    {
        mAvailMemory = MemoryUtil.GetAvailHeapSize();
        mTotalMemory = MemoryUtil.GetTotalHeapSize();
        // The total comes in MB and ChangeHumanValue divides by 1024*1024, so it is scaled to
        // bytes first.
        mStrAvailMemory = MemoryUtil.ChangeHumanValue(mAvailMemory);
        mStrTotalMemory = MemoryUtil.ChangeHumanValue(mTotalMemory * 1024 * 1024);

        Rect RectLeft = TextureMgr.Instance.GetDrawFontRect("font20", mStrAvailMemory, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true);
        Rect RectRight = TextureMgr.Instance.GetDrawFontRect("font20", mStrTotalMemory, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true);
        // The panel sits at (50, 50), is 50 tall, and is as wide as both texts plus 50 for the
        // slash and the gaps, before AdjRect adjusts it.
        OriginalInfo mOri = TextureMgr.AdjRect(new Rect(50, 50, RectLeft.width + RectRight.width + 50, 50));
        
        Init(GuiManager.Instance.Canvas, mOri);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Each draw makes a fresh Java call for the available figure.
        mAvailMemory = MemoryUtil.GetAvailHeapSize();
        mTotalMemory = MemoryUtil.GetTotalHeapSize();
        mStrAvailMemory = MemoryUtil.ChangeHumanValue(mAvailMemory);
        mStrTotalMemory = MemoryUtil.ChangeHumanValue(mTotalMemory * 1024 * 1024);

        TextureMgr.Instance.DrawSolidRect(mRect.x, mRect.y, mRect.xMax, mRect.yMax, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawRect(mRect.x, mRect.y, mRect.xMax,  mRect.yMax, gsColor.Green);
        // The available text ends 10 scaled units left of center, and the total text starts 10
        // scaled units right of it.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x - 10 * SCALE, mRect.center.y,
            mStrAvailMemory, gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
            "/", Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 10 * SCALE, mRect.center.y,
            mStrTotalMemory, gsColor.SmoothRed2, TextureMgr.AlignOPT.LEFT_MID);
    }
}
