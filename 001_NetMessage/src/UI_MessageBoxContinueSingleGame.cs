/*
 * Asks whether to continue a single game. Its OK and cancel buttons raise the continue events, and
 * the lobby banner is hidden while the box is open. The back key or gamepad button 0 raises the
 * cancel event and closes the box. RunEvent also closes it, after the base handling, when the
 * arguments are "Canceled". The exclusive OK box that reports continuing as impossible is built
 * with the same cancel event.
 */
using UnityEngine;

public class UI_MessageBoxContinueSingleGame : UI_MessageBoxBase
{
    public UI_MessageBoxContinueSingleGame()
        : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_239"), false, eMsgBoxAlign.CENTER)
    {
        float x = 0;
        float y = 0;

        x = 105;
        y = 97;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_35"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -x, y, ConstEHeader.EHTYPE.Event_MESSAGEBOX_CONTINUE_OK);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, x, y, ConstEHeader.EHTYPE.Event_MESSAGEBOX_CONTINUE_CANCEL);

		UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
	    if(e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
	    {
		    // Raises the same event as the cancel button before destroying the box, so both paths
		    // reach the same handler.
		    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.Event_MESSAGEBOX_CONTINUE_CANCEL, string.Empty);
		    Destroy(false);
		    return true;
	    }

	    return false;
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        base.RunEvent(sender, args);

        if (args == "Canceled")
        {
            Destroy(false);
        }
    }
}

public class UI_MessageBoxUnAbleToContinueSingleGame : UI_MessageBoxOKExclusive
{
	public UI_MessageBoxUnAbleToContinueSingleGame()
       : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1087"), ConstEHeader.EHTYPE.Event_MESSAGEBOX_CONTINUE_CANCEL)
	{
	}
}
