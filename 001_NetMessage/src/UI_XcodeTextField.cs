// 타이 게임 커스텀하게 만든 텍스트 필드 이다.

using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Control whose text entry is a native edit box reached through __Internal imports; this class
/// only passes that box its screen rect, font size and texts, and tells it when to show or hide.
/// </summary>
public class UI_XcodeTextField : GuiControl
{
    int mFontSize;
    string mDefaultMsg;

    [DllImport("__Internal")]
    private static extern void editBoxUserDataSwitchHide(bool _flag, int _fontsize, string str, string defaultStr, int x, int y, int sizex, int sizey);
    /// <summary>
    /// Shared by every instance, so makeEditBox runs once per process and later fields reuse that
    /// native box.
    /// </summary>
    static bool mIsFirst = true;

    [DllImport("__Internal")]
    private static extern void backupMail();

    [DllImport("__Internal")]
    private static extern int makeEditBox();

    public UI_XcodeTextField(GuiControl parent, string msg, string defaultMsg, int fontsize, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        mDefaultMsg = defaultMsg;
        mFontSize = fontsize;

        if (mIsFirst == true)
        {
            int i = makeEditBox();
            mIsFirst = false;
        }

        // The rect is truncated to whole pixels before it is passed to native code.
        int positionX = (int)mRect.x;
        int positionY = (int)mRect.y;

        int sizeX = (int)mRect.width;
        int sizeY = (int)mRect.height;

        // Called with false here and with true in onDestroy.
        editBoxUserDataSwitchHide(false, fontsize, msg, defaultMsg, positionX, positionY, sizeX, sizeY);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        // Mail contents are backed up natively only when the post manager holds a non-empty
        // content or nick.
        if (Singleton<PostManager>.Instance.Content != string.Empty || Singleton<PostManager>.Instance.Nick != string.Empty)
        {
            backupMail();
        }
        editBoxUserDataSwitchHide(true, 10, "ABCD EFENKVDF", mDefaultMsg, 0, 0, 0, 0);
    }

    [DllImport("__Internal")]
    private static extern void editBoxTextChange(string str);

    public void SetText(string str)
    {
        int positionX = (int)mRect.x;
        int positionY = (int)mRect.y;

        int sizeX = (int)mRect.width;
        int sizeY = (int)mRect.height;

        editBoxTextChange(str);
    }
}
