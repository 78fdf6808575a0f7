/*
 * Screen that lists game modes in two scroll views: normal modes on top and competition modes
 * below, both filled from GameModeInfoManager. Entering the screen hides the avatar, removes the
 * club, reloads both lists and resets their scroll positions. A refresh reloads the lists again.
 * Each frame it may start the game-mode-select tutorial.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_GameMode_UGUI : UIBase
{
    #region Inner structure
	/// <summary>
	/// Mode identifiers numbered from 0 in declaration order.
	/// </summary>
	public enum UI_GAMEMODE
	{
		UI_GAMEMODE_CAREER = 0,
		UI_GAMEMODE_PVPMATCH,
		UI_GAMEMODE_PVPTOURNAMENT,
		UI_GAMEMODE_FRIENDLYMATCH,
		UI_GAMEMODE_FREEROUND,
		UI_GAMEMODE_TOUR,
		UI_GAMEMODE_WORLDCHAMP,
		UI_GAMEMODE_SKINS,
		UI_GAMEMODE_EVENT,

		/// <summary>
		/// Follows the last mode, so it equals the count of modes above it, 9.
		/// </summary>
		UI_GAMEMODE_MAX,
	}
    #endregion

    public UI_GameModeTopScroll m_TopScroll;
    public UI_GameModeBottomScroll m_BottomScroll;

    #region Variables
    /// <summary>
    /// Set true once Initalize has run, and exposed through IsInit.
    /// </summary>
    bool m_isInit = false;
    #endregion

    #region Synonyms
    public bool IsInit { get { return m_isInit; } }
    #endregion

    #region Unity
    private void Start()
	{
		
	}

	private void Update()
	{

    }
    #endregion

    /// <summary>
    /// The lists are rebuilt before base.OnEnter, and both scrolls then return to normalized
    /// position zero, so each visit starts at the same end.
    /// </summary>
    public override void OnEnter()
    {
        Initalize();
        base.OnEnter();
        m_TopScroll.ScrollView.Scroll.normalizedPosition = Vector2.zero;
        m_BottomScroll.ScrollView.Scroll.normalizedPosition = Vector2.zero;
    }
    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// Clears the out-game avatar and club before loading the mode lists.
    /// </summary>
    protected void Initalize()
    {
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        setAlignGameMode();
        m_isInit = true;
    }

    /// <summary>
    /// Starts the game-mode-select tutorial only while the bottom menu is the last UI, no tutorial
    /// is playing and no popup is queued.
    /// </summary>
    public override void OnUpdate()
    {
        if (UIManager.Instance.GetLastUIBase<UI_BottomMenu>() && Singleton<TutorialManager>.Instance.IsTutorialPlaying() == false && UIManager.Instance.IsRemainPopupQueue() == false)
        {
            Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_GAMEMODE_SELECT, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
        }
    }

    /// <summary>
    /// Reloads both lists before the base refresh.
    /// </summary>
    public override void OnReflesh()
    {
        setAlignGameMode();
        base.OnReflesh();
    }

    public void setAlignGameMode()
    {
        setTopGameModeList();
        setBottomGameModeList();
    }

    public void setTopGameModeList()
    {
        m_TopScroll.Data = Singleton<GameModeInfoManager>.Instance.ListGameModeInfoNormal;
        m_TopScroll.ReLoadData(false);
    }

    public void setBottomGameModeList()
    {
        m_BottomScroll.Data = Singleton<GameModeInfoManager>.Instance.ListGameModeInfoCompetition;
        m_BottomScroll.ReLoadData(false);
    }

    public override void OnSubInvoke()
    {
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
    }

    /// <summary>
    /// Sends the main-menu event, then lets the base class handle the back press.
    /// </summary>
    public override bool OnBackButton()
    {
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN, string.Empty);
        return base.OnBackButton();
    }
}
