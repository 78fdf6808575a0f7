/*
 * Animates horizontal page swiping on a GuiPage with three states that share AniMgr's offset,
 * mDistX. A tap moves to PageDragState and records the start x, drags set the offset and speed,
 * and touch-up wraps the offset to the page width and calls SetDragEnd. After release,
 * PageDragState keeps moving the page at the release speed until it is slow, has no next page or
 * passes 80% of the width. Then PageAniState decides whether to move to the next page and shrinks
 * the offset to zero, and PageStopState resets temporary data. Each tick, AniMgr.UpdateTime runs
 * the current state and then sends mDistX to GuiPage.SetDrawCtrl.
 */
using UnityEngine;

public class PageBaseState : State
{
	protected AniMgr mAniMgr;
	
	public PageBaseState(AniMgr mgr)
	{
		mAniMgr = mgr;
	}
	
	public virtual bool onTap_1 (Vector2 position)
	{ return true; }
	public virtual bool onDrag_1 (Gesture_1drag h)
	{ return true; }
	public virtual bool onTouchUp_1 (Vector2 position)
	{ return true; }
}

public class PageStopState : PageBaseState
{
	public PageStopState(AniMgr mgr) : base (mgr)
	{}
	
	public override void OnEnter (State oldState)
	{
		base.OnEnter( oldState );

		mAniMgr.ResetTempData ();
	}
}

public class PageDragState : PageBaseState
{
	private float mSpeed;
	/// <summary>
	/// Stays false while the finger is down, so UpdateTime leaves the offset to onDrag_1 until
	/// SetDragEnd is called.
	/// </summary>
	private bool	mDragEnd = false;
	
	public PageDragState(AniMgr mgr) : base (mgr)
	{}
	
	public override void OnEnter (State oldState)
	{
		base.OnEnter( oldState );
		
		mDragEnd = false;
		
		mSpeed = mAniMgr.DragSpeed;
	}
	
	public override void UpdateTime (float deltatime)
	{
		if (mDragEnd)
		{
			// Caps the step at 0.016 s so a long frame cannot throw the page a large distance in
			// one tick.
			if ( deltatime > 0.016f )
			{
				deltatime = 0.016f;								// 60 frame. 62.5f / 1000.
			}
			
			if (mSpeed == 0 && mAniMgr.MovingDist == 0)
			{
				mAniMgr.ChangeState("PageStopState");
				return;
			}
			else if (Mathf.Abs(mSpeed) < 20f || mAniMgr.ExistNext() == false)
			{
				// A slow release (|speed| under 20) or a missing next page hands over to
				// PageAniState, which either commits or snaps back.
				mAniMgr.ChangeState("PageAniState");
			}
			else
			{
				// 터치를 떼는 순간부터 감속.
				mAniMgr.MovingDist += mSpeed * deltatime * 50f;
				
				// With the capped step, each tick adds speed * 0.8, e.g. speed 30 moves 24 px per
				// tick until |offset| passes 0.8 * width (512 px for 640).
				if (Mathf.Abs(mAniMgr.MovingDist) > mAniMgr.ControlWidth * 0.8f)
				{
					mAniMgr.ChangeState("PageAniState");
				}
			}
		}
	}
	
	public void SetDragEnd()
	{
		mDragEnd = true;
		// Uses the drag delta from the last onDrag_1 event as the release speed.
		mSpeed = mAniMgr.DragSpeed;
	}
}

public class PageAniState : PageBaseState
{
	public PageAniState(AniMgr mgr) : base (mgr)
	{} 
	
	public override void OnEnter (State oldState)
	{
		base.OnEnter( oldState );
		
		// 다음 페이지로 넘어갈 것인지?
		// 아님 첫 페이지로 되돌아 갈 것인지?
		if (mAniMgr.ExistNext () && Mathf.Abs (mAniMgr.MovingDist) > (float)mAniMgr.ControlWidth * 0.5f)
		{
			// Shifts the offset one width toward zero so the motion continues from the new page's
			// side, e.g. width 640 and offset 400 becomes -240.
			if (mAniMgr.MovingDist > 0) mAniMgr.MovingDist -= (float)mAniMgr.ControlWidth;
			else if (mAniMgr.MovingDist < 0) mAniMgr.MovingDist += (float)mAniMgr.ControlWidth;

			mAniMgr.SetNextControlToCurrent();
		}
	}
	
	public override void OnExit (State newState)
	{
	}
	
	public override void UpdateTime (float deltatime)
	{
		if( deltatime > 0.016f )
		{
			deltatime = 0.016f;								// 60 frame. 62.5f / 1000.
		}

		if (mAniMgr.MovingDist != 0)
		{
			// The factor is 0.64 per tick at 0.016 s, so 100 becomes 64, then 41, until it drops
			// under 1 and snaps to 0.
			mAniMgr.MovingDist *= 0.8f * deltatime * 50f;
			
			if (Mathf.Abs(mAniMgr.MovingDist) < 1f)
			{
				mAniMgr.MovingDist = 0;
				mAniMgr.ChangeState("PageStopState");
			}
		}
	}	
}


//-------------------------------------
public class AniMgr : StateMgr
{
	private GuiPage		mGuiPage;
	
	private PageDragState 	mDragState;
	
	// Drag 관련 변수
	private float		mDragStartx;
	/// <summary>
	/// Current horizontal page offset, read and written by all three states through MovingDist.
	/// </summary>
	private float		mDistX;
	private float		mSpeed;
	
	public AniMgr(GuiPage ctrl)
	{
		Init();
		
		mGuiPage = ctrl;
		mGuiPage.SetDrawCtrl (0);
	}

	protected void Init()
	{
		mDragState = new PageDragState(this);

		AddState (new PageStopState(this));
		AddState (mDragState);							// GestureDrag
		AddState (new PageAniState(this));
	}
	
	public override void UpdateTime (float deltatime)
	{
		base.UpdateTime (deltatime);

		mGuiPage.SetDrawCtrl (mDistX);
	}

	public bool IsAniState()
	{
		// Compares by the state's type name, so renaming PageAniState breaks this check.
		return currentState.ToString () == "PageAniState";
	}

	public PageBaseState CurrentBaseState
	{
		get { return (currentState as PageBaseState); }
	}

	public float MovingDist
	{
		get { return mDistX; }
		set { mDistX = value; }
	}

	public bool onTap_1 (Vector2 position)
	{
		// A touch-down always restarts dragging, even if a release animation is still running.
		ChangeState("PageDragState");
		
		mDragStartx = position.x;
		return true;
	}
	
	
	public bool onDrag_1 (Gesture_1drag h)
	{
		// The offset is measured from the tap position, not summed from the deltas.
		mDistX = h.Pos.x - mDragStartx;
		mSpeed = h.Delta.x;
		return true;
	}
	
	public bool onTouchUp_1 (Vector2 position)
	{
		mGuiPage.SetupIndex ();
		
		// C# % keeps the dividend's sign, e.g. width 640 and offset -700 gives -60.
		mDistX = mDistX % (float) mGuiPage.ControlRt.width;
		
		// Release is handled by the stored drag state instance, which must be the current state
		// for UpdateTime to act on it.
		mDragState.SetDragEnd();
		return true;
	}

	public int ControlWidth
	{
		get { return (int) mGuiPage.ControlRt.width; }
	}

	public bool ExistNext()
	{
		return mGuiPage.ExistNext ();
	}

	public void SetNextControlToCurrent()
	{
		mGuiPage.SetNextControlToCurrent ();
	}

	public float DragSpeed
	{
		get { return mSpeed; }
	}

	public void ResetTempData()
	{
		if( null != mGuiPage )
		{
			mGuiPage.ResetTempData();
		}
	}
}
