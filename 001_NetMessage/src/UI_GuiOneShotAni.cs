/*
 * Plays a named IK animation at a given position as a layer-2 GUI control. Each frame, Update
 * advances the animation. When it ends, Update replays it while loopCount remains, then runs the
 * optional callback and destroys the control unless IsLoopDestroy is false.
 */
using UnityEngine;

public delegate void FuncAfterOneShotAni ();

public class GuiOneShotAni : GuiControl
{
	protected IKAniState mAni;

	protected Vector2	mAniPos;
	protected FuncAfterOneShotAni	mFuncAfterAni;

	private int			mLoopCount = 0;

	private bool		mIsLoopDestory;

	public GuiOneShotAni (GuiControl parent, string aniName, Vector2 aniPos, 
	                      FuncAfterOneShotAni funcAfterAni = null, bool bLoop = false,
	                      int loopCount = 0, bool IsLoopDestroy = true)
	{
		// The zero rect does not matter because drawing uses mAniPos.
		OriginalInfo rt = OriginalInfo.zero;
		Init (parent, rt);

		IKAnimation ani = new IKAnimation ();
		ani.LoadData (aniName);

		mAni = new IKAniState ();
		mAni.Init( ani, bLoop );

		mAniPos = aniPos;
		mFuncAfterAni = funcAfterAni;

		mLoopCount = loopCount;
		mIsLoopDestory = IsLoopDestroy;

		SetLayer (2);
	}

	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);

		if( null == mAni ) return;
		
		mAni.ToNext (timeElapsed);
		
		if( mAni.IsEnd() )
		{	
			// Each replay skips the callback, so loopCount 2 plays the animation three times in
			// all.
			if( mLoopCount > 0 )
			{
				mLoopCount--;
				mAni.StepBegin();
				return;
			}

			if( null != mFuncAfterAni )
				mFuncAfterAni ();

			if( mIsLoopDestory )
				Destroy (false);
		}
	}

	public void StepBegin()
	{
		mAni.StepBegin();
	}

	public bool IsEnd()
	{
		return mAni.IsEnd();
	}

	public bool IsLoop()
	{
		return mAni.IsLoop();
	}

	public override void Draw (Material mat)
	{
		// A hidden control also skips base.Draw.
		if( !mIsShow ) return;

		if (mAni != null)
			mAni.Draw (mAniPos);
		
		base.Draw (mat);
	}

	public void SetAniLoop(bool bIsLoop)
	{
		mAni.SetLoop(bIsLoop);
	}

	public void SetAniPos(Vector2 vecPos)
	{
		mAniPos = vecPos;
	}
	
	public int GetCurAniFrame()
	{
		return mAni.GetCurFrame ();
	}
	
	public void SetAlign(TextureMgr.AlignOPT align)
	{
		mAni.SetAlign (align);
	}
	public void SetScale( Vector2 scale )
	{
		mAni.SetScale (scale);
	}
}
