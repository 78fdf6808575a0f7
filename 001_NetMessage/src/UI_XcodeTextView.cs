/*
 * Places a native text view over this control's rect, optionally editable. makeTextView runs once
 * per process, guarded by a static flag. The static mTempCount counts live instances: each
 * constructor adds one and each onDestroy removes one, so the native view is hidden only when the
 * last instance goes. SetHide stores the flag and also switches the native view.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class UI_XcodeTextView : GuiControl
{
    static int mTempCount = 0;
    
    static bool mIsFirst = true;

    [DllImport("__Internal")]
    private static extern int makeTextView();

    [DllImport("__Internal")]
    private static extern int deleteTextView(int index);

    [DllImport("__Internal")]
    private static extern void textViewUserDataSwitchHide(bool _flag, int fontsize, string str, int x, int y, int sizex, int sizey, bool editable);

    [DllImport("__Internal")]
    private static extern void textViewSwitchHide(bool _flag);

    public UI_XcodeTextView(GuiControl parent, string msg, int fontsize, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, bool editable)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        
        Debug.Log((int)mRect.x);
        Debug.Log((int)mRect.y);

        Debug.Log((int)mRect.width);
        Debug.Log((int)mRect.height);

        // Counted before the native call, so every constructed instance must reach onDestroy for
        // the count to return to zero.
        mTempCount++;

        if (mIsFirst == true)
        {
            int i = makeTextView();
            mIsFirst = false;
        }

        int positionX = (int)mRect.x;
        int positionY = (int)mRect.y;

        int sizeX = (int)mRect.width;
        int sizeY = (int)mRect.height;

        textViewUserDataSwitchHide(false, fontsize, msg, positionX, positionY, sizeX, sizeY, editable);
    }

    bool m_blnHide;
    /// <summary>
    /// Setting this property only stores the flag; SetHide also changes the native view.
    /// </summary>
    public bool Hide
    {
        get { return m_blnHide; }
        set { m_blnHide = value; }  
    }

    public int TempCount
    {
        get { return mTempCount; }
    }
    public void SetHide(bool hide)
    {
        this.Hide = hide;
        textViewSwitchHide(hide);
    }

    public override void Draw(Material mat)
    {

        base.Draw(mat);
    }

    public override void onDestroy()
    {
        mTempCount--;
        // With two views open, destroying the first leaves the count at 1 and the view visible;
        // destroying the second hides it.
        if ( mTempCount == 0)
        {
            textViewUserDataSwitchHide(true, 10, "ABCD EFENKVDF", 0, 0, 0, 0, false);
        }
    }
    
}
