/*
 * A popup that shows a localized low-memory message on a fixed background, with a close control
 * placed at offset (0, 180) from the bottom-center anchor.
 */
using UnityEngine;
public class UI_LowMemory : UI_MessageBox
{
    public UI_LowMemory()
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {		
        mMsg = Singleton< LocalizedMgr >.Instance.GetLocalText("DEFAULT_LOADTEXT_8",true);

        mTexMsgBoxBase = TaiManager.Instance.GetInfo("ios_img_popup_01");

        new UI_LowMemoryClose(this, TextureMgr.AlignOPT.CENTER_BOT, x, y);
    }

    static int x = 0;
    static int y = 180;
}
