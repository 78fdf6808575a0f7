/*
 * Base for the friend panel's right-hand borders; it passes the constructor, Draw and Refresh
 * straight through to UI_RightBorder2.
 */
using UnityEngine;

public class UI_FriendRight : UI_RightBorder2
{
    public UI_FriendRight(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void Refresh()
    {
        base.Refresh();
    }
}
