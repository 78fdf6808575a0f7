/*
 * Shows a one- or two-digit countdown or count-up and closes the custom-match waiting room when it
 * runs out. Init stores the start value, the limit and the direction, draws the number and takes
 * the first step at once. Later steps arrive through OnNextNum, for example from
 * UI_CountingAniController.OnNextStep. Each step moves the count by one, redraws the digit sprites
 * through SetNum and plays the one- or two-digit clip. When the count passes its bound, OnFinish
 * pops this UI and sends any open custom-match waiting room back with an error popup.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class UI_CountingMatching : UIBase
{
    public Image[] m_imgNum = new Image[2];
    public Image[] m_imgDec = new Image[4];

    public GameObject m_objDecCount;
    public GameObject m_objNumCount;

    public Animation m_Animation;

    public int m_iCountNum;
    public int m_iMaxNum;
    /// <summary>
    /// When true, the count rises toward m_iMaxNum; when false, it falls until it goes below zero
    /// and m_iMaxNum is not used.
    /// </summary>
    public bool m_bClock;

    public void Init(int num, int maxNum, bool clock = false)
    {
        m_iCountNum = num;
        m_iMaxNum = maxNum;
        m_bClock = clock;

        // Clips on an Animation component must be legacy. Every state starts disabled so that only
        // the clip chosen in OnNextNum plays.
        foreach (AnimationState i in m_Animation)
        {

            i.clip.legacy = true;
            i.enabled = false;
        }

        SetNum();
        OnNextNum();
    }

    public void OnNextNum()
    {

        m_Animation.Stop();

        // With no clips, the step ends here and the count is left unchanged.
        if (m_Animation.GetClipCount() == 0)
            return;
        foreach (AnimationState i in m_Animation)
        {

            i.clip.legacy = true;
            i.clip.wrapMode = WrapMode.Once;
            i.enabled = false;
        }

        // The bound is checked before stepping. Counting up from 0 with a limit of 3 shows 1, 2
        // and 3 on successive steps, and the call made after reaching 3 finishes.
        if (m_bClock)
        {
            if (m_iCountNum >= m_iMaxNum)
            {
                m_Animation.Stop();
                OnFinish();
                return;
            }
        }
        else
        {
            if (m_iCountNum < 0)
            {
                m_Animation.Stop();
                OnFinish();
                return;
            }
        }

        if (m_bClock)
        {
            m_iCountNum++;
        }
        else
        {
            m_iCountNum--;
        }

        SetNum();

        // Two-digit values play the longer clip, to match the tens-and-ones layout that SetNum has
        // just chosen.
        if (m_iCountNum >= 10)
        {
            m_Animation["Number_count_2"].enabled = true;
            m_Animation.Play("Number_count_2");
        }
        else
        {
            m_Animation["Number_count_1"].enabled = true;
            m_Animation.Play("Number_count_1");
        }
    }

    public void SetNum()
    {
        // Values of 10 and up are split into tens and ones: 27 shows 2 and then 7, each drawn as a
        // fill sprite plus a line sprite.
        if (m_iCountNum >= 10)
        {
            m_objDecCount.SetActive(true);
            m_objNumCount.SetActive(false);

            m_imgDec[0].sprite = GetNumSprite(m_iCountNum / 10);
            m_imgDec[1].sprite = GetNumSpriteLine(m_iCountNum / 10);
            m_imgDec[2].sprite = GetNumSprite(m_iCountNum % 10);
            m_imgDec[3].sprite = GetNumSpriteLine(m_iCountNum % 10);
        }
        else
        {
            m_objDecCount.SetActive(false);
            m_objNumCount.SetActive(true);

            m_imgNum[0].sprite = GetNumSprite(m_iCountNum);
            m_imgNum[1].sprite = GetNumSpriteLine(m_iCountNum);
        }
    }

    /// <summary>
    /// A sprite path is built only for values below 10; any larger value returns null, so callers
    /// pass single digits.
    /// </summary>
    public Sprite GetNumSpriteLine(int num)
    {
        if (num < 10)
        {
            return UIManager.GetSprite(string.Format("Custom_Match/number_count/ios_custom_number_count_0{0}_line", num));
        }
        return null;
    }
    public Sprite GetNumSprite(int num)
    {
        if (num < 10)
        {
            return UIManager.GetSprite(string.Format("Custom_Match/number_count/ios_custom_number_count_0{0}", num));
        }
        return null;
    }

    public void OnFinish()
    {
        // Pops the top UI, then hands the failure to each open custom waiting room. The error flag
        // and localized text are set on the match manager before that room's back handler runs.
        UIManager.Instance.Pop(true);

        UI_CustomMatch_WaitingRoom_TopMenu topmenuUI = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_TopMenu>();
        if (topmenuUI != null)
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333");
            topmenuUI.OnBackButton();
        }
        UI_CustomMatch_WaitingRoom_Team teamUI = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();
        if (teamUI != null)
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333");
            teamUI.OnBackButton();
        }
    }

    public override bool OnBackButton()
    {
        return true;
    }
}
