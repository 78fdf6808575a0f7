using UnityEngine;
using UnityEngine.SceneManagement;
using static ConstEHeader;
using gs;

/// <summary>
/// The program's scene manager: each scene is a state keyed by its class name. CSceneMgr.Instance
/// and Singleton&lt;CSceneMgr&gt;.Instance are the same object.
/// </summary>
public class CSceneMgr : StateMgr
{
    private static CSceneMgr mInstance = null;

    // The scene LoadScene goes to after SceneLoading.
    private string m_strNextScene = string.Empty;
    // the Unity scene being loaded: a course, or the lobby's after a course
    private AsyncOperation m_AsyncScene = null;
    private const string LOBBY_SCENE = "Lobby";
    // the course of the last round
    private string m_strCourseScene = string.Empty;

    public static CSceneMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = Singleton<CSceneMgr>.Instance;
            }
            return mInstance;
        }
    }

    /// <summary>
    /// True once the scene manager is in use, so the scenes can be asked for.
    /// </summary>
    public static bool IsInstance()
    {
        return mInstance != null;
    }

    public SceneBase CurrentScene
    {
        get { return GetState() as SceneBase; }
    }

    /// <summary>
    /// Hands a UI event to the current scene.
    /// </summary>
    public void UIEvent(EHTYPE EventHeader, string args = "")
    {
        SceneBase scene = CurrentScene;
        if (scene == null)
        {
            Singleton<LogManager>.Instance.LogError("UIEvent without a scene : " + EventHeader);
            return;
        }
        scene.onUIEvent(EventHeader, args);
    }

    /// <summary>
    /// Goes to the named scene through SceneLoading; the key is the scene's class name.
    /// </summary>
    public void LoadScene(string sceneName, string args)
    {
        m_strNextScene = sceneName;
        ChangeState("SceneLoading");
    }

    /// <summary>
    /// Called by SceneLoading each frame once its wait is over. The main game first loads its
    /// course scene, and a scene after the course the lobby's scene; each is entered when that load is done.
    /// </summary>
    public void LoadSceneNextLoading()
    {
        if (IsNextSceneMainGame())
        {
            m_strCourseScene = CEngine.Instance.m_tSceneName;
            if (SceneManager.GetActiveScene().name != m_strCourseScene)
            {
                if (m_AsyncScene == null)
                {
                    m_AsyncScene = Application.LoadLevelAsync(m_strCourseScene);
                }
                return;
            }
            m_AsyncScene = null;
        }
        else if (m_strCourseScene.Length > 0 && SceneManager.GetActiveScene().name == m_strCourseScene)
        {
            // Leaving the course: the lobby's set (its camera and markers) comes back with the lobby's scene.
            if (m_AsyncScene == null)
                m_AsyncScene = Application.LoadLevelAsync(LOBBY_SCENE);
            return;
        }
        m_AsyncScene = null;

        ChangeState(m_strNextScene);
    }

    public bool IsNextSceneMainGame()
    {
        return m_strNextScene == "SceneMainGame";
    }

    public bool IsSceneMainGame()
    {
        return CurrentScene is SceneMainGame;
    }
}
