using UnityEngine;

/// <summary>
/// Scrolling description area of the career select board (the tournament's text, drawn by the
/// board itself).
/// </summary>
public class UI_SelectGameBoardDescScrollY : GuiScrollY_EX2
{
    public UI_SelectGameBoardDescScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 100.0f)
    {
        mStartY = 0.0f;
        mDragDist = 0.0f;
        AlignChild();
    }
}
