/*
 * Turns raw touch callbacks into camera-state behaviour: a press stamps downTime, and a release
 * under one second later fires onClick_1. A drag that actually moves clears the pending press, so
 * a moved touch is not a click. Subclasses override the virtual hooks, and calling the base
 * versions keeps this timing intact.
 */
using UnityEngine;
using System.Collections;


//--------------------------
//---- 基本的摄像机控制   ---
//--------------------------

public class CameraBaseState : State
{
    protected  ArrayList handlers = new ArrayList();
    protected ArrayList handlersOnEnd = new ArrayList();
    
    protected bool dragOff;

    
    
    private int toucheState;

    /// <summary>
    /// Zero means no press is pending; every check here relies on that sentinel.
    /// </summary>
    private double downTime;

    private double upTime;
 
    private double oldOnDragTime;

    public CameraBaseState()
    {
    }

    public void ClearState(GestureBase gestureType)
    {
        if (gestureType is Gesture_1drag)
        {
            downTime = 0;
            upTime = 0;
        }
    }

    public void ForDown()
    {
        // Only the first press is stamped, so repeated presses keep the earliest time.
        if (downTime == 0)
        {
            downTime = Time.realtimeSinceStartup;
        }
        upTime = 0;
    }

    public void ForUp()
    {
        float time = Time.realtimeSinceStartup;
        if (downTime != 0)
        {
            // Example: down at 5.0 and up at 5.6 gives 0.6, so a click fires; up at 6.2 gives 1.2,
            // so it does not.
            if (time - downTime < 1)
            {
                upTime = Time.realtimeSinceStartup;

                // The position reaches onClick_1 as zero, not as the touch point.
                onClick_1(Vector3.zero);
            }
        }

        downTime = 0;
    }


    public void Tap_3(GestureBase gestureType)
    {
    }
    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        upTime = 0;
        downTime = 0;
        oldOnDragTime = (double)Time.realtimeSinceStartup;
        CameraManager.Instance.MainCam.GetComponent<Camera>().nearClipPlane = 1;
    }
    public override void Update()
    {
    }
    public void Restart()
    {
        Singleton<LogManager>.Instance.Log("CameraRestart : " + GetType());
        // Re-entering with itself as the old state resets both timers and the drag clock.
        OnEnter(this);
    }
    protected virtual void onClick_1(Vector2 position)
    {
    }
    
    public virtual void onTouchUp_1(Vector2 position)
    {
        ForUp();
    }
    public virtual void onTouchUp_2(Vector2 position)
    {
    }

    public virtual void onTap_1(Vector2 position)
    {
        ForDown();
    }
    public virtual void onTap_2(Vector2 position, Vector2 position2)
    {
    }
    public virtual void onTap_3(Vector2 position)
    {
    }
    public virtual void onDrag_1(Gesture_1drag h)
    {
        double nTime = (double)Time.realtimeSinceStartup;
        // A gap over 0.1 s between drag events sets dragOff, which nothing here clears.
        if (nTime - oldOnDragTime > 0.1)
        {
            dragOff = true;
        }
        oldOnDragTime = nTime;
        if (h.Delta.x != 0 || h.Delta.y != 0)
        {
            downTime = 0;
        }
    }
    public virtual void onDrag_2(Gesture_2drag h)
    {
    }
}
