/*
 * Full-screen trophy room window: it registers itself in TrophyMgr while it is open, dims the
 * screen behind its body, and closes when OK, the back key or gamepad button 0 is released.
 */
using gs;
using UnityEngine;

public class UI_TrophyRoom : GuiControl
{
    public UI_TrophyRoom(GuiControl parent)
    {
        OriginalInfo adjRect = TextureMgr.AdjRect(new Rect(0f, 0f, (float) Screen.width, (float) Screen.height));
        base.Init(parent, adjRect);
        Singleton<TrophyMgr>.Instance.mTrophyRoom = this;
        new UI_TrophyRoomImpl(this);
    }

    public override void Draw(Material mat)
    {
        // A 30% black overlay is drawn over the whole screen before the children.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.3f));
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // "OK" is the event name given to the body's OK button.
        if (args == "OK")
        {
            Destroy(false);
        }
    }

    public override void Refresh()
    {
        // A card builds its buttons once: the body is built again from the records now held.
        DelChild();
        new UI_TrophyRoomImpl(this);
    }

    public override void DestroyCtrl(bool exception)
    {
        // Clears the registration so TrophyMgr keeps no reference to a destroyed room.
        Singleton<TrophyMgr>.Instance.mTrophyRoom = null;
        base.DestroyCtrl(exception);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        if ((e.keyType == KeyEventType.BackKey_Up) || (e.keyType == KeyEventType.GamepadButton0_Up))
        {
            Destroy(false);
            return true;
        }
        return base.OnKeyEvent(e);
    }
}
