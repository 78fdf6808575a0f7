/*
 * Right-hand border for received friend requests. It adds a trash toggle button at the top right
 * and a scroll list with a scroll bar, and draws a title filled with the number of received
 * requests.
 */
using UnityEngine;

public class UI_FriendRightRecv : UI_FriendRight
{
    public UI_FriendRightRecv(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        CreateChildControl();
    }

    protected void CreateChildControl()
    {
        new UI_FriendTrashToggleBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 650f, 8f);
        UI_FriendScroll uI_FriendScroll = new UI_FriendScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 88f, 89f, 680f, 400f, 100f);
        uI_FriendScroll.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 770f, 89f, 10f, 400f, uI_FriendScroll.ControlRt.height);
    }

    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        // The count is read from GetRecvFriends on every Draw, so the title follows the list as it
        // changes.
        string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_337"), Singleton<FriendManager>.Instance.GetRecvFriends.Count);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + 30f * sCALE, text, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
    }
}
