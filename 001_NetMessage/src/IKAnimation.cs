/*
 * Loads a binary animation made of tracks and forwards drawing, image swaps and scaling to every
 * track. LoadData reads a track count, then lets each IKTrack read its own section from the same
 * reader in sequence, while recording the largest last frame number across tracks. Each drawing
 * call passes one frame number to all tracks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class IKAnimation
{
    /// <summary>
    /// Starts at 0 and only grows, including across repeated LoadData calls, since tracks are
    /// appended.
    /// </summary>
    protected int mLastFrameNumber;
    protected List<IKTrack> mTrackList = new List<IKTrack>();

    public IKAnimation()
    {
    }

    public bool LoadData(string fname)
    {
        TextAsset Asset = ResourceLoader.Load<TextAsset>(fname);

        if (null == Asset) { Singleton<LogManager>.Instance.LogError("Open Fail IKAnimation[" + fname + "]"); return false; }

        Stream ss = new MemoryStream(Asset.bytes);
        BinaryReader br = new BinaryReader(ss);

        int NumOfTrack = 0;
        try
        {
            NumOfTrack = br.ReadInt32();
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogError("Read Fail IKAnimation[" + fname + "]" + e.ToString());
            // A file too short to hold the track count logs an error but still returns true, with
            // no tracks added.
            return true;
        }

        for (int i = 0; i < NumOfTrack; i++)
        {
            IKTrack track = new IKTrack();
            // Tracks share one reader, so each must consume exactly its own bytes for the next to
            // start in the right place.
            track.LoadTrack(br);
            mTrackList.Add(track);
            // For example, tracks ending at frames 12 and 20 give 20.
            mLastFrameNumber = Mathf.Max(mLastFrameNumber, track.LastFrameNumber);
        }

        return true;
    }

    public void ChangeImg(string oldImg, TexInfo newImg)
    {
        foreach (IKTrack key in mTrackList)
        {
            key.ChangeImg(oldImg, newImg);
        }
    }

    public int TrackCount
    {
        get { return mTrackList.Count; }
    }

    public void Draw(float fX, float fY, int frmNumber, TextureMgr.AlignOPT align)
    {
        foreach (IKTrack key in mTrackList)
        {
            key.Draw(fX, fY, frmNumber, align);
        }
    }
    public void DrawRotate(float fX, float fY, int frmNumber, TextureMgr.AlignOPT align)
    {

        foreach (IKTrack key in mTrackList)
        {
            key.DrawRotate(fX, fY, frmNumber, align);
        }
    }
    public int LastFrameNumber
    {
        get
        {
            return mLastFrameNumber;
        }
    }
    public IKFrame GetCurFrame(int trackNum, int frameNum)
    {
        // The result may be a new interpolated frame rather than a stored key.
        return mTrackList[trackNum].GetFrameForDraw(frameNum);
    }

    public void SetScale(Vector2 scale)
    {
        foreach (IKTrack key in mTrackList)
        {
            key.SetScale(scale);
        }
    }
}
