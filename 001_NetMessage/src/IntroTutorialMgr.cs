using System.Collections.Generic;

/// <summary>
/// The intro tutorial a new player goes through: whether it is running, which step it is at, its
/// list of tutorial tours and the language choice made at its start.
/// </summary>
public class IntroTutorialMgr : Singleton<IntroTutorialMgr>
{
    // Set while the character and inventory of a new player are still arriving.
    public bool mNewUserCheck = false;

    public List<int> mTourIDList = new List<int>();
    public int mCurTID = 0;

    public bool mCheckerFromIntroModeUI = false;
    public bool mUseStartPopup = false;

    private bool m_bIntroMode = false;
    private int m_nIntroStep = 0;
    // 0 until the language has been chosen.
    private ushort m_nLanguageState = 0;

    public bool IsIntroMode()
    {
        return m_bIntroMode;
    }

    public int GetIntroStep()
    {
        return m_nIntroStep;
    }

    public ushort GetLanguageState()
    {
        return m_nLanguageState;
    }

    public void SetLanguage()
    {
        m_nLanguageState = 1;
    }

    /// <summary>
    /// Leaves the intro tutorial.
    /// </summary>
    public void ModeSkip()
    {
        m_bIntroMode = false;
        m_nIntroStep = 0;
        mTourIDList.Clear();
        mCurTID = 0;
    }
}
