/*
 * Places a native find-user edit box over this control's rect, using the same pattern as the mail
 * field. A static flag makes makeEditBoxforFind run once per process, and each constructor shows
 * the box with its rect and font size. onDestroy is empty, so removing the control leaves the
 * native box as it is. Callers must use Destory, which hides the box with a zero rect and releases
 * its focus. SendFriendName and FocusRelease forward straight to native code.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class UI_XcodeTextFieldForFindUser : GuiControl
{
    [DllImport("__Internal")]
    private static extern void editFindUserDataSwitchHide(bool _flag, int _fontsize, string str, int x, int y, int sizex, int sizey);

    /// <summary>
    /// Shared by every instance of this class, separate from the mail field's flag.
    /// </summary>
    static bool mIsFirst = true;

    [DllImport("__Internal")]
    private static extern int makeEditBoxforFind();

    [DllImport("__Internal")]
    private static extern void sendFindName();

    [DllImport("__Internal")]
    private static extern void findFocusRelease();

    public UI_XcodeTextFieldForFindUser(GuiControl parent, string msg, int fontsize, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        if (mIsFirst == true)
        {
            int i = makeEditBoxforFind();
            mIsFirst = false;
        }

        int positionX = (int)mRect.x;
        int positionY = (int)mRect.y;

        int sizeX = (int)mRect.width;
        int sizeY = (int)mRect.height;

        editFindUserDataSwitchHide(false, fontsize, msg, positionX, positionY, sizeX, sizeY);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public void Destory()
    {
        UnityEngine.Debug.Log("xcode view closed");
        editFindUserDataSwitchHide(true, 10, "ABCD EFENKVDF", 0, 0, 0, 0);
        this.FocusRelease();
    }

    public override void onDestroy()
    {

    }

    public void SendFriendName()
    {
        sendFindName();
    }

    public void FocusRelease()
    {
        findFocusRelease();
    }
}
