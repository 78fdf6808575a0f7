/*
 * Shows a translucent panel with the target and ball positions on the ground plane and shot
 * statistics, and plots the ball's path. Update adds the ball position whenever it changes, finds
 * the first bounce, and turns each sample into a 2D point. Before the bounce a point is measured
 * from the first sample, with the line toward the target turned onto the y axis. After it, a point
 * is measured from the bounce point along the line of travel. TraceInfo turns the recorded samples
 * into key points and distances. SetPos hands it the samples, Cal runs every Update, and ClearPos
 * resets the samples between shots.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ShotInfo : GuiControl {

	public static UI_ShotInfo Instance;
	public static List<AutoShotInfo> mShotList = new List<AutoShotInfo>();

	/// <summary>
	/// World positions of the ball, one for each Update in which it moved.
	/// </summary>
	List<Vector3> mBallPosList = new List<Vector3>();
	/// <summary>
	/// Post-bounce points, relative to the bounce sample, rotated and scaled by 15.
	/// </summary>
	List<Vector2> mBallRunPosList = new List<Vector2>();
	/// <summary>
	/// Pre-bounce points relative to the first sample, rotated but not scaled.
	/// </summary>
	List<Vector2> mBallFlyPosList = new List<Vector2>();

	/// <summary>
	/// Sideways extremes of the flight points. ClearPos resets both to 0, so the maximum never
	/// drops below 0 and the minimum never rises above it.
	/// </summary>
	float mFlyMaxX = 0.0f;
	float mFlyMinX = 0.0f;

	/// <summary>
	/// Index in mBallPosList of the first bounce, or -1 until one is found.
	/// </summary>
	int mBounceIndex = -1;

	/// <summary>
	/// Angles from Atan on the ground plane. ClearPos leaves them as they are, so they are only
	/// overwritten when a new shot reaches the matching step.
	/// </summary>
	float mBaseAng = 0.0f;
	float mFlyBaseAng = 0.0f;

	TraceInfo mTraceInfo = new TraceInfo();

	public UI_ShotInfo(GuiControl parent) {

		var org = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_TOP, 100.0f, 100.0f, 400.0f, 220.0f );
		Init(parent, org);
		Instance = this;
	}

    /// <summary>
    /// Returns false for every position.
    /// </summary>
    public override bool IsContains(Vector2 pos) {
        return false;
    }

	public void ClearPos() {
		mBallPosList.Clear();
		mBallRunPosList.Clear();
		mBallFlyPosList.Clear();
		mBounceIndex = -1;
		mFlyMaxX = 0.0f;
		mFlyMinX = 0.0f;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// A sample is taken only when there is a current player and the ball has moved since the
		// last sample, so a resting ball adds nothing.
		if (CPlayerManager.CurPlayerInstance() != null && (mBallPosList.Count == 0 || mBallPosList[mBallPosList.Count - 1] != CPlayerManager.CurPlayerInstance().GetBall().position)) {

			mBallPosList.Add(CPlayerManager.CurPlayerInstance().GetBall().position);

			// A bounce is the middle of the last three samples when it is lower than both
			// neighbours. For example, heights 0.5, 0.1, 0.3 put the bounce at the 0.1 sample. It
			// is found at most once between ClearPos calls.
			if (mBounceIndex == -1 && mBallPosList.Count > 2) {
			
				if (mBallPosList[mBallPosList.Count - 3].y > mBallPosList[mBallPosList.Count - 2].y) {

					if (CPlayerManager.CurPlayerInstance().GetBall().position.y > mBallPosList[mBallPosList.Count - 2].y) {

						mBounceIndex = mBallPosList.Count - 2;

						Vector3 pos = CPlayerManager.CurPlayerInstance().GetBall().position - mBallPosList[mBounceIndex];
						Vector2 pos2d = new Vector2(pos.x, pos.z).normalized;
						// Atan of z over x keeps only the line of travel, not which way along it:
						// the angle always falls between -PI/2 and PI/2.
						mBaseAng = Mathf.Atan(pos2d.y / pos2d.x);

					}
				}
			}

			// Set on the second sample, from that sample toward the target. The first sample's
			// point is the zero vector, which no rotation changes, so the earlier angle does not
			// matter.
			if (mBallPosList.Count == 2) {
				
				Vector3 ballPos = CPlayerManager.CurPlayerInstance().GetBall().position;
				Vector3 targetPos = Target.Instance.position;
				Vector2 posDir = new Vector2(targetPos.x - ballPos.x, targetPos.z - ballPos.z).normalized;
				mFlyBaseAng = Mathf.Atan(posDir.y / posDir.x);
			}


			if (mBounceIndex != -1) {

				Vector3 pos = CPlayerManager.CurPlayerInstance().GetBall().position - mBallPosList[mBounceIndex];
				Vector2 pos2d = new Vector2(pos.x, pos.z);
				// Rotates by PI/2 minus the base angle, so a direction at the base angle lands on
				// the +y axis. With an angle of 0, (1, 0) becomes (0, 1).
				pos2d = new Vector2(pos.x * Mathf.Cos(gs.CConst.PI * 0.5f - mBaseAng) - pos.z * Mathf.Sin(gs.CConst.PI * 0.5f - mBaseAng), pos.x * Mathf.Sin(gs.CConst.PI * 0.5f - mBaseAng) + pos.z * Mathf.Cos(gs.CConst.PI * 0.5f - mBaseAng));

				// Scaled by 15 before plotting; flight points are not scaled.
				mBallRunPosList.Add(pos2d * 15.0f);

			} else {

				Vector3 pos = CPlayerManager.CurPlayerInstance().GetBall().position - mBallPosList[0];
				Vector2 pos2d = new Vector2(pos.x, pos.z);
				pos2d = new Vector2(pos.x * Mathf.Cos(gs.CConst.PI * 0.5f - mFlyBaseAng) - pos.z * Mathf.Sin(gs.CConst.PI * 0.5f - mFlyBaseAng), pos.x * Mathf.Sin(gs.CConst.PI * 0.5f - mFlyBaseAng) + pos.z * Mathf.Cos(gs.CConst.PI * 0.5f - mFlyBaseAng));

				// Until a bounce is found, every sample is a flight point measured from the first
				// sample.
				FlyPosAdd(pos2d);
			}
		}

		// Runs every frame, so the figures change only after SetPos supplies new key points.
		mTraceInfo.Cal();
	}

	void FlyPosAdd(Vector2 pos) {

		mBallFlyPosList.Add(pos);

		// Keeps the sideways extremes shown in the panel text.
		if (mFlyMaxX < pos.x) {
			mFlyMaxX = pos.x;
		}
		if (mFlyMinX > pos.x) {
			mFlyMinX = pos.x;
		}
	}

	/// <summary>
	/// Hands TraceInfo the whole sample list. It must be called for the statistics to reflect the
	/// current samples.
	/// </summary>
	public void SetPos() {
		mTraceInfo.SetPos(mBallPosList);
	}

	public override void Draw(Material mat)
	{
		// The panel background goes under the text, and base.Draw runs last so children draw on
		// top.
		TextureMgr.Instance.DrawSolidRect(mRect, new Color32(0, 0, 0, 128));
		
		Vector3 targetPos = Target.Instance.position;
		Vector3 ballPos = Vector3.zero;

        if (CPlayerManager.CurPlayerInstance() != null)
        {
            ballPos = CPlayerManager.CurPlayerInstance().GetBall().position;
		}

		string str1 = string.Format("target : {0}, {1}", targetPos.x, targetPos.z);
		string str2 = string.Format("ball : {0}, {1}", ballPos.x, ballPos.z);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 10f * SCALE, str1, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 50f * SCALE, str2, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);

        UI_Tutorial_ClickShot step = Singleton<TutorialManager>.Instance.m_pCurTutorial as UI_Tutorial_ClickShot;

		string strHightestDist =  string.Format("Highest Dist : {0}", mTraceInfo.mHighestDist);
		string strHightestY =  string.Format("Highest Height : {0}", mTraceInfo.mHighestY);
		string strHightestFlyingDist =  string.Format("Flying Dist : {0}", mTraceInfo.mFlyingDist);
		string strHightestRunDist =  string.Format("Run Dist : {0}", mTraceInfo.mRunDist);
		string strFlySizeX =  string.Format("Flying Max X : {0}", mFlyMaxX);
		string strFlySizeY =  string.Format("Flying Min X : {0}", mFlyMinX);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 90f * SCALE, strHightestDist, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 110f * SCALE, strHightestY, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 130f * SCALE, strHightestFlyingDist, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 150f * SCALE, strHightestRunDist, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 170f * SCALE, strFlySizeX, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 190f * SCALE, strFlySizeY, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);

		// Plots need at least two samples because DrawLine reads them in pairs. The anchors are
		// fixed multiples of SCALE.
		if (mBallPosList.Count > 1) {

			DrawLine(150f * SCALE, 500f * SCALE);
			DrawRunLine(850f * SCALE, 500f * SCALE);
			DrawFlyLine(650f * SCALE, 500f * SCALE);
		}

		base.Draw(mat);
	}

	public void DrawFlyLine(float x, float y) {

		Vector2 prevPos = Vector2.zero;

		// Segments run from the anchor through each point except the last two. Points with
		// positive y and negative x, or both positive, are drawn with y flipped for the screen.
		// All other points are mirrored through the anchor, and the previous point is mirrored the
		// same way.
		for (int i = 0; i < mBallFlyPosList.Count - 2; ++i) {

			if (mBallFlyPosList[i].x > 0 && mBallFlyPosList[i].y > 0) {
				TextureMgr.Instance.DrawLine(x + prevPos.x, y - prevPos.y, x + mBallFlyPosList[i].x, y - mBallFlyPosList[i].y, Color.white, Color.white);
            }
			else if (mBallFlyPosList[i].x < 0 && mBallFlyPosList[i].y > 0) {
				TextureMgr.Instance.DrawLine(x + prevPos.x, y - prevPos.y, x + mBallFlyPosList[i].x, y - mBallFlyPosList[i].y, Color.white, Color.white);
            }
			else if (mBallFlyPosList[i].x < 0 && mBallFlyPosList[i].y < 0) {
				TextureMgr.Instance.DrawLine(x - prevPos.x, y + prevPos.y, x - mBallFlyPosList[i].x, y + mBallFlyPosList[i].y, Color.white, Color.white);
            }
			else {
				TextureMgr.Instance.DrawLine(x - prevPos.x, y + prevPos.y, x - mBallFlyPosList[i].x, y + mBallFlyPosList[i].y, Color.white, Color.white);
			}

			prevPos = mBallFlyPosList[i];
		}
	}

	public void DrawRunLine(float x, float y) {

		// Nothing is drawn before a bounce is found. Points are mapped with the same branches as
		// in DrawFlyLine.
		if (mBounceIndex != -1) {

			Vector2 prevPos = Vector2.zero;
			for (int i = 0; i < mBallRunPosList.Count - 2; ++i) {

				if (mBallRunPosList[i].x > 0 && mBallRunPosList[i].y > 0) {
					TextureMgr.Instance.DrawLine(x + prevPos.x, y - prevPos.y, x + mBallRunPosList[i].x, y - mBallRunPosList[i].y, Color.white, Color.white);
				}
				else if (mBallRunPosList[i].x < 0 && mBallRunPosList[i].y > 0) {
					TextureMgr.Instance.DrawLine(x + prevPos.x, y - prevPos.y, x + mBallRunPosList[i].x, y - mBallRunPosList[i].y, Color.white, Color.white);
				}
				else if (mBallRunPosList[i].x < 0 && mBallRunPosList[i].y < 0) {
					TextureMgr.Instance.DrawLine(x - prevPos.x, y + prevPos.y, x - mBallRunPosList[i].x, y + mBallRunPosList[i].y, Color.white, Color.white);
				}
				else {
					TextureMgr.Instance.DrawLine(x - prevPos.x, y + prevPos.y, x - mBallRunPosList[i].x, y + mBallRunPosList[i].y, Color.white, Color.white);
				}

				prevPos = mBallRunPosList[i];
			}
		}
	}

    public void DrawLine(float x, float y) {

		// Shades a band starting at half the screen height behind the plots.
		TextureMgr.Instance.DrawSolidRect(0.0f, Screen.height * 0.5f, Screen.width, Screen.height, new Color32(0, 0, 0, 64));

		Vector3 firstPos = mBallPosList[0];

		// Side view: x grows by the ground distance between samples times SCALE, and y is the
		// sample's own height times SCALE, since firstPos.y plus y1 equals that height.
		float sumY = 0.0f;
		for (int i = 0; i < mBallPosList.Count - 1; ++i) {

			float y1 = mBallPosList[i].y - firstPos.y;
			float y2 = mBallPosList[i + 1].y - firstPos.y;
			float dist = Vector2.Distance(new Vector2(mBallPosList[i].x, mBallPosList[i].z),
				new Vector2(mBallPosList[i + 1].x, mBallPosList[i + 1].z)) * SCALE;

			TextureMgr.Instance.DrawLine(x + sumY, y - (firstPos.y + y1) * SCALE, x + sumY + dist, y - (firstPos.y + y2) * SCALE, Color.white, Color.white);

			sumY += dist;
		}
	}

	public override void onDestroy()
	{
		// Clears the static Instance.
		Instance = null;
	}
}

/// <summary>
/// Key points of one shot: mPos1 is the start, mPos2 the first sample after the height starts to
/// fall, mPos3 the first sample after it rises again, and mPos4 the last sample.
/// </summary>
public class TraceInfo {

	Vector3 mPos1;
	Vector3 mPos2;
	Vector3 mPos3;
	Vector3 mPos4;

	public float mHighestDist;
	public float mHighestY;

	public float mFlyingDist;
	public float mRunDist;
	public float mResultDist;

	int mState = 0;

	public TraceInfo() {

	}

	public void Cal() {

		// All distances are measured on the ground plane. Before any SetPos every point is zero,
		// so each result is 0. mResultDist is the straight line from start to end, not flying plus
		// run.
		mHighestDist = Vector2.Distance(new Vector2(mPos2.x, mPos2.z), new Vector2(mPos1.x, mPos1.z));
		mHighestY = mPos2.y - mPos1.y;

		mFlyingDist = Vector2.Distance(new Vector2(mPos3.x, mPos3.z), new Vector2(mPos1.x, mPos1.z));
		mRunDist = Vector2.Distance(new Vector2(mPos4.x, mPos4.z), new Vector2(mPos3.x, mPos3.z));
		mResultDist = Vector2.Distance(new Vector2(mPos4.x, mPos4.z), new Vector2(mPos1.x, mPos1.z));

	}

	public void SetPos(List<Vector3> traceList) {

		bool isRun = false;
		// With one sample or none, all key points stay as they were.
		if (traceList.Count > 1) {

			int state = 0;

			Vector3 prevPos = traceList[0];

			mPos1 = traceList[0];

			for (int i = 1; i < traceList.Count; ++i) {

				if (state == 0) {
					
					// Heights are compared in hundredths, rounded half up for positive y: 1.234
					// gives 123 and 1.236 gives 124, so changes smaller than about 0.01 do not
					// count.
					int tmp1 = (int)((prevPos.y + 0.005) * 100.0);
					int tmp2 = (int)((traceList[i].y + 0.005) * 100.0);

					// mPos2 is the first lower sample, one step past the highest one.
					if (tmp1 > tmp2) {
						state = 1;
						mPos2 = traceList[i];
					}
				} else if (state == 1) {

					int tmp1 = (int)((prevPos.y + 0.005) * 100.0);
					int tmp2 = (int)((traceList[i].y + 0.005) * 100.0);

					// The first rise after the descent marks the landing, and the scan stops here.
					if (tmp1 < tmp2) {

						state = 2;
						mPos3 = traceList[i];
						isRun = true;
						break;
					}
				}


				prevPos = traceList[i];
			}

			// The last sample is the end point whether or not a landing was found.
			mPos4 = traceList[traceList.Count - 1];

			// With no rise found, the landing equals the end, so mRunDist becomes 0. If no fall
			// was found either, mPos2 keeps its earlier value.
			if (isRun == false) {
				mPos3 = mPos4;
			}
		}
	}

}
