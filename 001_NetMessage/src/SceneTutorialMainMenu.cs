/*
 * Sets up the tutorial lobby on entry: it calls Destory on the login process manager, puts the
 * engine in the main menu state, clears the canvas, sets the lobby background and pushes the
 * tutorial menu UI. On exit it drops the right panel reference and clears the canvas again.
 */
using UnityEngine;
using static ConstEHeader;
using gs;

/// <summary>
/// The lobby a new player sees during the intro tutorial.
/// </summary>
public class SceneTutorialMainMenu : SceneBase
{
    // The game mode panel on the right, while it is open.
    public GuiControl mCurRightBorder = null;

    public SceneTutorialMainMenu() { sceneName = "TutorialMainMenu"; }

    protected override void OnEnter(SceneBase oldScene)
    {
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("SceneTutorialMainMenu : OnEnter");

        // Runs before the game state is switched, so the login process is ended before the lobby
        // is built.
        Singleton<LoginProcManager>.Instance.Destory();
        CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_MAINMENU;

        GuiManager.Instance.Canvas.DestroyAll();
        Singleton<BGUIMgr>.Instance.SetBG(Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_a"), -4);
        UIManager.Instance.Push<UI_TutorialMainMenu>("TutorialMainMenu/TutorialMainMenu", false);
    }

    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);

        // Reset on exit so a later entry starts with no panel recorded as open.
        mCurRightBorder = null;
        GuiManager.Instance.Canvas.DestroyAll();
    }

    public override bool onUIEvent(EHTYPE EventHeader, string args)
    {
        Singleton<LogManager>.Instance.LogUnity("SceneTutorialMainMenu " + EventHeader);

        // Only these two events log out; every other event is ignored.
        if (EventHeader == EHTYPE.EH_LOGIN_EXIT_YES || EventHeader == EHTYPE.FORCE_DISCONNECT)
        {
            CEngine.Instance.Logout(true);
        }
        // True is returned for every event, handled or not.
        return true;
    }

    public override void onNetworkClose(int iServerType)
    {
        CUtil.Instance.TryReconnect(iServerType);
    }
}
