/*
 * Holds a loading scene on screen for a fixed time before asking CSceneMgr for the next scene. The
 * wait is 1 second, or 3 in intro-tutorial mode. On exit it ends the loading screen, and it ends
 * the loading tip unless the next scene is the main game.
 */
using UnityEngine;
using static ConstEHeader;
using gs;

public class SceneLoading : SceneBase
{
    private float curTime = 0.0f;

    public SceneLoading() { sceneName = "Loading"; }

    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);
        // Example: with deltatime 0.5 and no intro mode, curTime is 1.5 on the third tick and
        // passes the 1.0 limit; in intro mode it passes 3.0 on the seventh tick.
        curTime += deltatime;
        float duration = 1.0f;
        if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode()) {
            duration += 2.0f;
        }
        if (curTime > duration)
        {
            CSceneMgr.Instance.LoadSceneNextLoading();
        }
    }

    protected override void OnEnter(SceneBase oldScene)
    {
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("SceneLoading : OnEnter : " + Time.realtimeSinceStartup);
        // Reset on each entry so a repeated visit waits the full duration again.
        curTime = 0.0f; 
		
		Singleton<LocalizedMgr>.Instance.ParseNew("GAMEDATA/LocalizedText_NPC");
    }

    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);
        Singleton<LogManager>.Instance.LogUnity("SceneLoading : OnExit : " + Time.realtimeSinceStartup);
		
        CEngine.Instance.EndLoadingScreen();

        // The tip stays up when the main game follows.
        if (CSceneMgr.Instance.IsNextSceneMainGame() == false)
            CEngine.Instance.EndLoadingTip();
    }
}
