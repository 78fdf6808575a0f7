using UnityEngine;
using static ConstEHeader;

/// <summary>
/// A scene of the program as a CSceneMgr state: the state hooks are passed on to the scene hooks,
/// and the UI, network and gesture hooks are called by CSceneMgr, CNetwork and GuiCanvas.
/// </summary>
public class SceneBase : State
{
    protected string sceneName;
    private bool m_bLoadCompleted = false;

    public virtual string SceneResourceName
    {
        get { return sceneName; }
    }

    /// <summary>
    /// False while the scene is being entered, so gestures wait until OnEnter has built it.
    /// </summary>
    public bool IsLoadCompleted
    {
        get { return m_bLoadCompleted; }
    }

    public override void OnEnter(State oldState)
    {
        m_bLoadCompleted = false;
        OnEnter(oldState as SceneBase);
        m_bLoadCompleted = true;
    }

    public override void OnExit(State newState)
    {
        OnExit(newState as SceneBase);
    }

    public override void UpdateTime(float deltatime)
    {
        SceneUpdateTime(deltatime);
    }

    public override void LateUpdateTime(float deltatime)
    {
        SceneLateUpdateTime(deltatime);
    }

    protected virtual void OnEnter(SceneBase oldScene)
    {
    }

    protected virtual void OnExit(SceneBase newScene)
    {
    }

    protected virtual void SceneUpdateTime(float deltatime)
    {
    }

    protected virtual void SceneLateUpdateTime(float deltatime)
    {
    }

    public virtual bool onUIEvent(EHTYPE EventHeader, string args)
    {
        return false;
    }

    public virtual void onNetworkEvent(int iMessageID, NetMessage.CPacketWrapper packet)
    {
    }

    public virtual void onNetworkClose(int iServerType)
    {
    }

    public virtual void onNetworkConnected(int iServerType, bool bSuccess)
    {
    }

    public virtual void onTouchUp_1(Vector2 position)
    {
    }

    public virtual void onTouchUp_2(Vector2 position)
    {
    }

    public virtual void onTap_1(Vector2 position)
    {
    }

    public virtual void onTap_2(Vector2 position, Vector2 position2)
    {
    }

    public virtual void onTap_3(Vector2 position)
    {
    }

    public virtual void onDrag_1(Gesture_1drag h)
    {
    }

    public virtual void onDrag_2(Gesture_2drag h)
    {
    }
}
