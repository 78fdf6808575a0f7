/*
 * Fills one row of the career archive list from a Division. It asks DivisionManager for the
 * player's current and maximum stars and the division's quest completion data, looks up the quest
 * reward, and checks the division's join condition against the player's level and grade. SetData
 * writes the texts, sprites and reward, then picks one of four display states and hands it to
 * SetEnable, which hides every state object before showing the chosen one. OnReward reads the lock
 * flag, star counts and completion data that SetData stored, so SetData must run first.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using NetMessage;
using UnityEngine.Networking.PlayerConnection;

public class CareerArchiveCell : InfinityCell
{

   /// <summary>
   /// Display states chosen by SetData. SetEnable has no case for MAX, so passing it leaves every
   /// state object hidden.
   /// </summary>
   private enum eType
    {
        Normal,
        Lock,
        Recv,
        Complete,
        MAX,
    }
    private Division mDivision;
    public RewardItem reward;
    public Image UserGradeBG;
    public Image UserGrade;

    public GameObject EnableObj;
    public UIText Title;
    public UIText Explanation;
    public UIText StarCount;

    public GameObject[] Recv;

    public GameObject LockObj;
    public UIText LockTitle;

    public GameObject CompleteRecv;


    /// <summary>
    /// True when the join condition reports any error for the player's level and grade. SetData
    /// sets it and OnReward reads it.
    /// </summary>
    private bool mLock;

    private QuestCompleteData m_ComplteData;
    private QuestData m_QuestRewardData;

    private int m_CurrentStar;
    private int m_MAXStar;
    public override void SetData(params object[] data)
    {
        mDivision = data[0] as Division;

        //Division(배치 & 커리어) 스타 갯수 얻어오기
        Singleton<DivisionManager>.Instance.GetCurrentDivisionStar(mDivision, out m_CurrentStar, out m_MAXStar);
        m_ComplteData = Singleton<DivisionManager>.Instance.m_kTournamentManager.GetQuestComplteData(mDivision);
        m_QuestRewardData = Singleton<QuestManager>.Instance.GetDataIndex(m_ComplteData.QuestID);

        StarCount.text = string.Format("{0}/{1}", m_CurrentStar, m_MAXStar);
        int MyPlayerLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        NetMessage.eCHAR_GRADE MyPlayerGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        // Any result other than eConditionError_NONE counts as locked, whatever the specific error
        // is.
        mLock = mDivision.m_JoinCondition.IsEnable(MyPlayerLevel, MyPlayerGrade) != JoinCondition.eConditionError.eConditionError_NONE;
        UserGrade.sprite = UIManager.GetSprite(string.Format("Career/{0}", mDivision.m_strImage1));
        UserGradeBG.sprite = UIManager.GetSprite(string.Format("Career/{0}", mDivision.m_strImage2));
        string mdivisionName = Singleton<LocalizedMgr>.Instance.GetLocalText(mDivision.m_strName1, false);
        Title.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2466", false), mdivisionName);
        Explanation.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2467", false), m_MAXStar);
        if (m_ComplteData != null && m_QuestRewardData != null)
        {
            // charType is used as 1-based: a charType of 1 selects _rewardValue[0] and a charType
            // of 2 selects _rewardValue[1].
            int TypeIndex = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
            reward.SetUI(m_QuestRewardData._rewardType, m_QuestRewardData._rewardValue[TypeIndex], m_QuestRewardData._rewardCount, false);
        }

        // SetEnable hides LockObj again before it applies the chosen state, so the final
        // visibility comes from SetEnable and not from this line.
        LockObj.SetActive(mLock);
        // Lock takes priority over star progress. Otherwise, with 3 of 5 stars the state is
        // Normal; with 5 of 5 it is Recv while the quest is not yet cleared, and Complete once it
        // is.
        if (mLock)
        {
            SetEnable(eType.Lock);
        }
        else
        {
            if (m_CurrentStar >= m_MAXStar)
            {
                if (Singleton<QuestManager>.Instance.CheckQuestClear(m_ComplteData.QuestID, false))
                {
                    SetEnable(eType.Complete);
                }
                else
                {
                    SetEnable(eType.Recv);
                }
            }
            else
            {
                SetEnable(eType.Normal);
            }
        }
        base.SetData(data);
    }

    /// <summary>
    /// Hides all four state groups, then turns on only the objects for the requested state, so a
    /// second call never leaves an earlier state visible.
    /// </summary>
    private void SetEnable(eType type)
    {
        EnableObj.SetActive(false);
        LockObj.SetActive(false);
        for (int i = 0; i < Recv.Length; ++i)
        {
            Recv[i].SetActive(false);
        }
        CompleteRecv.SetActive(false);
        switch (type)
        {
            case eType.Normal:
                EnableObj.SetActive(true);
                break;
            case eType.Lock:
                LockTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mDivision.m_strName1, false);
                LockObj.SetActive(true);
                break;
            case eType.Recv:
                // In the Recv state the title becomes the plain localized division name, replacing
                // the formatted title that SetData wrote.
                Title.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mDivision.m_strName1, false);
                EnableObj.SetActive(true);
                for (int i = 0; i < Recv.Length; ++i)
                {
                    Recv[i].SetActive(true);
                }
                break;
            case eType.Complete:
                EnableObj.SetActive(true);
                CompleteRecv.SetActive(true);
                break;
        }
    }

    public void OnReward()
    {
        if (mLock)
            return;

        if (m_CurrentStar < m_MAXStar)
            return;

        if (Singleton<QuestManager>.Instance.CheckQuestClear(m_ComplteData.QuestID, false))
            return;//보상 받았음!
    }
}
