using UnityEngine;

/// <summary>
/// The lobby screen: the top menu, the side panel with rankings, mail, hub and settings, and the
/// bottom bar with hearts and cash. The lobby is built again by making a new one.
/// </summary>
public class UI_MainMenu : GuiControl
{
    public UI_MainMenu(GuiControl parent)
    {
        OriginalInfo boardRt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, boardRt);

        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.MENU, UI_TopMenu.eTypeBtn.MYINFO, UI_TopMenu.eTypeBtn.SHOP,
            UI_TopMenu.eTypeBtn.LOCKER, UI_TopMenu.eTypeBtn.ACHIEVE, UI_TopMenu.eTypeBtn.SKILL, UI_TopMenu.eTypeBtn.GAME_MODE);

        new UI_MainMenuRight(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 90f);
        new UI_MenuBottom(this);
        new UI_ChatAniBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 10f, 42f, 1f);
    }
}
