/*
 * Builds the full-screen main-menu game-mode panel. It switches the engine state to main menu,
 * hides every avatar and removes the club. It then creates the top and bottom bars, a lobby drink
 * widget, a chat button, and two mode boards, one normal and one for competitions. The competition
 * board is registered as the current scene's right border and is unregistered in onDestroy. When
 * the competition board raises its m_bClose flag, Update schedules the normal board to close and
 * lowers the flag again.
 */
using UnityEngine;

//-------------------------------------------------------------------------------
//------------------------ 메인 로비 게임모드BASE (부모 베이스)
//------------------------ UI_MainGameModeBase : GuiControl
//-------------------------------------------------------------------------------
public class UI_MainGameModeBase : GuiControl
{
    private UI_MainGameModeConpetitionBase          MainGameModeConpetitionBase;
    private UI_MainGameModeNormalBase               MainGameModeNormalBase;

    //-------------------------------------------------------------------------------
    public UI_MainGameModeBase(GuiControl parent)
    {
        // The panel covers the whole screen, run through TextureMgr's rect adjustment before Init.
        OriginalInfo boardRt            = TextureMgr.AdjRect(new Rect(0, 0,Screen.width, Screen.height));
        Init(parent, boardRt);

        CEngine.Instance.GAMESTATE      = ConstEHeader.eGAMESTATE.GAMESTATE_MAINMENU;

        Singleton<OutGameEntityManager>.Instance.HideAvatar();          //아바타 모두 숨겨버립니다.
        Singleton<OutGameEntityManager>.Instance.DestroyClub();         //클럽을 삭제합니다.

        UI_MenuBottom       bottomBar           = new UI_MenuBottom(this);
        UI_MainMenuTop      topBar              = new UI_MainMenuTop(this, UI_MainMenuTopBtnSet.eMENU_TOP_TYPE.eMENU_TOP_TYPE_MAX);
        UI_MainLobbyDrink   TalkingHead         = new UI_MainLobbyDrink(this);
        UI_ChatAniBtn       chatAniBtn          = new UI_ChatAniBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 10f, 42f, 1f);

        MainGameModeNormalBase                  = new UI_MainGameModeNormalBase(        this, TextureMgr.AlignOPT.CENTER_TOP, 60, 100, 130);
        // The trailing 3000 becomes the board's iShowTime. Its Init adds this to Screen.width to
        // get the x where the slide-in starts.
        MainGameModeConpetitionBase             = new UI_MainGameModeConpetitionBase(   this, TextureMgr.AlignOPT.CENTER_TOP, 60, 320, 130, 3000 );

        // The board is registered with whichever of the two scene types is current. If the current
        // scene is neither, no right border is set.
        SceneMainMenu scene                     = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if (scene != null)
        {
            scene.mCurRightBorder               = MainGameModeConpetitionBase;
        }

        SceneTutorialMainMenu tutorialscene     = CSceneMgr.Instance.CurrentScene as SceneTutorialMainMenu;
        if (tutorialscene != null)
        {
            tutorialscene.mCurRightBorder        = MainGameModeConpetitionBase;
        }
    }

    //-------------------------------------------------------------------------------
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(mRect, new Color32(0, 0, 0, 80));
        base.Draw(mat);
    }
    public override void Update(int timeElapsed)
    {
        // The competition board sets m_bClose in its CloseBoarder. This panel polls the flag here
        // so both boards close together.
        if (MainGameModeConpetitionBase.m_bClose == true)
        {
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(MainGameModeNormalBase.CloseBoarder), 50);
            // The flag is cleared at once so that one close request schedules the normal board's
            // close only once.
            MainGameModeConpetitionBase.m_bClose = false;
        }

        base.Update(timeElapsed);
    }

    //-------------------------------------------------------------------------------
    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 raises the exit-menu-option event. Returning
        // true reports the key as handled; every other key returns false.
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EXIT_BTN_MENUOPTION, "");

            return true;
        }

        return false;
    }

    //-------------------------------------------------------------------------------
    public override void onDestroy()
    {
        // The right-border references are cleared before base teardown so the scene no longer
        // points at this panel's board.
        SceneMainMenu scene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if (scene != null)
        {
            scene.mCurRightBorder = null;
        }

        SceneTutorialMainMenu tutorialscene = CSceneMgr.Instance.CurrentScene as SceneTutorialMainMenu;
        if (tutorialscene != null)
        {
            tutorialscene.mCurRightBorder = null;
        }

        base.onDestroy();
    }
}
