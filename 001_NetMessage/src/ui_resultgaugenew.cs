/*
 * Draws a gauge that animates from a current rate toward a goal rate, as a stretched centre image
 * with left and right caps. Update advances 0.001 per elapsed time unit and reports each step as
 * an "added,<amount>" event, then "end" when the goal is reached. SetStart jumps without animating
 * and SetGoal sets a new target.
 */
using UnityEngine;
public class UI_ResultGaugeNew : GuiControl
{
	public TexInfo	mLeftInfo;
	public TexInfo	mCenterInfo;
	public TexInfo	mRightInfo;
	
	private	float	mCurGaugePos;
	private float	mGoalPos;
	
	public UI_ResultGaugeNew(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int sizex, string leftimg, string centerimg, string rightimg = null)
	{
		mLeftInfo = TaiManager.Instance.GetInfo(leftimg);
		mCenterInfo = TaiManager.Instance.GetInfo(centerimg);
		mRightInfo = TaiManager.Instance.GetInfo(rightimg);
		
		OriginalInfo	oriInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, mCenterInfo.Height);
		
		Init(parent, oriInfo);
		
		SetGoal(0f);
	}
	
	public virtual void	DrawGaugeImg(float rate)
	{
		// Stretches the centre texture so rate 1 fills the control's width; rate 0.5 fills half.
		float	sx = mRect.width / (mCenterInfo.Width * TextureMgr.Instance.SCALE) * rate;
		
		TextureMgr.Instance.DrawInfo(mCenterInfo, mRect.x, mRect.y, new Vector2(sx, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mLeftInfo, mRect.x, mRect.y, TextureMgr.AlignOPT.RIGHT_TOP);
		TextureMgr.Instance.DrawInfo(mRightInfo, mRect.x+mRect.width*rate, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
	}
	
	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
		
		// Only forward motion animates: a goal at or below the current position leaves the gauge
		// where it is.
		if(mCurGaugePos >= mGoalPos)
			return;
		
		// A gap under 0.02 snaps straight to the goal.
		if((mGoalPos - mCurGaugePos) < 0.02f)
		{
			mCurGaugePos = mGoalPos;
		
			RunEvent(this, "end");
		}
		else
		{
			float	added = timeElapsed * 0.001f;
			mCurGaugePos += added;
			
			if(mCurGaugePos >= mGoalPos)
			{
				mCurGaugePos = mGoalPos;

				RunEvent(this, "end");
			}
			else
			{
				string	arg = "added,";
				arg += added;
				RunEvent(this, arg);
			}
		}
	}
	
	public override void Draw (Material mat)
	{
		base.Draw (mat);
		
		DrawGaugeImg(mCurGaugePos);
	}
	
	public void SetStart(float rate)
	{
		mCurGaugePos = rate;
		mGoalPos = rate;
	}
	
	public void	SetGoal(float rate)
	{
		// Setting the same goal again fires "end" at once, since Update would not move.
		if(rate == mGoalPos)
		{
			RunEvent(this, "end");
		}
		
		mGoalPos = rate;
	}
	
	public float	CurRate { get { return mCurGaugePos; } }
}
