/*
 * The main lobby menu panel, a 280×280 border at 26, 94. ActionOpenAni fills it with icons laid
 * out on a 3×3 grid of 94-unit cells. Three cells depend on state: the hall-of-fame icon needs the
 * menu and one of its buttons active, the present icon needs an active main-menu gift, and the
 * Facebook icon is skipped when LocalIndex is 2. Closing the panel destroys its children, sets its
 * end Y above the top, and clears the top menu's reference. The close animation then resets the
 * owner's Clicked flag and destroys the panel.
 */
using UnityEngine;

using NetMessage;

public class UI_MainLobbyMain : UI_UpBorder
{
    private UI_MainMenuTopMainMenu m_control;
    private TexInfo m_imgBG = TaiManager.Instance.GetInfo("ios_lobby_new_icon_back");

    public UI_MainLobbyMain(GuiControl parent, GuiControl control)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, 26, 94, 280, 280)
    {
        mInfo1 = m_imgBG;

        // The cast yields null when the owner is some other control, which is why ActionCloseAni
        // checks m_control for null.
        m_control = control as UI_MainMenuTopMainMenu;
	}

    public override void ActionOpenAni()
    {
        float scale = TextureMgr.Instance.SCALE;

        float cellSize = 94;
        // Each icon's margins are cellSize × column and cellSize × row; for example, the HUB icon
        // at column 1, row 2 lands at 94, 188.
        new UI_MainLobbyIconSetting(this, "SOURCECODE_1467", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 0, cellSize * 0);
        new UI_MainLobbyIconNotice(this, "SOURCECODE_787", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 1, cellSize * 0);
        new UI_MainMenuCharacterChange(this, "SOURCECODE_1893", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 2, cellSize * 0);

		if(Singleton<HallOfFameManager>.Instance.IsAcitveHallOfFameMenu())
		{
	        if (Singleton<HallOfFameManager>.Instance.IsAcitveHallOfFameButton() || Singleton<HallOfFameManager>.Instance.IsAcitveHallOfRecordButton())
			    new UI_MainMenuHallOfFame(this, "SOURCECODE_2099", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 0, cellSize * 1);
        }
        if (Singleton<InAppGiftManager>.Instance.IsActive(InAppGiftData.ButtonType.MAIN_MENU))
        {
            new UI_MainLobbyIconPresent(this, "SOURCECODE_1465", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 1, cellSize * 1);
        }        
        new UI_MainLobbyIconCommunity(this, "SOURCECODE_1466", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 2, cellSize * 1);
        if (Singleton<LocalizedMgr>.Instance.LocalIndex != 2)
        {
            new UI_MainLobbyIconFacebook(this, "FaceBook", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 0, cellSize * 2);
        }
        new UI_MainLobbyIconHUB(this, "SOURCECODE_1895", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 1, cellSize * 2);       

		new UI_HelpIcon(this, "SOURCECODE_236", TextureMgr.AlignOPT.LEFT_TOP, cellSize * 2, cellSize * 2);
        
        base.ActionOpenAni();
    }

    public override void DrawBG()
    {
        TextureMgr.Instance.DrawInfo(m_imgBG, new Vector2(mRect.x - 6f * TextureMgr.Instance.SCALE, mRect.y - 20f * TextureMgr.Instance.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }

    public override void CloseBoarder()
    {
        DestroyAll();

        base.CloseBoarder();

        // The end Y is set to the panel height plus 10 scaled units above zero.
        mEndY = -mRect.height - 10f * TextureMgr.Instance.SCALE;

        // The top menu's Instance is used without a null check.
        UI_MainMenuTopMainMenu.Instance.m_Mainmenu = null;
    }

    protected override void ActionCloseAni()
    {
        if (m_control != null)
            m_control.Clicked = false;

        base.ActionCloseAni();

        // The panel is destroyed only after the base close animation call.
        Destroy();
    }
};
