/*
 * Adds a self-dismissing timer to the tap-to-close message box. It also holds the most recently
 * constructed message in a static Instance, which is cleared when a message is destroyed.
 */
using UnityEngine;

using NetMessage;

public class UI_MyInfo_InfoMsg_AutoOff : UI_MyInfo_InfoMsg2
{
    private int mRemainTick = 5000;

    public static UI_MyInfo_InfoMsg_AutoOff Instance;

    public UI_MyInfo_InfoMsg_AutoOff(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, string strDesc, float offsetY) 
        : base(parent, alignOpt, marginX, marginY, strDesc, offsetY)
    {
        Instance = this;
    }


    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // The message is destroyed once the accumulated elapsed time exceeds 5000.
        mRemainTick -= timeElapsed;
        if (mRemainTick < 0) {
            
            Destroy(false);
        }
    }

    public override void onDestroy()
    {
        Instance = null;
    }
}
