using UnityEngine;

/// <summary>
/// The progress of one quest: how many times its condition was met and whether that reaches the
/// count the quest asks for. Each kind of quest says what meets its condition; the values come
/// from the game (rank, score, a shot ...).
/// </summary>
public class QuestTypeBase
{
    protected float m_fValue;       // the quest's target value
    protected int m_nRound;         // the round it is played in (0 = any)
    protected int m_nCount;         // times the condition must be met
    protected int m_nProgressCount = 0;
    protected int m_nPreProgressCount = 0;

    public QuestData.eTutorialType TutorialType = QuestData.eTutorialType.NORMAL;

    public QuestTypeBase(float fValue, int nRound, int nCount)
    {
        m_fValue = fValue;
        m_nRound = nRound;
        m_nCount = (nCount < 1) ? 1 : nCount;
    }

    /// <summary>
    /// Setting it keeps the value it had as PreProgressCount.
    /// </summary>
    public int ProgressCount
    {
        get { return m_nProgressCount; }
        set
        {
            m_nPreProgressCount = m_nProgressCount;
            m_nProgressCount = value;
        }
    }

    public int PreProgressCount
    {
        get { return m_nPreProgressCount; }
    }

    // Whether one game value meets the condition.
    protected virtual bool IsSuccess(int nValue)
    {
        return false;
    }

    protected virtual bool IsSuccess(float fValue)
    {
        return IsSuccess((int)fValue);
    }

    protected virtual bool IsSuccess(Vector3 vValue)
    {
        return false;
    }

    /// <summary>
    /// The progress after this value: one more when it meets the condition.
    /// </summary>
    public virtual int CheckQuestProgress(int nValue)
    {
        return IsSuccess(nValue) ? m_nProgressCount + 1 : m_nProgressCount;
    }

    public virtual int CheckQuestProgress(float fValue)
    {
        return IsSuccess(fValue) ? m_nProgressCount + 1 : m_nProgressCount;
    }

    public virtual int CheckQuestProgress(Vector3 vValue)
    {
        return IsSuccess(vValue) ? m_nProgressCount + 1 : m_nProgressCount;
    }

    /// <summary>
    /// 1 when the progress reaches the quest's count, else 0.
    /// </summary>
    public virtual int CheckQuestClear(int nProgress)
    {
        return (nProgress >= m_nCount) ? 1 : 0;
    }

    // A tutorial quest keeps its progress at once.
    public virtual void CheckTutorialProgress(int nValue)
    {
        ProgressCount = CheckQuestProgress(nValue);
    }

    public virtual void CheckTutorialProgress(Vector3 vValue)
    {
        ProgressCount = CheckQuestProgress(vValue);
    }

    public virtual bool IsEnableQuest()
    {
        return true;
    }

    /// <summary>
    /// A tutorial quest starts over when it is set up.
    /// </summary>
    public virtual void MakeQuest()
    {
        ResetQuestProgress();
    }

    public virtual void ResetQuestProgress()
    {
        m_nProgressCount = 0;
        m_nPreProgressCount = 0;
    }

    public virtual void ClearQuestType()
    {
        ResetQuestProgress();
    }
}
