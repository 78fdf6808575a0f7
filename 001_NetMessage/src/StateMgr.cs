/*
 * Holds named states and forwards frame, timed and GUI calls to the current one. AddState keys
 * each state by its ToString text and makes the first added state current. ChangeState runs the
 * old state's OnExit before the new state's OnEnter, and each receives the other state.
 */
using System.Collections;
using gs;
using UnityEngine;

public class StateMgr
{
    protected State currentState;
    protected Hashtable states = new Hashtable();

    public void AddState(State state)
    {
        // Hashtable.Add throws on a duplicate key, so two states with the same ToString text
        // cannot both be added.
        states.Add(state.ToString(), state);
        if (currentState == null)
        {
            ChangeState(state);
        }
    }

    public void ChangeState(State newState)
    {
        // Changing to the current state does nothing, so its OnExit and OnEnter are not run again.
        if (currentState != newState)
        {
            if (currentState != null) {
                currentState.OnExit(newState);
            }

            if (newState != null)
            {
                newState.OnEnter(currentState);
            }

            currentState = newState;
        }
    }

    public void ChangeState(string stateName)
    {
        // 여기서 Camera State name 전부 Log 찍어준다
        Singleton<LogManager>.Instance.Log("CameraState : " + stateName);
        
        // An unknown name gives null from the Hashtable. That exits the current state and leaves
        // no state current.
        ChangeState((State)states[stateName]);
    }


    public virtual void Update()
    {
        if (currentState != null)
        {
            currentState.Update();
        }
    }


    public virtual void UpdateTime(float deltatime)
    {
        if (currentState != null)
        {
            currentState.UpdateTime(deltatime);
        }
    }

    public virtual void LateUpdateTime(float deltatime)
    {
        if (currentState != null)
        {
            currentState.LateUpdateTime(deltatime);
        }
    }
    
    public State GetState()
    {
        return currentState;
    }

    public virtual void OnGUI()
    {
        if (currentState != null)
        {
            currentState.OnGUI();
        }
    }
}
