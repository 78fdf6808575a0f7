/// <summary>
/// Takes the player to the screen of an area by sending the lobby the event that opens it.
/// </summary>
public class UIMoveArea : Singleton<UIMoveArea>
{
    public void GoToMove(eMOVE_AREA eArea)
    {
        switch (eArea)
        {
            case eMOVE_AREA.PACKAGE:
            case eMOVE_AREA.LIMITEDPACKAGE:
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_POPUP_PACKAGESHOP, eArea.ToString());
                break;
            case eMOVE_AREA.LOCKERCLUB:
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GUI_GO_TO_LOCKERCLUB, string.Empty);
                break;
            case eMOVE_AREA.LOCKERFASHION:
            case eMOVE_AREA.LOCKERUSE:
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_LOCKER, eArea.ToString());
                break;
            case eMOVE_AREA.MYINFO_STAT:
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_MYINFO_STAT, string.Empty);
                break;
        }
    }
}
