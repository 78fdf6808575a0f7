/*
 * One marker on the play-time bonus bar. DataSetting places the marker along a line at its time
 * count divided by the group's maximum, and sets the reward icon, count text and normal colour.
 * SetRewardButtun compares the marker's rate with PlayBonusManager.CurrentTimeRate to switch
 * between the reached and normal visuals. It enables the receive button only on the node whose
 * order equals the received count. OnRewardReceive sends the claim request for the row's index.
 * OnClick opens either a package tooltip or an item tooltip through the monthly bonus screen.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;
using gs;
using System;

public class PlayTimeBonusNode : UIAutoLinkBase {
    public GameObject m_Check;
    public MonthlyLoginBonus m_MonthlyLoginBonus;
    public UIText m_TextItemCount;
    public UIText m_TextRemainTime;
    public float m_fPlayTimeRate;
    public TimeBonusInfo m_TimeBonusInfo;

    private Animation m_EnableAnimation;
    private float m_fLineSize;
    /// <summary>
    /// This names the child shown while the node is not reached. DataSetting sets it to "Blue" for
    /// special items and "Green" otherwise.
    /// </summary>
    private string m_strNormalStateName = "Green";

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public void PlayTimeTextSetting()
    {
        // The minute count is normalised into hours and minutes. For example, 90 gives Hours 1 and
        // Minutes 30.
        TimeSpan RewardTimeSpan = new TimeSpan( 0, m_TimeBonusInfo.m_nTimeCount, 0);

        if ( null != m_TextRemainTime )
        {
            // Under an hour, only minutes are shown, so 45 gives 45.
            if ( RewardTimeSpan.TotalMinutes < 60 )
            {
                m_TextRemainTime.text
                    = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Daily_Bonus_Time_1", false ), RewardTimeSpan.Minutes );
            }
            else if ( (int)RewardTimeSpan.TotalMinutes % 60 == 0 )
            {
                m_TextRemainTime.text
                    = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Daily_Bonus_Time_2", false ), RewardTimeSpan.Hours );
            }
            else if ( (int)RewardTimeSpan.TotalMinutes % 60 != 0 )
            {
                m_TextRemainTime.text
                    = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Daily_Bonus_Time_3", false ), RewardTimeSpan.Hours, RewardTimeSpan.Minutes );
            }
        }
    }

    public void DataSetting( TimeBonusInfo aTimeBonusInfo, float aLineSize )
    {
        // Both receive buttons start hidden. SetRewardButtun decides later whether to show one.
        HideReceiveButtonButtons();
        // The "Yellow_00" child must exist. Its Animation is cached here and returned by
        // GetEnbleAnimation.
        m_EnableAnimation = this.gameObject.transform.Find( "Yellow_00" ).gameObject.GetComponent<Animation>();

        m_TimeBonusInfo = aTimeBonusInfo;
        if( m_TimeBonusInfo.m_bSpecialItem )
        {
            m_strNormalStateName = "Blue";
        }
        else
        {
            m_strNormalStateName = "Green";
        }

        m_fLineSize = aLineSize;
        // The position uses the same ratio as CurrentTimeRate, capped at 1. A count of 30 with a
        // max of 120 and a line size of 800 puts the node at x 200. The y value is fixed at -50.
        m_fPlayTimeRate = ( float )m_TimeBonusInfo.m_nTimeCount / ( float )Singleton<PlayBonusManager>.Instance.GetMaxTimeCount();
        if ( m_fPlayTimeRate > 1.0f ) 
        {
            m_fPlayTimeRate = 1.0f;
        }
        float fPosX = m_fLineSize * m_fPlayTimeRate;
        this.gameObject.transform.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2( fPosX, -50 );

        int nResultValue = aTimeBonusInfo.m_nRewardValue;
        eQUEST_REWARD eResutType = aTimeBonusInfo.m_eRewardType;
        this.gameObject.transform.Find( "Item_Image" ).GetComponent<Image>().sprite = UIManager.GetItemSprite( eResutType, nResultValue );
        // Types other than item, package and cash have their icon scale reset to one. Those three
        // keep the prefab's scale.
        if ( eResutType != eQUEST_REWARD.QUEST_REWARD_ITEM &&
            eResutType != eQUEST_REWARD.QUEST_REWARD_CHRP &&
            eResutType != eQUEST_REWARD.QUEST_REWARD_CASH )
        {
            this.gameObject.transform.Find( "Item_Image" ).GetComponent<Image>().gameObject.transform.localScale = Vector3.one;
        }

        // Cash shows the bare count centred below the icon, a package shows no count, and every
        // other type shows the count as "x5".
        if ( eResutType == eQUEST_REWARD.QUEST_REWARD_CASH )
        {
            m_TextItemCount.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0, -35 );
            m_TextItemCount.alignment = TextAnchor.MiddleCenter;
            m_TextItemCount.text = aTimeBonusInfo.m_nRewardCount.ToString();
        }
        else if ( eResutType == eQUEST_REWARD.QUEST_REWARD_CHRP )
        {
            m_TextItemCount.text = string.Empty;
        }
        else
        {
            m_TextItemCount.text = "x" + aTimeBonusInfo.m_nRewardCount.ToString();
        }

        // The tooltip owner is captured here; if the monthly screen is not open yet, OnClick
        // reads it again when clicked.
        m_MonthlyLoginBonus = Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI;
        PlayTimeTextSetting();
    }

    public void SetRewardButtun( bool aIsDoingRcvAnimation )
    {
        // 시간 체크
        bool breadyTodReward = m_fPlayTimeRate <= Singleton<PlayBonusManager>.Instance.CurrentTimeRate() ? true : false;

        // 종료 플래그 체크
        if ( m_TimeBonusInfo.m_nTimeCount >= Singleton<PlayBonusManager>.Instance.GetMaxTimeCount() )
        {
            // The end flag shows on any node whose count reaches the group maximum, which is
            // normally the last node.
            this.gameObject.transform.Find( "EndFlag" ).gameObject.SetActive( true );
        }
        else
        {
            this.gameObject.transform.Find( "EndFlag" ).gameObject.SetActive( false );
        }

        // A reached node hides its normal colour and shows both yellow children instead.
        if ( breadyTodReward )
        {
            this.gameObject.transform.Find( "Yellow_00" ).gameObject.SetActive( true );
            this.gameObject.transform.Find( "Yellow" ).gameObject.SetActive( true );
            this.gameObject.transform.Find( m_strNormalStateName ).gameObject.SetActive( false );
            // While the receive animation plays, the buttons are left as they are so the animation
            // is not cut off.
            if ( false == aIsDoingRcvAnimation )
            {
                // Only the node whose order equals the number of rewards already received gets the
                // active button. Earlier or later reached nodes show the disabled one, so rewards
                // are claimed in order.
                if ( Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btTimeBonusRecvCount == m_TimeBonusInfo.m_nNodeOrder )
                {
                    SetReceiveButtonButtons( true );
                }
                else
                {
                    SetReceiveButtonButtons( false );
                }
            }
        }
        else
        {
            this.gameObject.transform.Find( "Yellow_00" ).gameObject.SetActive( false );
            this.gameObject.transform.Find( "Yellow" ).gameObject.SetActive( false );
            this.gameObject.transform.Find( m_strNormalStateName ).gameObject.SetActive( true );
            if ( false == aIsDoingRcvAnimation )
            {
                HideReceiveButtonButtons();
            }
        }

        // A node whose check mark is showing has been claimed, so it loses both buttons even when
        // it is reached.
        if ( null != m_Check && m_Check.activeSelf && false == aIsDoingRcvAnimation )
        {
            HideReceiveButtonButtons();
        }
    }

    public void HideReceiveButtonButtons()
    {
        this.gameObject.transform.Find( "ReceiveButton" ).gameObject.SetActive( false );
        this.gameObject.transform.Find( "ReceiveButton_Disabled" ).gameObject.SetActive( false );
    }

    /// <summary>
    /// Exactly one of the two buttons is active after this call.
    /// </summary>
    public void SetReceiveButtonButtons( bool aEnable )
    {
        this.gameObject.transform.Find( "ReceiveButton" ).gameObject.SetActive( aEnable );
        this.gameObject.transform.Find( "ReceiveButton_Disabled" ).gameObject.SetActive( !aEnable );
    }

    public Animation GetEnbleAnimation()
    {
        return m_EnableAnimation;
    }

    /// <summary>
    /// Uses the same ready test as SetRewardButtun, so the node animates only when it is drawn as
    /// reached.
    /// </summary>
    public bool IsReadyToAnimation()
    {
        return m_fPlayTimeRate <= Singleton<PlayBonusManager>.Instance.CurrentTimeRate() ? true : false;
    }

    public void OnRewardReceive()
    {
        // Moving the node to the last sibling draws it above its neighbours on the line.
        transform.SetAsLastSibling();
        // The request carries the table row's index, not the node order used for the button.
        Singleton<CNetwork>.Instance.GAME_REQ_DAILY_TIME_BONUS_REWARD( m_TimeBonusInfo.m_nIndex );
    }

    public void OnFowardNode()
    {
        transform.SetAsLastSibling();
    }

    public void OnClick()
    {
        float fSkLart = 470f;

        // The screen is looked up again in case it was not registered when DataSetting ran.
        if ( null == m_MonthlyLoginBonus )
        {
            m_MonthlyLoginBonus = Singleton<PlayBonusManager>.Instance.m_CurrentMonthlyLoginBonusUI;
        }

        if( null != m_TimeBonusInfo )
        {
            // 패키지일경우 예외처리
            if( m_TimeBonusInfo.m_eRewardType == eQUEST_REWARD.QUEST_REWARD_CHRP )
            {
                // 패키지일경우 패키지 상세보기를 오픈 해준다.
                if ( null != m_MonthlyLoginBonus && null != m_MonthlyLoginBonus.m_ToolTip )
                {
                    m_MonthlyLoginBonus.m_ToolTip.gameObject.SetActive(false);
                }

                // For package rewards, the reward value is used as a goods ID.
                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_TimeBonusInfo.m_nRewardValue);
                if( goods != null )
                {
                    //갯수체크
                    bool isPackage = false;
                    // The goods counts as a package if any entry in m_iPackage is non-zero.
                    // Otherwise it is shown as a plain item tooltip for goods.m_iItemID.
                    for(int i=0; i<goods.m_iPackage.Length; ++i)
                    {
                        if(goods.m_iPackage[i] != 0)
                        {
                            isPackage = true;
                            break;
                        }
                    }

                    if(isPackage)
                    {
                        // The package tooltip is pushed as its own screen and filled with the same
                        // goods ID.
                        PackageToolTip pkG = UIManager.Instance.Push<PackageToolTip>("LoginBonus/PackageToolTip", false, false);
                        if(pkG != null)
                        {
                            pkG.SetData(m_TimeBonusInfo.m_nRewardValue);
                        }
                    }
                    else
                    {
                        CUtil.Instance.ShowItemDesc( this.gameObject.GetComponent<RectTransform>(), fSkLart, 283, -382, -162f, -382f,
                            ref m_MonthlyLoginBonus.m_nLastSelectedID, this.gameObject.GetInstanceID(),
                            m_MonthlyLoginBonus.m_ToolTip,
                            goods.m_iItemID,
                            eQUEST_REWARD.QUEST_REWARD_ITEM,
                            m_MonthlyLoginBonus.m_ImgLine.transform.parent, true );
                    }
                }
            }
            else
            {
                // Non-package rewards pass their own value and type straight to the shared item
                // description tooltip. That tooltip belongs to the monthly screen.
                CUtil.Instance.ShowItemDesc( this.gameObject.GetComponent<RectTransform>(), fSkLart, 283, -382, -162f, -382f,
                    ref m_MonthlyLoginBonus.m_nLastSelectedID, this.gameObject.GetInstanceID(),
                    m_MonthlyLoginBonus.m_ToolTip,
                    m_TimeBonusInfo.m_nRewardValue,
                    m_TimeBonusInfo.m_eRewardType,
                    m_MonthlyLoginBonus.m_ImgLine.transform.parent, true );
            }
        }
    }
}
