/*
 * Full-screen control whose most recently built instance is published through the static Instance
 * field until that instance is destroyed.
 */
using UnityEngine;

public class UI_TempCover : GuiControl
{
    public static UI_TempCover Instance;

    public UI_TempCover( GuiControl parent )
    {
        Instance = this;

        OriginalInfo info = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height ) );
        Init( parent, info );
    }

    public override void onDestroy()
    {
        base.onDestroy();
        // Instance is cleared after the base teardown, so callers see null once the cover is gone.
        Instance = null;
    }
}
