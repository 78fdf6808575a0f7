using UnityEngine;
using static ConstEHeader;

/// <summary>
/// The step between a round and its result board: it waits for the result and then goes on to
/// SceneGameResult. SceneGameResult puts the stats it saved back when returning here.
/// </summary>
public class ScenePreGameResult : SceneBase
{
    public ScenePreGameResult() { sceneName = "PreGameResult"; }

    protected override void OnEnter(SceneBase oldScene)
    {
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("ScenePreGameResult : OnEnter");

        CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_RESULT;
        GuiManager.Instance.Canvas.DestroyAll();
    }

    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);

        CSceneMgr.Instance.ChangeState("SceneGameResult");
    }

    public override void onNetworkClose(int iServerType)
    {
        CUtil.Instance.TryReconnect(iServerType);
    }
}
