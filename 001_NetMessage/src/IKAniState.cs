/*
 * Turns elapsed milliseconds into a frame index of an IKAnimation and draws that frame. Time is
 * kept in mTime, and the frame is derived from it on each step. Init or the loading constructor
 * must run first; with no animation, stepping, time setting and drawing do nothing.
 */
using UnityEngine;

/// <summary>
/// Play state of an IKAnimation: the current frame, advanced at 30 frames a second by ToNext.
/// A looping state starts again after the last frame; another one stays on it and reports IsEnd.
/// </summary>
public class IKAniState
{
    /// <summary>
    /// Multiplying milliseconds by this gives frames; dividing frames by it gives milliseconds.
    /// </summary>
    private const float FRAME_PER_MS = 30f / 1000f;

    protected IKAnimation mAni;
    protected bool mLoop;
    protected int mTime;
    protected int mCurFrame;
    protected bool mEnd;
    protected TextureMgr.AlignOPT mAlign = TextureMgr.AlignOPT.CENTER_MID;

    public IKAniState()
    {
    }

    public IKAniState(string aniName, bool bLoop)
    {
        IKAnimation ani = new IKAnimation();
        ani.LoadData(aniName);
        Init(ani, bLoop);
    }

    public void Init(IKAnimation ani, bool bLoop)
    {
        mAni = ani;
        mLoop = bLoop;
        StepBegin();
    }

    public void StepBegin()
    {
        mTime = 0;
        mCurFrame = 0;
        mEnd = false;
    }

    // Starts again with remainSec seconds of the animation left to play.
    public void StepBeginTimeSet(int remainSec)
    {
        StepBegin();
        if (mAni == null)
            return;

        // Example: LastFrameNumber 59 is 60 frames, or 2000 ms, so remainSec 1 puts mTime at 1000,
        // halfway through. A remainSec longer than the animation clamps to 0, the start.
        mTime = Mathf.Max(0, (int)((mAni.LastFrameNumber + 1) / FRAME_PER_MS) - remainSec * 1000);
        mCurFrame = Mathf.Min((int)(mTime * FRAME_PER_MS), mAni.LastFrameNumber);
    }

    public void ToNext(int timeElapsed)
    {
        if (mAni == null || mEnd)
            return;

        mTime += timeElapsed;
        mCurFrame = (int)(mTime * FRAME_PER_MS);

        if (mCurFrame > mAni.LastFrameNumber)
        {
            // A one-frame animation (LastFrameNumber 0) ends even when it is set to loop.
            if (mLoop && mAni.LastFrameNumber > 0)
            {
                // Example: LastFrameNumber 59 and mTime 2050 give frame 61, which wraps to 1.
                // mTime becomes 33, the start of frame 1, so the leftover part of that frame is
                // dropped.
                mCurFrame %= (mAni.LastFrameNumber + 1);
                mTime = (int)(mCurFrame / FRAME_PER_MS);
            }
            else
            {
                // A non-looping state freezes on its last frame; ToNext then returns early until
                // StepBegin clears mEnd.
                mCurFrame = mAni.LastFrameNumber;
                mEnd = true;
            }
        }
    }

    public bool IsEnd()
    {
        return mEnd;
    }

    public bool IsLoop()
    {
        return mLoop;
    }

    public void SetLoop(bool bLoop)
    {
        mLoop = bLoop;
    }

    public void SetAlign(TextureMgr.AlignOPT align)
    {
        mAlign = align;
    }

    public void SetScale(Vector2 scale)
    {
        if (mAni != null)
            mAni.SetScale(scale);
    }

    public int GetCurFrame()
    {
        return mCurFrame;
    }

    public void Draw(Vector2 pos)
    {
        Draw(pos.x, pos.y);
    }

    public void Draw(float x, float y)
    {
        if (mAni != null)
            mAni.Draw(x, y, mCurFrame, mAlign);
    }
}
