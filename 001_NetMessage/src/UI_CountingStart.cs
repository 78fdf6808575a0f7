/*
 * Runs the ready countdown before a friend or custom match starts, then tells the open waiting
 * rooms to start. Init sets the starting number and the direction, draws the number and takes the
 * first step. Each OnNextNum call redraws the new number and replays the single ready clip. When
 * the count equals 1 at the start of a step, OnFinish pops this UI and calls OnRoomStart on each
 * waiting room UI it finds.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class UI_CountingStart : UIBase
{
    public Image[] m_imgNum = new Image[4];

    public Animation m_Animation;

    public int m_iCountNum;

    public bool m_bClock;

    public void Init(int num, bool clock = false)
    {
        m_iCountNum = num;
        m_bClock = clock;
        m_Animation["Custom_Match_ready_count"].clip.legacy = true;
        SetNum();
        OnNextNum();
    }

    public void OnNextNum()
    {
        m_Animation.Stop();

        m_Animation["Custom_Match_ready_count"].clip.legacy = true;
        m_Animation["Custom_Match_ready_count"].enabled = false;

        // The countdown stops only at exactly 1. Starting from 5 and counting down, the steps show
        // 4, 3, 2 and 1, and the call made after 1 finishes.
        if (m_iCountNum == 1)
        {
            m_Animation.Stop();
            OnFinish();
            return;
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

        // Once-wrap plays each number a single time; the next number needs a new OnNextNum call.
        m_Animation["Custom_Match_ready_count"].clip.wrapMode = WrapMode.Once;
        m_Animation["Custom_Match_ready_count"].enabled = true;
        m_Animation.Play("Custom_Match_ready_count");
    }

    public void SetNum()
    {
        // Sprites are set only for numbers below 10; for larger values the images keep their
        // earlier sprites. The {0:00} format pads to two digits, so 7 becomes 07.
        if (m_iCountNum < 10)
        {
            m_imgNum[0].sprite = UIManager.GetSprite(string.Format("Custom_Match/number_count_ready/ios_custom_number_count_ready_{0:00}_00", m_iCountNum));
            m_imgNum[1].sprite = UIManager.GetSprite(string.Format("Custom_Match/number_count_ready/ios_custom_number_count_ready_{0:00}_01", m_iCountNum));
            m_imgNum[2].sprite = UIManager.GetSprite(string.Format("Custom_Match/number_count_ready/ios_custom_number_count_ready_{0:00}_02", m_iCountNum));
            m_imgNum[3].sprite = UIManager.GetSprite(string.Format("Custom_Match/number_count_ready/ios_custom_number_count_ready_{0:00}_02", m_iCountNum));
        }
    }

    /// <summary>
    /// Every waiting room UI that is found gets OnRoomStart, not just the first one. The
    /// single-player room's OnRoomStart returns early unless the local player is the master.
    /// </summary>
    public void OnFinish()
    {
        UIManager.Instance.Pop(true);

        UI_FriendMatch_WaitingRoom_Team fmMatchUI = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Team>();
        if (fmMatchUI != null)
        {
            fmMatchUI.OnRoomStart();
        }

        UI_CustomMatch_WaitingRoom_Team customUI = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();
        if (customUI != null)
        {
            customUI.OnRoomStart();
        }

        UI_CustomMatch_WaitingRoom_Single singleUI = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Single>();
        if (singleUI != null)
        {
            singleUI.OnRoomStart();
        }
    }

    public override bool OnBackButton()
    {
        return true;
    }
}
