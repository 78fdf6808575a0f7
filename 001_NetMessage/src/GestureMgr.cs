/*
 * Turns raw touches, or left-button mouse events on other platforms, into a small state machine of
 * gestures. EventHelper stores up to five touches per frame, or one simulated touch built from
 * OnGUI mouse events, and its getters flip y so the top of the screen is 0. GestureMgr is a lazily
 * created singleton. Each GestureBase constructor registers the new state with it under its type
 * name. Each frame GUITouch turns the touch phases into GestureType events, lets the current state
 * look them up in its transition map, and switches state by name. It then calls Update on
 * whichever state is current, and that raises OnGesture for handlers added by state name through
 * AddHandler.
 */
using UnityEngine;
using System.Collections.Generic;

public class GestureBase
{
	protected Vector2 position;
	protected int mRepeatCount = 0;
	/// <summary>
	/// Maps an input event to the name of the state to switch to. Each subclass constructor fills
	/// it, and the names must match class names because registration uses ToString().
	/// </summary>
	protected Dictionary<GestureType, string> GT_FSM_MAP = new Dictionary<GestureType, string>(new GestureTypeComparer());
	
	public enum GestureType
	{
		GT_1DOWN,
		GT_2DOWN,
		GT_3DOWN,
		GT_ADD_TOUCH,
		GT_DEL_TOUCH,
		GT_STATIONARY,
		GT_MOVE,
	}
	
 	public int RepeatCount
 	{
 		get { return mRepeatCount; }
 	}
    
    public event GestureHandler OnGesture;

	public GestureBase()
	{
		// ToString() on these classes gives the type name, so that name is the registration key;
		// building a second instance of the same class makes Dictionary.Add throw.
		GestureMgr.Instance.AddGesture2(this);
		//빈값의 OnGesture를 넣어준다.
		//여기에서 null check를 할필요 없다. 나중에 실제적으로 값이 처리가 될 경우, 
		//Null 확인을 통한 코드 삽입을 해야하니까 귀찮아서..
		OnGesture += new GestureHandler(BlankHandler);
	}

	virtual public void AddAction()
	{
	}
	
	private void BlankHandler(GestureBase g)
	{
		
	}
	
	virtual public void OnEnter(EventHelper eh, GestureBase oldGesture)
	{
		mRepeatCount = 0;
	}
	
	virtual public void OnExit(EventHelper eh, GestureBase newGesture)
	{
	}
	
	/// <summary>
	/// Counts frames spent in this state since OnEnter reset the count, copies input through
	/// SetData, then raises OnGesture.
	/// </summary>
	virtual public void Update(EventHelper eh)
	{
		mRepeatCount++;
		SetData(eh);
		OnGesture(this);
	}
	
	/// <summary>
	/// Event types with no entry in the map leave the current state unchanged.
	/// </summary>
	virtual public void ApplyGesture(GestureType gType)
	{
		if (GT_FSM_MAP.ContainsKey(gType) == true)
			GestureMgr.Instance.ChangeState(GT_FSM_MAP[gType].ToString());
	}
	
	virtual protected void SetData(EventHelper eh)
	{
		position = eh.GetPosition(0);
	}
	
	public Vector2 Pos
	{
		get {return position;}
		set {position = value;}
	}
}
	
	
public class EventHelper
{
	/// <summary>
	/// Update copies at most this many touches; touches beyond the fifth are ignored.
	/// </summary>
	private const int MAX_TOUCH = 5;
	
	//---------------------------------------------------------------------------
	// Input - Common.
	//---------------------------------------------------------------------------	
	protected int eventCount = 0;
	/// <summary>
	/// Chooses which source every getter reads; GestureMgr.Init sets it from the platform.
	/// </summary>
	protected bool mouseMode = false;
	
	//---------------------------------------------------------------------------
	// Input - Mouse.
	//---------------------------------------------------------------------------	
	protected TouchPhase mousePhase;
	
	//---------------------------------------------------------------------------
	// Input - Touch
	//---------------------------------------------------------------------------	
	protected TouchPhase[] touchPhase = new TouchPhase[MAX_TOUCH];
	
	//---------------------------------------------------------------------------
	// 공통 변수들.
	//---------------------------------------------------------------------------	
	protected Vector2[] deltaPosition = new Vector2[MAX_TOUCH];
	protected Vector2[] position = new Vector2[MAX_TOUCH];
	
	//---------------------------------------------------------------------------
	// Mouse
	//---------------------------------------------------------------------------	
	protected Vector2 mouseDeltaPos = Vector2.zero;
	protected Vector2 mousePosition = Vector2.zero;
	
	//---------------------------------------------------------------------------
	// Private variables.
	//---------------------------------------------------------------------------
	private TouchPhase preTp = TouchPhase.Stationary;
	
	
	//---------------------------------------------------
	//
	// property
	//
	//---------------------------------------------------
	public bool MouseMode
	{
		get {return mouseMode;}
		set {mouseMode = value;}
	}
	
	public int touchCount
	{
		get { return eventCount;}
	}
	
	public void Clear()
	{
		eventCount = 0;
	}
	
	public TouchPhase GetPhase(int touchIndex)
	{
		// touchIndex is not checked against touchCount; in mouse mode it is ignored.
		return mouseMode ? mousePhase : touchPhase[touchIndex];
	}
	
	public Vector2 GetPosition(int touchIndex)
	{
		Vector2 pos = mouseMode ? mousePosition : position[touchIndex];
		// Unity 는 맨아랫쪽이 0임. 위쪽이 0이되도록하여 리턴해줌.
		return new Vector2(pos.x, Screen.height - pos.y);
	}
	
	public Vector2 GetDeltaPosition(int touchIndex)
	{
		return mouseMode ? mouseDeltaPos : deltaPosition[touchIndex];
	}
	
	/// <summary>
	/// In mouse mode a Began or Ended press is counted for a single GestureMgr.Update: eventCount
	/// drops to 0 afterwards, so the same press is not seen next frame. The delta is zeroed so a
	/// frame without drag events reports no motion.
	/// </summary>
	public void AfterUpdate()
	{
		if (mouseMode == false)
			return;
			
		if (mousePhase == TouchPhase.Began || mousePhase == TouchPhase.Ended)
		{
			eventCount = 0;
		}
		
		mouseDeltaPos = Vector2.zero;
	}
	
	
	public void Update()
	{
		// OnGUI 보다 Update가 늦게 호출된다.
		// 그러므로 리턴해준다.
		if (mouseMode == true)
			return;
			
		// Touch mode: copies phase, position and delta of the first eventCount entries of
		// Input.touches into the arrays.
		eventCount = Input.touchCount;
		eventCount = Mathf.Min(eventCount, MAX_TOUCH);
			
		for (int i = 0; i < eventCount; i++)
		{
			touchPhase[i] = Input.touches[i].phase;
			
			position[i] = Input.touches[i].position;
			
			deltaPosition[i] = Input.touches[i].deltaPosition;
		}
		
	}
	
	public void UpdateOnGUI()
	{
		if (mouseMode == false)
			return;
			
		// GUI mouse positions have their origin at the top, so y is turned into Input.touches'
		// bottom-origin form and the delta's y is negated; GetPosition can then flip both sources
		// the same way.
		if (Event.current.type == EventType.mouseDown && Event.current.button == 0)
        {
			eventCount = 1;
			
			mousePhase = TouchPhase.Began;
			
			mousePosition = Event.current.mousePosition;
			mouseDeltaPos = Event.current.delta;
			
			mousePosition.y = Screen.height - mousePosition.y;
			mouseDeltaPos.y = -mouseDeltaPos.y;
        }
        else if (Event.current.type == EventType.mouseUp && Event.current.button == 0)
		{
			eventCount = 1;
			
			mousePhase = TouchPhase.Ended;
			
			mousePosition = Event.current.mousePosition;
			mouseDeltaPos = Event.current.delta;
			
			mousePosition.y = Screen.height - mousePosition.y;
			mouseDeltaPos.y = -mouseDeltaPos.y;
		}
		else if (Event.current.type == EventType.mouseDrag && Event.current.button == 0)
		{
			// A drag right after a press reports Moved, and a drag in any other phase, including
			// Moved, reports Began; consecutive drag events therefore alternate Moved, Began,
			// Moved.
			if (mousePhase == TouchPhase.Began)
			{
				mousePhase = TouchPhase.Moved;
			}
			else
			{
				mousePhase = TouchPhase.Began;
			}
			
			eventCount = 1;
			
			mousePosition = Event.current.mousePosition;
			mouseDeltaPos = Event.current.delta;
			
			mousePosition.y = Screen.height - mousePosition.y;
			mouseDeltaPos.y = -mouseDeltaPos.y;
		}
		else
		{
			// Other GUI events, such as layout or repaint, clear the delta but keep the phase and
			// count.
			mouseDeltaPos = Vector2.zero;
		}
	}
};  


public class GestureMgr
{
	protected EventHelper eh;
	/// <summary>
	/// The active state; Init starts it as a NoneState.
	/// </summary>
	protected GestureBase currentGesture2;
	
	private static GestureMgr instance = null;
	
	private Dictionary<string, GestureBase> gestures2 = new Dictionary<string, GestureBase>();
	
	private bool m_Enable = true;
	
	public bool Enable
	{
		get {return m_Enable;}
		set {m_Enable = value;}
	}
	
	/// <summary>
	/// A second construction logs an error and returns without Init; Instance keeps the first
	/// object.
	/// </summary>
	public GestureMgr()
	{
		if (instance != null)
		{
			Singleton<LogManager>.Instance.LogUnityError("Error! Cannot have two instances (GestureMgr)");
			return;
		}
		
		// instance is assigned before Init because Init builds gestures whose base constructor
		// calls Instance; assigning it later would make Instance build another manager.
		instance = this;
        Init();
		Clear();
	}

	public void AddGesture2(GestureBase gesture)
	{
		gestures2.Add(gesture.ToString(), gesture);
	}
	
	static public GestureMgr Instance
    {
		get
		{
			if (instance == null)
				new GestureMgr();
		
    		return instance;
		}
    } 
	
	public void AddHandler(string gestureName, GestureHandler h)
	{
		// The dictionary indexer throws KeyNotFoundException for a name that was never registered.
		GestureBase gesture = gestures2[gestureName];
		gesture.OnGesture += h;
	}
	
	public void DelHandler(string gestureName, GestureHandler h)
	{
		GestureBase gesture = gestures2[gestureName];
		gesture.OnGesture -= h;
	}
	
	public void Init()
    {
		eh = new EventHelper();
        // All six states register here before any ChangeState can look one up by name.
        currentGesture2 = new NoneState();
        new Gesture_1up();
        new Gesture_1tap();
        new Gesture_2tap();
        new Gesture_1drag();
		new Gesture_2drag();
        
		// Only iPhone and Android read real touches. Every other platform, the editor included,
		// takes mouse input through HelperUpdateOnGUI.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			eh.MouseMode = false;
		}
		else
		{
			eh.MouseMode = true;
		}
	}

	public GestureBase getGesture(string gestureName)
	{
		return gestures2[gestureName];
	}

	public void Clear()
	{
		eh.Clear();
	}

	public void HelperUpdate()
	{
		eh.Update();
	}

	public void HelperUpdateOnGUI()
	{
		eh.UpdateOnGUI();
	}

	/// <summary>
	/// Returns the touch count only when every tracked touch has phase Began, otherwise 0. For
	/// example, two touches both Began gives 2, while one Began and one Moved gives 0, and GUITouch
	/// then treats them as ADD_TOUCH followed by MOVE.
	/// </summary>
	protected int BeginTouchCount()
    {
		int beginTouchCount = 0;
		for(int i = 0; i < eh.touchCount; ++i)
		{
			if(eh.GetPhase(i) == TouchPhase.Began)
			{
				++beginTouchCount;
			}
		}
		return (eh.touchCount == beginTouchCount ? beginTouchCount:0);
	}
	
	public void Update()
	{
		if(!m_Enable)
			return;
		
		SceneBase currScene = CSceneMgr.Instance.GetState() as SceneBase;

		// 로드가 완료 될때까지는 패스
		if(!currScene.IsLoadCompleted)
			return;
		// GUITouch reads whatever HelperUpdate or HelperUpdateOnGUI last stored. AfterUpdate runs
		// after it so the one-shot mouse press has already been seen.
		GUITouch();
		eh.AfterUpdate();
		Singleton<KeyEventManager>.Instance.CheckKeyInput();
	}
	
    private void GUITouch()
    {
    	// With four or five touches all Began, no branch matches and no transition happens, but
    	// Update still runs.
    	int touchFlag = BeginTouchCount();
		if (touchFlag == 0)
		{
			if (eh.touchCount != 0)
			{
				// Each touch applies its own event in order, so later touches are looked up in the
				// state the earlier ones reached. For example, in Gesture_1tap a Moved touch 0
				// switches to Gesture_1drag, and a Began touch 1 then maps ADD_TOUCH to
				// Gesture_2tap.
				for (int i = 0; i < eh.touchCount; i++)
				{
					TouchPhase tp = eh.GetPhase(i);
					if ( tp == TouchPhase.Began)
					{
						currentGesture2.ApplyGesture(GestureBase.GestureType.GT_ADD_TOUCH);
					}        
					else if (tp == TouchPhase.Moved) 
					{
						currentGesture2.ApplyGesture(GestureBase.GestureType.GT_MOVE);        
					}        
					else if (tp == TouchPhase.Ended || tp == TouchPhase.Canceled) 
					{
						currentGesture2.ApplyGesture(GestureBase.GestureType.GT_DEL_TOUCH);        
					}        
					else
					{
						currentGesture2.ApplyGesture(GestureBase.GestureType.GT_STATIONARY);   
					}  
				}
			}
		}
		else if (touchFlag == 1)
		{
			currentGesture2.ApplyGesture(GestureBase.GestureType.GT_1DOWN);   
		}
		else if (touchFlag == 2)
		{
			currentGesture2.ApplyGesture(GestureBase.GestureType.GT_2DOWN);   
		}
		else if (touchFlag == 3)
		{
			currentGesture2.ApplyGesture(GestureBase.GestureType.GT_3DOWN);   
		}
		
		// Runs every frame on the state reached after the transitions, even when there are no
		// touches.
		currentGesture2.Update(eh);
    }


    /// <summary>
    /// OnExit of the old state runs before OnEnter of the new one, each receiving the other.
    /// OnEnter resets RepeatCount, even when switching to the same state.
    /// </summary>
    public void ChangeState(string newGestureType)
    {
		GestureBase g = gestures2[newGestureType];
		
		currentGesture2.OnExit(eh, g);
		g.OnEnter(eh, currentGesture2);
		currentGesture2 = g;
    }
}


//-------------------------------------------------------------------------
// Gesture State에서 사용될 Class.
//-------------------------------------------------------------------------

public class NoneState : GestureBase
{
	public NoneState()
	{
		// Idle state: one or two fresh presses start a tap.
		GT_FSM_MAP.Add(GestureType.GT_1DOWN, "Gesture_1tap");
		GT_FSM_MAP.Add(GestureType.GT_2DOWN, "Gesture_2tap");
	}
}

public class Gesture_1up : GestureBase
{
	public Gesture_1up()
	{
		GT_FSM_MAP.Add(GestureType.GT_1DOWN, "Gesture_1tap");
		GT_FSM_MAP.Add(GestureType.GT_2DOWN, "Gesture_2tap");
	}
    
    public override void Update(EventHelper eh)
    {
		base.Update(eh);
		// After one Update has fired its handlers, this state returns to NoneState, so release
		// handlers run for exactly one frame.
		GestureMgr.Instance.ChangeState("NoneState");
    }
    
};

public class Gesture_1tap : GestureBase
{
	public Gesture_1tap()
	{
		GT_FSM_MAP.Add(GestureType.GT_ADD_TOUCH, "Gesture_2drag");
		GT_FSM_MAP.Add(GestureType.GT_DEL_TOUCH, "Gesture_1up");
		GT_FSM_MAP.Add(GestureType.GT_MOVE, "Gesture_1drag");
	}
	
	public override void Update(EventHelper eh)
    {
		base.Update(eh);
		// Tap handlers fire once, then the state moves to Gesture_1drag, whose OnEnter records
		// touch 0 as the drag start.
		GestureMgr.Instance.ChangeState("Gesture_1drag");
    }    
};

public class Gesture_2tap : GestureBase
{
	protected Vector2 position2;
	
	public Gesture_2tap()
	{
		GT_FSM_MAP.Add(GestureType.GT_DEL_TOUCH, "Gesture_1drag");
		GT_FSM_MAP.Add(GestureType.GT_MOVE, "Gesture_2drag");
	}
	
	/// <summary>
	/// Events without a mapping, such as STATIONARY or ADD_TOUCH, also switch to Gesture_2drag
	/// instead of staying here.
	/// </summary>
	public override void ApplyGesture(GestureType gType)
    {
		if(GT_FSM_MAP.ContainsKey(gType) == true)
			GestureMgr.Instance.ChangeState(GT_FSM_MAP[gType].ToString());
		else
			GestureMgr.Instance.ChangeState("Gesture_2drag");
    }
    
    protected override void SetData(EventHelper eh)
    {
		position = eh.GetPosition(0);
		position2 = eh.GetPosition(1);
    }
    
	public Vector2 Pos2
	{
		get {return position2;}
	}
};

public class Gesture_1drag : GestureBase
{
	protected Vector2 delta = new Vector2();
	protected Vector2 mDragStartpos;
	protected bool mFirstCheck = true;
	
	public Gesture_1drag()
	{
		GT_FSM_MAP.Add(GestureType.GT_ADD_TOUCH, "Gesture_2tap");
		GT_FSM_MAP.Add(GestureType.GT_DEL_TOUCH, "Gesture_1up");
	}

	public bool FirstCheck
	{
		get{return mFirstCheck;}
	}
	
	public Vector2 Delta
	{
		get {return delta;}
		set {delta = value;}
	}
	
	/// <summary>
	/// Position from the latest SetData minus the start captured in OnEnter; for example, a start
	/// of (100,200) and now (130,180) gives (30,-20).
	/// </summary>
	public Vector2 DeltaFromStart
	{
		get {return position - mDragStartpos; }
	}
	
	public override void OnEnter(EventHelper eh, GestureBase oldGesture)
	{
		base.OnEnter(eh, oldGesture);
		
		mFirstCheck = true;
		mDragStartpos = eh.GetPosition(0);
	}
	
	
	protected override void SetData(EventHelper eh)
    {
		position = eh.GetPosition(0);
		delta = eh.GetDeltaPosition(0);
		
		// On the first frame after entering where the per-frame delta exceeds 5 on either axis,
		// the larger axis picks which GuiManager drag reset runs. For example, a delta of (7,-3)
		// resets X. Only OnEnter sets mFirstCheck back to true.
		if(mFirstCheck == true)
		{
			if(Mathf.Abs(delta.x) > 5f || Mathf.Abs(delta.y) > 5f)
			{
				if(Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
				{
					GuiManager.Instance.ResetSelectedControlDragX();
				}
				else
				{
					GuiManager.Instance.ResetSelectedControlDragY();
				}
				
				mFirstCheck = false;
			}
		}	
    }	
    
	public Vector2 DragStartpos
	{
		get {return mDragStartpos;}
		set {mDragStartpos = value;}
	}
};

public class Gesture_2drag : GestureBase
{
	protected Vector2 delta = new Vector2();
	protected Vector2 delta2 = new Vector2();
	protected Vector2 position2 = new Vector2();
	
	public Gesture_2drag()
	{
		GT_FSM_MAP.Add(GestureType.GT_DEL_TOUCH, "Gesture_1drag");
	}
	
	public Vector2 Delta
	{
		get {return delta;}
	}
	
	public Vector2 Delta2
	{
		get {return delta2;}
	}
	
	public float Distance
	{
		get { return Vector2.Distance(position, position2); }
	}
	
	public Vector2 Pos2
	{
		get {return position2;}
	}
	
	/// <summary>
	/// Reads touches 0 and 1 every frame; Distance uses the positions from the latest call.
	/// </summary>
	protected override void SetData(EventHelper eh)
    {
		position = eh.GetPosition(0);
		position2 = eh.GetPosition(1);
		delta = eh.GetDeltaPosition(0);
		delta2 = eh.GetDeltaPosition(1);
    }
};
