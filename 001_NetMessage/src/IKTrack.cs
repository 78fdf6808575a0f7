/*
 * Holds one named sequence of key frames read from a binary stream and produces the frame to draw
 * for any frame number. A key with that exact number is used directly; otherwise the nearest keys
 * before and after are blended into a new IKFrame. Past the last key, the last key is held, and
 * before the first key nothing is drawn. The lookups scan in stored order and rely on keys being
 * sorted by ascending frame number.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class IKTrack
{
    protected string mName;
    protected List<IKFrame> mFrameList = new List<IKFrame>();

    public IKTrack()
    {

    }

    public void LoadTrack(BinaryReader br)
    {
        // Layout: a length-prefixed name as BinaryReader.ReadString reads it, then an Int32 key
        // count, then that many keys read by IKFrame.
        mName = br.ReadString();

        int num = br.ReadInt32();

        for (int i = 0; i < num; ++i)
        {
            IKFrame frame = new IKFrame();
            frame.LoadKeyFrame(br);
            mFrameList.Add(frame);
        }
    }

    public void ChangeImg(string oldImg, TexInfo newImg)
    {
        foreach (IKFrame key in mFrameList)
        {
            key.ChangeImg(oldImg, newImg);
        }
    }

    public int LastFrameNumber
    {
        // Reads the last stored key, so it depends on ascending order and throws on a track with
        // no keys.
        get { return mFrameList[mFrameList.Count - 1].FrameNumber; }
    }

    public void Draw(Vector2 pos, int frameNumber, TextureMgr.AlignOPT align)
    {
        Draw(pos.x, pos.y, frameNumber, align);  
    }
    
    public void DrawRotate(Vector2 pos, int frameNumber, TextureMgr.AlignOPT align)
    {
        DrawRotate(pos.x, pos.y, frameNumber, align);
    }

    public void Draw(float fX, float fY, int frameNumber, TextureMgr.AlignOPT align)
    {
        IKFrame frame = GetFrameForDraw(frameNumber);

        if (frame != null)
        {
            frame.Draw(fX, fY, align);
        }
    }
    public void DrawRotate(float fX, float fY, int frameNumber, TextureMgr.AlignOPT align)
    {
        IKFrame frame = GetFrameForDraw(frameNumber);

        if (frame != null)
        {
            frame.DrawRotate(fX, fY, align);
        }
    }
    public IKFrame GetFrameForDraw(int frameNumber)
    {
        IKFrame frame = GetKeyFrame(frameNumber);

        if (frame == null)
        {
            IKFrame prevFrame = GetNearPrevKey(frameNumber);
            IKFrame nextFrame = GetNearNextKey(frameNumber);

            // Before the first key there is nothing to draw, and Draw and DrawRotate skip null.
            if (prevFrame == null)
                return null;
            if (nextFrame == null)
                return prevFrame;

            // For example, with keys at 0 and 10, frame 4 gives a fresh frame mixed from both,
            // while frame 15 returns key 10 itself.
            frame = new IKFrame();
            frame.Mix(prevFrame, nextFrame, frameNumber);
        }

        return frame;
    }

    public IKFrame GetKeyFrame(int frameNumber)
    {
        foreach (IKFrame frame in mFrameList)
        {
            if (frame.FrameNumber == frameNumber)
                return frame;
        }

        return null;
    }

    private IKFrame GetNearPrevKey(int frameNumber)
    {
        IKFrame nearPrevFrame = null;

        foreach (IKFrame frame in mFrameList)
        {
            if (frame.FrameNumber > frameNumber)
                break;

            nearPrevFrame = frame;
        }

        return nearPrevFrame;
    }

    private IKFrame GetNearNextKey(int frameNumber)
    {
        foreach (IKFrame frame in mFrameList)
        {
            if (frame.FrameNumber > frameNumber)
                return frame;
        }

        return null;
    }

    public void SetScale(Vector2 scale)
    {
        foreach (IKFrame frame in mFrameList)
        {
            // Casting to int truncates, so 1.5 becomes 1 and 0.9 becomes 0.
            frame.ScaleX = (int)scale.x;
            frame.ScaleY = (int)scale.y;
        }
    }
}
