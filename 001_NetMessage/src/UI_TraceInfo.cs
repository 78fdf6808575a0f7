/*
 * Draws a translucent panel listing four values from a TraceInfo: highest distance, highest
 * height, flying distance and run distance. Each Update calls mTraceInfo.Cal(), so the panel shows
 * values recalculated every update. The constructor stores the newest panel in the static
 * Instance, and onDestroy clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

public class UI_TraceInfo : GuiControl
{
    public static UI_TraceInfo Instance;

	public TraceInfo    mTraceInfo = new TraceInfo();
    public UI_TraceInfo(GuiControl parent)
    {
        // Gets a 400 by 180 rect from TextureMgr.AdjRect, aligned to the parent's left-top corner
        // with offset 100, 100.
        OriginalInfo resize = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 100.0f, 100.0f, 400.0f, 180.0f);
        Init(parent, resize);
        Instance = this;
    }

    public static List<AutoShotInfo> mShotList = new List<AutoShotInfo>();
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

		mTraceInfo.Cal();
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Instance = null;
    }

    public override void Draw(Material mat)
    {
        // Black at alpha 128 of 255 covers the panel at about half opacity; the four text lines
        // start 10 units in from the left and top, 40 units apart, each scaled by SCALE.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color32(0, 0, 0, 128));

		string Track1_s = string.Format("Highest Dist : {0}", mTraceInfo.mHighestDist);
		string Track2_s = string.Format("Highest Height : {0}", mTraceInfo.mHighestY);
		string Track3_s = string.Format("Flying Dist : {0}", mTraceInfo.mFlyingDist);
		string Track4_s = string.Format("Run Dist : {0}", mTraceInfo.mRunDist);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 10.0f * SCALE, mRect.y + 10 * SCALE, Track1_s, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 10.0f * SCALE, mRect.y + 50 * SCALE, Track2_s, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 10.0f * SCALE, mRect.y + 90 * SCALE, Track3_s, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 10.0f * SCALE, mRect.y + 130 * SCALE, Track4_s, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID);

        base.Draw(mat);
    }

}
