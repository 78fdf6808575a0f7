/*
 * Right-hand border for the friend list: it adds a scroll list with a vertical scroll bar and
 * draws a title filled with the current friend count.
 */
using UnityEngine;

public class UI_FriendRightFriend : UI_FriendRight
{
    public UI_FriendRightFriend(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        CreateChildControl();
    }

    protected void CreateChildControl()
    {
        UI_FriendScroll uI_FriendScroll = new UI_FriendScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 88f, 89f, 680f, 400f, 100f);
        // The scroll bar sits just right of the list (88 + 680 = 768, bar at 770) with the same
        // top and height, and takes the list's ControlRt height.
        uI_FriendScroll.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 770f, 89f, 10f, 400f, uI_FriendScroll.ControlRt.height);
    }

    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_336"), Singleton<FriendManager>.Instance.GetMyFriends.Count);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + 30f * sCALE, text, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
    }
}
