/*
 * Message box shown when reconnecting fails. It has two small buttons placed 105 units left and
 * right of center and 97 units down: the left raises EH_RECONNECT_GAMESERVER and the right
 * EH_ENDGAME.
 */
using UnityEngine;

public class UI_MessageBoxOnFailReconnect : UI_MessageBox
{
    public UI_MessageBoxOnFailReconnect()
        : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_248"), false, eMsgBoxAlign.CENTER)
    {
		float fFixX = 0f;

		float fFixY = 0.0f;

        fFixX = 105;
        fFixY = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_249"),
            "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -fFixX, fFixY, ConstEHeader.EHTYPE.EH_RECONNECT_GAMESERVER);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_250"),
            "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, fFixX, fFixY, ConstEHeader.EHTYPE.EH_ENDGAME);
    }
}
