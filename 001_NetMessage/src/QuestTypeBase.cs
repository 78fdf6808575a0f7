using UnityEngine;

/// <summary>
/// The progress of one quest: how many times its condition has been met (ProgressCount) of the
/// count it needs. Each kind of quest compares what the round reports (a rank, a score, a shot)
/// with its value; the quest counts only in its round (0: every round).
/// </summary>
public class QuestTypeBase
{
    protected int m_nValue;
    protected int m_nRound;
    protected int m_nCount;

    private int m_nProgressCount = 0;
    private int m_nPreProgressCount = 0;

    // the result of a tutorial quest (1 cleared)
    protected int m_nTutorialClear = 0;

    public QuestData.eTutorialType TutorialType = QuestData.eTutorialType.NORMAL;

    public QuestTypeBase(int value, int round, int count)
    {
        m_nValue = value;
        m_nRound = round;
        m_nCount = count;
    }

    /// <summary>
    /// Setting it keeps the value it had in PreProgressCount.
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

    public int TutorialClear
    {
        get { return m_nTutorialClear; }
    }

    public virtual bool IsEnableQuest()
    {
        if (m_nRound <= 0)
            return true;

        NetMessage.ROOM_INFO kRoom = Singleton<RoomManager>.Instance.RoomInfo;
        return kRoom == null || kRoom.roundIdx + 1 == m_nRound;
    }

    /// <summary>
    /// The progress after a report: one more when the report meets the condition.
    /// </summary>
    public virtual int CheckQuestProgress(int value)
    {
        return IsMatch(value) ? ProgressCount + 1 : ProgressCount;
    }

    public virtual int CheckQuestProgress(float value)
    {
        return CheckQuestProgress((int)value);
    }

    public virtual int CheckQuestProgress(Vector3 value)
    {
        return ProgressCount;
    }

    protected virtual bool IsMatch(int value)
    {
        return value == m_nValue;
    }

    /// <summary>
    /// 1 once the progress has reached the count, else 0.
    /// </summary>
    public virtual int CheckQuestClear(int progress)
    {
        return progress >= m_nCount ? 1 : 0;
    }

    public virtual void CheckTutorialProgress(int value)
    {
        m_nTutorialClear = IsMatch(value) ? 1 : 0;
    }

    public virtual void CheckTutorialProgress(Vector3 value)
    {
        m_nTutorialClear = CheckQuestProgress(value) > ProgressCount ? 1 : 0;
    }

    /// <summary>
    /// Starts a tutorial quest afresh.
    /// </summary>
    public virtual void MakeQuest()
    {
        m_nTutorialClear = 0;
        ProgressCount = 0;
    }

    public virtual void ResetQuestProgress()
    {
        m_nTutorialClear = 0;
        m_nProgressCount = 0;
        m_nPreProgressCount = 0;
    }

    /// <summary>
    /// Forgets what a round kept (the counts stay).
    /// </summary>
    public virtual void ClearQuestType()
    {
        m_nTutorialClear = 0;
    }
}
