/*
 * Shows a localized guest-error text passed through LogManager.MakeLog. Two big buttons sit at
 * (-105, 97) and (105, 97) from centre and raise the guest-error OK event and the game-exit event.
 */
using UnityEngine;

public class UI_MessageBoxGuestError : UI_MessageBox
{
    public UI_MessageBoxGuestError(string aErrorMessage)
        : base(Singleton<LogManager>.Instance.MakeLog(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_625")), false, eMsgBoxAlign.CENTER)
    {
        float x = 0;
        float y = 0;

        x = 105;
        y = 97;

        //!< 로그인으로 돌아가기
        leftButton  = new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_626"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -x, y, ConstEHeader.EHTYPE.Event_GUEST_ERROR_OK);
        //!< 종료
        rightButton = new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_627"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, x, y, ConstEHeader.EHTYPE.Event_GUEST_ERROR_GAMEEXIT);
    }
}
