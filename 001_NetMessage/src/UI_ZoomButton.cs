/*
 * A 126 by 140 control at the parent's right middle that draws up and down arrows and starts
 * hidden. Update shows it only while a current player exists and reports IsShowGameUI as true, and
 * hides it otherwise. A drag marks exactly one arrow as pressed, depending on which half of the
 * control the drag position falls in. A touch-up clears both, and Draw picks the pressed or normal
 * image for each arrow. Tap, drag and touch-up handlers all return true.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ZoomButton : GuiControl
{
    string mImageName;
    bool mUpClick;
    bool mDownClick;
    /// <summary>
    /// Filled in this order: 0 up, 1 up pressed, 2 down, 3 down pressed; Draw depends on these
    /// indices.
    /// </summary>
    List<TexInfo> mImgInfo = new List<TexInfo>();

    public UI_ZoomButton(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.RIGHT_MID, 0, 0, 126, 140);
        Init(parent, info);
        Hide();
        mImgInfo.Clear();
        mImgInfo.Add(TaiManager.Instance.GetInfo("ios_btn_ingame_arrow_up"));
        mImgInfo.Add(TaiManager.Instance.GetInfo("ios_btn_ingame_arrow_up_click"));
        mImgInfo.Add(TaiManager.Instance.GetInfo("ios_btn_ingame_arrow_down"));
        mImgInfo.Add(TaiManager.Instance.GetInfo("ios_btn_ingame_arrow_down_click"));
        mUpClick = false;
        mDownClick = false;
    }

    public override void Update(int timeElapsed)
    {
        // Checked every update, so the button follows the game UI without any other call.
        if (mIsShow == true)
        {
            if (CPlayerManager.CurPlayerInstance() == null ||
                CPlayerManager.CurPlayerInstance().IsShowGameUI()==false)
                Hide();
        }
        else
        {
            if (CPlayerManager.CurPlayerInstance() != null &&
                CPlayerManager.CurPlayerInstance().IsShowGameUI()==true)
                Show();
        }
    }
    public override void Draw(Material mat)
    {
        // The up arrow hangs from the top centre and the down arrow from the bottom centre of the
        // rect.
        if (mUpClick == true)
            TextureMgr.Instance.DrawInfo(mImgInfo[1],
                new Vector2(mRect.x + mRect.width * 0.5f, mRect.y),
                new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        else
            TextureMgr.Instance.DrawInfo(mImgInfo[0],
                new Vector2(mRect.x + mRect.width * 0.5f, mRect.y),
                new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        if (mDownClick == true)
            TextureMgr.Instance.DrawInfo(mImgInfo[3],
                new Vector2(mRect.x + mRect.width * 0.5f, mRect.yMax),
                new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
        else
            TextureMgr.Instance.DrawInfo(mImgInfo[2],
                new Vector2(mRect.x + mRect.width * 0.5f, mRect.yMax),
                new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

        base.Draw(mat);
    }
    public override bool onTap_1(Vector2 position)
    {
        Vector2 temp = new Vector2(position.x - ControlRt.x, position.y - ControlRt.y);
        float gap = (temp.y / (ControlRt.yMax - ControlRt.yMin));

        return true;
    }
    public override bool onTouchUp_1(Vector2 position)
    {
        mUpClick = false;
        mDownClick = false;
        return true;
    }
    public override bool onDrag_1(Gesture_1drag h)
    {
        mUpClick = false;
        mDownClick = false;

        Vector2 position = h.Pos;
        Vector2 temp = new Vector2(position.x - ControlRt.x, position.y - ControlRt.y);
        // Position as a fraction of height: with the control at y 100 and 140 high, a drag at y
        // 160 gives 0.43, which presses up.
        float gap = (temp.y / (ControlRt.yMax - ControlRt.yMin));

        if (gap < 0.5f)
        {
            mUpClick = true;
        }
        else
        {
            mDownClick = true;
        }
        return true;
    }
}
