/*
 * Base state whose hooks all do nothing. StateMgr calls OnEnter and OnExit on changes and forwards
 * its update and GUI calls to the current state.
 */
using UnityEngine; 

public class State {

    public virtual void OnEnter(State oldState)
    {
    }

    public virtual void OnExit(State newState)
    {
    }

    public virtual void Update()
    {
    }

    public virtual void UpdateTime(float deltatime)
    {
    }

    public virtual void LateUpdateTime(float deltatime)
    {
    }

    public virtual void OnGUI()
    {
    }
}
