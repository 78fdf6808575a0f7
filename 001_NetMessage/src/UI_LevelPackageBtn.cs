using UnityEngine;

/// <summary>
/// The level package button of the game select board, shown while a level reward may be taken:
/// a tap opens the level package popup (UI_LevelPackage). Refresh hides it once nothing is left to
/// take. The button shown last is kept in Instance.
/// </summary>
public class UI_LevelPackageBtn : Gui2ImgBtn
{
    public static UI_LevelPackageBtn Instance;

    private int m_nType;

    public UI_LevelPackageBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int type)
        : base(parent, "ios_icon_levelpackage_normal", "ios_icon_levelpackage_click", alignOpt, marginx, marginy)
    {
        m_nType = type;
        Instance = this;
        InitDrawNewMark(eNEW_MARK_STATE.NEW_MARK_BASIC, new Vector2(mRect.width * 0.8f, 0f));
        mDrawNewMark = Singleton<LevelPackageMgr>.Instance.newReward;
    }

    public override void Refresh()
    {
        base.Refresh();
        mDrawNewMark = Singleton<LevelPackageMgr>.Instance.newReward;
        if (Singleton<LevelPackageMgr>.Instance.IsCompleteReward())
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
        UIManager.Instance.Push<UI_LevelPackage>("LevelUp/LevelPackage", false, false);
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
