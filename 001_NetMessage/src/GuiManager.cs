/*
 * Singleton UI front end that owns the root GuiCanvas, routes gestures to a selected control, runs
 * per-frame housekeeping and draws the UI. The constructor registers gesture handlers with
 * GestureMgr. A one-finger tap hit-tests the canvas to pick mSelectedControl, and later drags and
 * touch-ups go to that control, or to the canvas if none is selected. Update destroys queued
 * controls, updates the canvas, fades the black overlay and counts idle time toward a forced
 * disconnect. Draw paints the content for the current draw mode, then the letterbox bars, debug
 * overlays and full-screen tints on top.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GuiManager
{
	private static GuiManager instance = null;
	/// <summary>
	/// The constructor assigns instance itself, so the result of new is not kept here.
	/// </summary>
	public static GuiManager Instance {
		get {
			if (instance == null)
				new GuiManager ();
			return instance;
		}
	}
	private Camera		mUICamera;
	private Rect        mClipRect;
	/// <summary>
	/// Sized from the screen when the field is initialised; SetResolution replaces it.
	/// </summary>
	private GuiCanvas   mGuiCanvas = new GuiCanvas (Screen.width, Screen.height);
	/// <summary>
	/// Receives drag and touch-up events; when null, handlers fall back to the canvas.
	/// </summary>
	private GuiControl  mSelectedControl;
	public bool			mIsOpenDebugWin = false;
	
	private bool		mUseBlackFrame;
	private Rect        mFrameRect1;
	private Rect        mFrameRect2;
	
	private float		mMarginX;
	private float		mMarginY;
	private float		mBlackAlpha = 0f;
	private bool 		m_bUseSceen = false;
	
	private float		mAvatarScale = 1f;

	private Color 		mSceenColor = Color.black;

	private bool		m_bActive = true;

	public enum UI_DRAW_TYPE
	{
		eUI_DRAW_TYPE_ALL			= 0,
		eUI_DRAW_TYPE_TUTORIAL_BG	= 1,
		eUI_DRAW_TYPE_CAPTURE		= 2,
		
		eUI_DRAW_TYPE_MAX			= 3
	}

	private UI_DRAW_TYPE mDrawType = UI_DRAW_TYPE.eUI_DRAW_TYPE_ALL;

	/// <summary>
	/// Controls handed to Destroy wait here until the next Update destroys them.
	/// </summary>
	private List<GuiControl> mDelList = new List<GuiControl>();

	#region Debug Memory Size Test

	public bool mShowMemory = false;

	private Rect mShowMemoryRect = new Rect (50f, 50f, 300f, 50f);

	private string mStrAvailMemory;
	private string mStrTotalMemory;

	private long mAvailMemory = 0;
	private long mTotalMemory = 0;

	private int mMemoryCheckFrameCount = 0;

	/// <summary>
	/// Milliseconds since the last one-finger tap or drag; mTimeOutLimitMin is in minutes.
	/// </summary>
	public int mTimeOutCheck = 0;
	public int mTimeOutLimitMin = 180;

	#endregion

	public GuiManager()
	{
		// A second construction logs and returns early, leaving the first instance in place; the
		// duplicate never registers gesture handlers and works on the first one's canvas.
		if (instance != null)
		{
			Singleton<LogManager>.Instance.LogUnityError("Error! Cannot have two instances " + ToString());
			mGuiCanvas = instance.mGuiCanvas;
			return;
		}
		instance = this;
		
		// Requires a GameObject named UICamera with a Camera; if it is missing, the next line
		// throws.
		GameObject gameObject = GameObject.Find("UICamera");
		mUICamera = (Camera)gameObject.GetComponent<Camera>();
		mClipRect = mUICamera.rect;
		mSelectedControl = mGuiCanvas;
		MakeFrame(Screen.width, Screen.height);

		#region GestureMgr 등록.
		
		GestureMgr.Instance.AddHandler("Gesture_1tap", new GestureHandler(Tap_1));		// 원터치 인식.
		GestureMgr.Instance.AddHandler("Gesture_2tap", new GestureHandler(Tap_2));		// 투터치 인식.
		
		GestureMgr.Instance.AddHandler("Gesture_1drag", new GestureHandler(Drag_1));	// 원터치 드래그 인식.
		GestureMgr.Instance.AddHandler("Gesture_2drag", new GestureHandler(Drag_2));	// 투터치 드래그 인식.
		
		GestureMgr.Instance.AddHandler("Gesture_1up", new GestureHandler(TouchUp_1));	// 원핑커 TouchUp 인식.

		#endregion
	}

	public void ActiveCam(bool bShow)
	{
		m_bActive = bShow;
	}

	public void SetResolution(int iWidth, int iHeight)
	{
		// Builds a fresh canvas at the new size and recomputes the letterbox bars for it.
		mGuiCanvas = new GuiCanvas (iWidth, iHeight);
		MakeFrame(iWidth, iHeight);
	}

	public bool UseBlackFrame
	{
		set { mUseBlackFrame = value; }
	}
	
	public float MarginX
	{
		get { return mMarginX; }
	}
	
	public float MarginY
	{
		get { return mMarginY; }
	}
	
	public float AvatarScale
	{
		get { return mAvatarScale; }
	}


	
	public void SetBlackScreen (float fBlack = 0.5f) { mBlackAlpha = fBlack; }


	public void StartColorScreen (Color kColor) { mSceenColor = kColor; m_bUseSceen = true; }
	public void EndColorScreen () { m_bUseSceen = false; }


	private void MakeFrame (int iWidth, int iHeight)
	{
		// Example 1136x640: wRatio 1.183 > hRatio 1.0, so |960 - 1136| = 176 and two 88 px bars go
		// on the left and right. For 960x768, |640 - 768| = 128 gives 64 px bars at top and
		// bottom.
		float wRatio = (float) iWidth / 960f;
		float hRatio = (float) iHeight / 640f;

		// Linear in aspect ratio: 1.5 (960x640) gives about 1.0, and 1.778 gives about 1.098.
		mAvatarScale = 0.353f * ((float)iWidth/(float)iHeight) + 0.4705f;
		
		if (Mathf.Abs(wRatio - hRatio) > 0.001f)
		{
			mUseBlackFrame = true;
			if (wRatio > hRatio)
			{
				float newWidth = Mathf.Abs(hRatio * 960f - iWidth);
				mMarginX = newWidth * 0.5f;
				
				mFrameRect1 = new Rect(0, 0, mMarginX, iHeight); 
				mFrameRect2 = new Rect(iWidth - mMarginX, 0, mMarginX, iHeight); 
				
			}
			else
			{
				float newHight = Mathf.Abs(wRatio * 640f - iHeight);
				mMarginY = newHight * 0.5f;

				mFrameRect1 = new Rect(0, 0, iWidth, mMarginY); 
				mFrameRect2 = new Rect(0, iHeight - mMarginY, iWidth, mMarginY); 
			}
		}
		else
		{
			mUseBlackFrame = false;
			mFrameRect1 = new Rect(0, 0, 0, 0); 
			mFrameRect2 = new Rect(0, 0, 0, 0); 
		}
	}
	public void Destroy (GuiControl ctrl)
	{
		// Destruction is deferred to Update, and deselecting stops further gestures from reaching
		// the control.
		mDelList.Add (ctrl);
		
		if (mSelectedControl == ctrl)
			mSelectedControl = null;
	}
	public GuiCanvas Canvas { get { return mGuiCanvas; } }
	
	public GuiControl SelectedControl
	{
		get { return mSelectedControl; }
		set { mSelectedControl = value; }
	}
	
	public Rect ClipRect
	{
		get { return mClipRect; }
		set
		{
			mClipRect = value;
			mUICamera.rect  = value;
		}
	}
	
	public void Update (int timeElapsed)
	{
		if (mDelList.Count > 0)
		{
			// Walks the queue backwards, skips null entries, then clears it so each control is
			// destroyed once per queueing.
			for (int i = mDelList.Count - 1; i >= 0; i--)
			{
				if (mDelList[i] != null)
				{
					mDelList[i].DestroyCtrl(false);
				}
			}
			
			mDelList.Clear ();
		}
		
		if(mUseCanvas)
		{
			mGuiCanvas.Update(timeElapsed);
		}
		
		
		Singleton<DrinkManager>.Instance.Update(timeElapsed);
		
		if (mBlackAlpha > 0f)
		{
			// At 0.0002 per ms, an alpha of 0.5 fades out in 2500 ms.
			mBlackAlpha -= 0.0002f * timeElapsed;
			if (mBlackAlpha < 0f) mBlackAlpha = 0f;
		}

		mTimeOutCheck += timeElapsed;

		// Integer seconds compared with the limit: at 180 minutes it fires once the count reaches
		// 10,801,000 ms. It then disconnects, shows the message and restarts the count.
		if ((mTimeOutCheck / 1000) > mTimeOutLimitMin * 60)
		{
			UI_MessageBoxOnCloseSocket.m_iServerType = 20000;
			Singleton<CNetwork>.Instance.DisconnetServer(UI_MessageBoxOnCloseSocket.m_iServerType);
			
			CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_248", false), ConstEHeader.EHTYPE.CHAT_OUTED);

			mTimeOutCheck = 0;
		}
	}
	
	public void Draw (Material mat)
	{
		// When inactive, nothing is drawn, and DrawStart/DrawEnd are not called.
		if(!m_bActive) return;

		TextureMgr.Instance.DrawStart ();
		
		switch (mDrawType)
		{
		case UI_DRAW_TYPE.eUI_DRAW_TYPE_ALL:
			if(mUseCanvas)
			{
				mGuiCanvas.DrawControl(mat);	
			}
			break;
		case UI_DRAW_TYPE.eUI_DRAW_TYPE_TUTORIAL_BG:
			Singleton<TutorialManager>.Instance.DrawRenderTarget ();
			break;
		case UI_DRAW_TYPE.eUI_DRAW_TYPE_CAPTURE:
			// Capture mode draws only the children that are not in the snapshot taken when the
			// mode was set, which means controls added after that.
			for (int i = 0; mGuiCanvas.GetChildControlCount() > i; ++i)
			{
				var controlObj = mGuiCanvas.GetChildControl(i);
				if (mCatureControl.Contains(controlObj))
					continue;

				controlObj.Draw(mat);
			}
			break;
		}
    
		// The bars are drawn after the content so they cover anything outside the 960x640 area.
		if (mUseBlackFrame)
		{
			TextureMgr.Instance.DrawSolidRect(mFrameRect1, Color.black);
			TextureMgr.Instance.DrawSolidRect(mFrameRect2, Color.black);
		}

		if (CEngine.Instance.DrawFPS)
		{
			TextureMgr.Instance.DrawSolidRect(0f, 0f, 380f, 20f, new Color(1f, 1f, 1f, 0.4f));
			
			string fps = "FPS : ";
			fps += FPSChecker.Instance.FPS;
			fps += "     ";
			fps += BundleManager.Instance.m_Progress;
		}

		if (mShowMemory)
		{
			// Heap sizes are queried every frame while the overlay is on.
			mAvailMemory = MemoryUtil.GetAvailHeapSize ();
			mTotalMemory = MemoryUtil.GetTotalHeapSize ();

			mStrAvailMemory = MemoryUtil.ChangeHumanValue (mAvailMemory);
			mStrTotalMemory = MemoryUtil.GetTotalHeapSize ().ToString () + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_BigM", true);

			TextureMgr.Instance.DrawSolidRect (mShowMemoryRect.x, mShowMemoryRect.y, mShowMemoryRect.xMax, mShowMemoryRect.yMax, new Color (0f, 0f, 0f, 0.3f));
			TextureMgr.Instance.DrawRect (mShowMemoryRect.x, mShowMemoryRect.y, mShowMemoryRect.xMax, mShowMemoryRect.yMax, gs.gsColor.Green);

			TextureMgr.Instance.DrawFont ("font20",
			                              mShowMemoryRect.center.x - (10f * GuiControl.SCALE), mShowMemoryRect.center.y,
			                              mStrAvailMemory, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_MID);

			TextureMgr.Instance.DrawFont ("font20",
			                              mShowMemoryRect.center.x, mShowMemoryRect.center.y,
			                              "/", Color.white, TextureMgr.AlignOPT.CENTER_MID);
			
			TextureMgr.Instance.DrawFont ("font20",
			                              mShowMemoryRect.center.x + (10f * GuiControl.SCALE), mShowMemoryRect.center.y,
			                              mStrTotalMemory, gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.LEFT_MID);
			
		}
		
		// Tints go on top of everything, and Flush runs before DrawEnd closes the batch.
		if (mBlackAlpha > 0f)
			TextureMgr.Instance.DrawSolidRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height, new Color (0, 0, 0, mBlackAlpha));

		if(m_bUseSceen)
			TextureMgr.Instance.DrawSolidRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height, mSceenColor);
		Singleton<FontStorageMgr>.Instance.Flush();
		TextureMgr.Instance.DrawEnd ();
	}
	
	public void CanvasClear ()
	{
		mGuiCanvas.ReleaseAll ();
	}
	
	public void SetLayer(GuiControl control, int eLayer)
	{
		if (control != null)
		{
			control.mLayer = eLayer;
		}
		
		// The layer sort runs even when control is null.
		mGuiCanvas.SetLayerSort();
	}

	#region Debuger
	public void OpenDebugWin()
	{
		// This flag keeps a second debug window from opening; nothing here clears it.
		if(!mIsOpenDebugWin)
		{
			UI_DebugWindow kWin = new UI_DebugWindow(Canvas);
			mIsOpenDebugWin = true;
		}
	}
	#endregion
	
	#region Gesture Method

	/// <summary>
	/// 원터치 TouchUp....
	/// </summary>
	private void TouchUp_1 (GestureBase gestureType)
	{
		onTouchUp_1 (gestureType.Pos);
	}
	/// <summary>
	/// 투터치 TouchUp....
	/// </summary>
	private void TouchUp_2 (GestureBase gestureType)
	{
		onTouchUp_2 (gestureType.Pos);
	}

	/// <summary>
	/// 원터치 Tap 감지.
	/// </summary>
	private void Tap_1 (GestureBase gestureType)
	{
		// Only one-finger taps and drags reset the idle timer.
		mTimeOutCheck = 0;
		Gesture_1tap h = gestureType as Gesture_1tap;
		if (h != null)
		{
			onTap_1 (h.Pos);
		}

		// Any one-finger tap dismisses the current speech bubble after the tap has been forwarded.
		if (mSpeechBubble != null)
		{
			mSpeechBubble.Destroy(false);
			mSpeechBubble = null;
		}
	}
	/// <summary>
	/// 투터치 Tap 감지.
	/// </summary>
	private void Tap_2 (GestureBase gestureType)
	{
		Gesture_2tap h = gestureType as Gesture_2tap;
		
		if (h != null)
			onTap_2 (h.Pos , h.Pos2);
	}
	/// <summary>
	/// 쓰리터치 Tap 감지.
	/// </summary>
	private void Tap_3 (GestureBase gestureType)
	{
	}

	/// <summary>
	/// 원터치 Drag 감지.
	/// </summary>
	private void Drag_1 (GestureBase gestureType)
	{
		mTimeOutCheck = 0;
		Gesture_1drag h = gestureType as Gesture_1drag;
		if (h != null)
			onDrag_1 (h);
	}
	/// <summary>
	/// 투터치 Drag 감지.
	/// </summary>
	private void Drag_2 (GestureBase gestureType)
	{
		Gesture_2drag h = gestureType as Gesture_2drag;
		if (h != null)
			onDrag_2 (h);
	}

	#endregion

	public bool onTouchUp_1 (Vector2 position)
	{
		if (mSelectedControl == null)
		{
			mSelectedControl = mGuiCanvas;
		}
		
		mSelectedControl.onTouchUp_1 (position);

		// A one-finger release ends the current direction trace.
		mGestureTracer.Clear ();
		
		return false;
	}
		
	public bool onTouchUp_2 (Vector2 position)
	{
		if (mSelectedControl == null)
		{
			mSelectedControl = mGuiCanvas;
		}
		
		mSelectedControl.onTouchUp_2 (position);
	
		return false;
	}

	public bool onTap_1 (Vector2 position)
	{
		// The hit-tested control keeps the selection for the drags and touch-up that follow.
		mSelectedControl = mGuiCanvas.FindControl (position);
		
		if (mSelectedControl == null)
			mSelectedControl = mGuiCanvas;

		mSelectedControl.onTap_1 (position);
		return false;
	}
		
	public bool onTap_2 (Vector2 position, Vector2 position2)
	{
		mSelectedControl = mGuiCanvas.FindControl (position);
		
		if (mSelectedControl == null)
			mSelectedControl = mGuiCanvas;

		mSelectedControl.onTap_2 (position, position2);
		return false;
	}

	public bool onDrag_1 (Gesture_1drag h)
	{
		if (mSelectedControl == null)
			mSelectedControl = mGuiCanvas;
		
		mSelectedControl.onDrag_1 (h);
		int dir = judgeDir (h.Delta);
		
		if (dir == 0)
			return false;

		// The trace stores only direction changes, e.g. up, up, down is recorded as 1, 2.
		if (mGestureTracer.Count == 0)
		{
			mGestureTracer.Add (dir);
		}
		else	// 0 : None, 1 : Up, 2 : Down, 3 : Left, 4 : Right
		{
			if (mGestureTracer [mGestureTracer.Count - 1] != dir)
				mGestureTracer.Add (dir);
			
			// Checked on every counted drag event while the trace holds exactly 100 entries
			// starting up, down, left, right, up, down.
			if (mGestureTracer.Count == 100 && mGestureTracer [0] == 1 && mGestureTracer [1] == 2 && mGestureTracer [2] == 3 && mGestureTracer [3] == 4 && mGestureTracer [4] == 1 && mGestureTracer [5] == 2)
			{
				new UI_LogFilterPopup(Instance.Canvas, string.Empty);
			}
		}

		return false;
	}

	protected int judgeDir (Vector2 delta)
	{
		// 작게 움직였을 때는 아무 것도 하지 않도록.
		if ((Mathf.Abs (delta.x) + Mathf.Abs (delta.y)) < 20f)
			return 0;
		
		if (Mathf.Abs (delta.x) < Mathf.Abs (delta.y))
		{
			if (delta.y < 0)	return 1;
			else				return 2;
		}
		else
		{
			if (delta.x < 0)	return 3;
			else				return 4;
		}
	}

	public bool onDrag_2 (Gesture_2drag h)
	{
		if (mSelectedControl == null)
			mSelectedControl = mGuiCanvas;
		
		mSelectedControl.onDrag_2 (h);
		
		return false;
	}

	public void ResetSelectedControlDragX ()
	{
		if (mSelectedControl == null)
			return ;

		GuiControl lastControl = mSelectedControl;
		// The selected control may pass the drag to another control, and the one that lost it gets
		// onTouchCanceled.
		mSelectedControl = mSelectedControl.GetDragXUseControl ();

		if (lastControl != mSelectedControl)
			lastControl.onTouchCanceled();
	}

	public void ResetSelectedControlDragY ()
	{
		if (mSelectedControl == null)
			return ;
		
		GuiControl lastControl = mSelectedControl;
		mSelectedControl = mSelectedControl.GetDragYUseControl ();

		if (lastControl != mSelectedControl)
			lastControl.onTouchCanceled();
	}

	public UI_DRAW_TYPE DrawType
	{
		get { return mDrawType; }
		set
		{
			// The snapshot is always cleared, and it is refilled only when switching into capture
			// mode from another mode.
			mCatureControl.Clear ();

			if (mDrawType != UI_DRAW_TYPE.eUI_DRAW_TYPE_CAPTURE
			    && value == UI_DRAW_TYPE.eUI_DRAW_TYPE_CAPTURE
			    && mGuiCanvas != null)
			{
				for (int i = 0; mGuiCanvas.GetChildControlCount() > i; ++i)
				{
					mCatureControl.Add(mGuiCanvas.GetChildControl(i));
				}
			}

			mDrawType = value;
		}
	}

	protected List<int> mGestureTracer = new List<int>();
	protected List<GuiControl> mCatureControl = new List<GuiControl>();

	public bool			mUseCanvas = true;

	/// <summary>
	/// Set by the UI_GuiSpeechBubble constructor and destroyed by the next one-finger tap.
	/// </summary>
	public UI_GuiSpeechBubble mSpeechBubble = null;
}
