using UnityEngine;

/// <summary>
/// Base of the uGUI screens and popups. UIManager.Push creates the screen from its prefab and calls
/// OnEnter, then OnPushEndEnter on the next frame; OnUpdate runs every frame while the screen is on
/// the stack; Pop calls OnExit and then OnPopCallback on the new top.
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary>
    /// Popups stay above the screens on the stack.
    /// </summary>
    public virtual bool IsPopup { get { return false; } }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void Initalize(params object[] obj)
    {
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnPushEndEnter()
    {
    }

    public virtual void OnExit()
    {
    }

    public virtual void OnUpdate()
    {
    }

    public virtual void OnReflesh()
    {
    }

    public virtual void OnSubInvoke()
    {
    }

    public virtual void OnPopCallback()
    {
    }

    public virtual void OnLocalizeRefesh()
    {
    }

    /// <summary>
    /// The back key closes the screen; a screen that handles the key itself returns true without
    /// calling this.
    /// </summary>
    public virtual bool OnBackButton()
    {
        Pop(false);
        return true;
    }

    /// <summary>
    /// Closes this screen. With bDestroy false the screen is kept hidden and reused by the next
    /// Push of the same prefab.
    /// </summary>
    public void Pop(bool bDestroy = false)
    {
        UIManager.Instance.PopUI(this, bDestroy);
    }
}
