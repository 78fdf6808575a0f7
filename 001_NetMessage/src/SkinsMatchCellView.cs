/*
 * Shows one skins-match round in a scrolling list and starts entry when its button is pressed.
 * SetData stores the round in m_mData and colours the fee by whether the player's balances cover
 * it. It also shows the reward total and locks the cell when the player's level or grade is below
 * the round's minimum. OnBtn later reuses that stored round: it asks UIManager to validate the fee
 * and, only on success, selects the round and enters the match.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using gs;

public class SkinsMatchCellView : InfinityCell {

    public Image mFeeImg;
    public UIText mFeeCnt;

    public UIText mTitle;

    public Image mBg;
    public Image mCompetitionImg;

    public Image mRewardImg;
    public UIText mRewardCnt;

    public UIText mLimitTxt;
    public GameObject mLock;

    public Button mBtn;

    private GambleMatchRoundData m_mData = null;

    public override void SetData(params object[] data)
    {
        // Cleared first, so an argument that is not a round leaves m_mData null and every view
        // field keeps its previous contents.
        m_mData = null;
        if (data[0] is GambleMatchRoundData)
        {
            m_mData = data[0] as GambleMatchRoundData;
        }

        if (m_mData != null)
        {
            mFeeImg.sprite = UIManager.GetSkinsMoneySprite(m_mData.FeeType);

            Color mColor = Color.black;
            // Red fee text marks a fee the current balances cannot cover; PriceCheck only decides
            // the colour, not whether entry is allowed.
            if (this.PriceCheck(m_mData.FeeType, m_mData.Fee))
            {
                mColor = Color.black;
            }
            else
            {
                mColor = Color.red;
            }            
            mFeeCnt.text = m_mData.Fee.ToString();
            mFeeCnt.color = mColor;

            mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_mData.str_Title);

            mBg.sprite = UIManager.GetSprite("SkinsMatch/"+m_mData.m_strImgBG);
            mCompetitionImg.sprite = UIManager.GetSprite("SkinsMatch/" + m_mData.m_strImgReward);

            GambleMatchSkinsRewardData reward = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithIDX(m_mData.Index);
            if (reward != null)
            {
                mRewardImg.sprite = UIManager.GetSkinsMoneySprite(reward.mRewardType);
                // The shown reward is (win reward + lose reward) times the course's hole count, so
                // 3 and 1 over 9 holes show 36. Without reward data, the reward fields keep their
                // previous values.
                mRewardCnt.text = ((reward.mWinRewardCnt + reward.mLoseRewardCnt) * Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament.m_byHoleCount).ToString();
            }

            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < m_mData.mMinLevel ||
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade < m_mData.mMinGrade)
            {
                mLock.SetActive(true);
                // When both limits fail, the grade message written second replaces the level
                // message.
                if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < m_mData.mMinLevel)
                {
                    mLimitTxt.text
                        = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2703", false), m_mData.mMinLevel);
                }

                if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade < m_mData.mMinGrade)
                {
                    mLimitTxt.text
                        = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2704", false), gsString.UserGrade((eCHAR_GRADE)m_mData.mMinGrade));
                }
            }
            else
            {
                mLock.SetActive(false);
            }
        }
    }

    public void OnBtn()
    {
        // Acts on the round stored by the most recent SetData call.
        if(ErrorCheck(m_mData.FeeType,m_mData.Fee))
        {
            // The round is selected and the tournament ID recorded before EnterSkinsMatch is
            // called with the same round index.
            Singleton<GambleMatchManager>.Instance.SetSelectRound(m_mData.Index);
            LobbyActionMgr.Instance.SelectGameIndex = Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament.ID;
            CPlayerManager.EnterSkinsMatch(m_mData.Index);
        }
    }

    protected bool PriceCheck(GAMBLE_FEE_TYPE type, int price)
    {
        if (type == GAMBLE_FEE_TYPE.FEE_TYPE_STAR)
        {
            // Stars and GP count free and paid balances together, while hearts check drink and
            // chips check coin alone. A fee type not listed here passes.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < price)
            {
                return false;
            }
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_GP)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < price)
            {
                return false;
            }
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_HEART)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < price)
            {
                return false;
            }
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_CHIP)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < price)
            {
                return false;
            }
        }

        return true;
    }

    //intercept for 코인, GP, 별, 하트 부족한지 체크 
    protected bool ErrorCheck(GAMBLE_FEE_TYPE type, int price)
    {
        // Maps the fee type to a money type for UIManager.ErrorCheck, defaulting to stars for an
        // unlisted type. Any result other than eErrorType_NONE blocks entry.
        eMONEY_TYPE emType = eMONEY_TYPE.eMONEY_STAR;
        if (type == GAMBLE_FEE_TYPE.FEE_TYPE_STAR)
        {
            emType = eMONEY_TYPE.eMONEY_STAR;
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_GP)
        {
            emType = eMONEY_TYPE.eMONEY_GP;
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_HEART)
        {
            emType = eMONEY_TYPE.eMONEY_HEART;
        }
        else if (type == GAMBLE_FEE_TYPE.FEE_TYPE_CHIP)
        {
            emType = eMONEY_TYPE.eMONEY_CHIP;
        }

        if (UIManager.Instance.ErrorCheck(emType, price) != eErrorType.eErrorType_NONE)
        {
            return false;
        }

        return true;
    }
}
