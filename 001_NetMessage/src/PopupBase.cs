/*
 * Base for popups that queue themselves on construction and report to PopUpQueMgr as they show,
 * confirm and close. Excute lays the popup over the full screen on the GUI canvas and blocks the
 * queue; Confirm and onDestroy release it.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;

public class PopupBase : GuiControl
{
    protected Gui2ImgBtn leftButton;
    protected Gui2ImgBtn rightButton;
    protected Gui2ImgBtn centerButton;


    public PopupBase()
    {
        Singleton<PopUpQueMgr>.Instance.Add(this);
    }
 

    protected override void AddChild(GuiControl childControl)
    {
	    base.AddChild(childControl);
    }

    public virtual void Excute()
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));

        base.Init(GuiManager.Instance.Canvas, info);
        this.SetLayer(0);
        Singleton<PopUpQueMgr>.Instance.CurPopup = this;
        // Blocks further dequeues while this popup is up.
        Singleton<PopUpQueMgr>.Instance.Excute = false;
    }

    public virtual void Confirm()
    {
        // Marks the queue finished when nothing is left waiting.
        if (Singleton<PopUpQueMgr>.Instance.EmptyQueue())
        {
            Singleton<PopUpQueMgr>.Instance.EndQueue();
        }
        Singleton<PopUpQueMgr>.Instance.Excute = true;
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        return base.onTap_1(position);
    }

    public override void onDestroy()
    {
        Singleton<LogManager>.Instance.Log("Popupbase Destory");
        base.onDestroy();

        // After the base teardown, releases the queue and clears the current popup.
        Singleton<PopUpQueMgr>.Instance.Excute = true;
        Singleton<PopUpQueMgr>.Instance.CurPopup = null;
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Back key or gamepad button 0 release confirms and shows the next queued popup; other
        // keys are not handled.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Confirm();
            Singleton<PopUpQueMgr>.Instance.Dequeue();
            return true;
        }
        return false;
    } 
}
