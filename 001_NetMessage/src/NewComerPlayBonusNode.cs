/*
 * Shows one day of the new-comer or comeback reward row. DataSetting fills the day, count and
 * icon, and binds the node to the panel registered in PlayBonusManager. SetImg then compares the
 * track's received count with the node's day to pick an animation and the check mark. For today's
 * day with a reserved reward, it starts the receive effect and sets the panel's m_bDoRcvAnimation.
 * SetAfterEnableAnimation later clears that flag and shows the reward popup. OnClick opens package
 * contents or an item description through the panel's tooltip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NewComerPlayBonusNode : UIAutoLinkBase
{
	public GameObject m_Check;
    public UIText m_TextDayCount;
    public UIText m_TextItemCount;
    public Image m_ImgItem;

    public NewComerBonusInfo m_NewComerBonusInfo = null;

    public NewComerPlayBonus m_NewComerPlayBonusBaseUI = null;
    /// <summary>
    /// Found on the child "New_LoginBonus_btn" in DataSetting. SetImg plays its clips.
    /// </summary>
    private Animation m_EnableAnimation;
    public int m_nLastSelectedIndex;
    
    public Animation GetAnimation()
    {
        return m_EnableAnimation;
    }

    /// <summary>
    /// Any exception, such as a missing child or text component, is logged instead of being thrown.
    /// In that case the node keeps whatever fields were set before the failure.
    /// </summary>
    public void DataSetting(NewComerBonusInfo aNewComerBonusInfo)
    {
        try
        {
            m_NewComerBonusInfo = aNewComerBonusInfo;
            if(m_NewComerBonusInfo == null)
            {
                return;
            }

            m_TextDayCount.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Day"), m_NewComerBonusInfo.m_nDay);
            // A count of 1 or less shows no multiplier. For example, 3 shows "x3".
            if(m_NewComerBonusInfo.m_nRewardCount > 1)
            {
                m_TextItemCount.text = "x" + m_NewComerBonusInfo.m_nRewardCount.ToString();
            }
            else
            {
                m_TextItemCount.text = string.Empty;
            }
            m_ImgItem.sprite = UIManager.GetItemSprite(m_NewComerBonusInfo.m_eRewardType, m_NewComerBonusInfo.m_nRewardValue);

            // Must run after the panel has registered itself. Otherwise the reference is null and
            // SetImg returns without choosing an animation.
            m_NewComerPlayBonusBaseUI = Singleton<PlayBonusManager>.Instance.m_CurrentNewComerPlayBonusUI;
            m_EnableAnimation = base.gameObject.transform.Find("New_LoginBonus_btn").GetComponent<Animation>();
            SetImg();
        }
        catch(System.Exception e)
        {
            Singleton<LogManager>.Instance.LogError("## NewComerPlayBonusNode - SetData : " + e.ToString());
        }
    }

    public void SetImg()
	{
		if (m_NewComerPlayBonusBaseUI == null) {
			return;
		}

        // Uses the received count of the track the panel chose, either comeback or first play.
        int tRecvCount = 0;
        if(m_NewComerPlayBonusBaseUI.m_bComebackUser)
        {
            tRecvCount = Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btComebackRecvCount;
        }
        else
        {
            tRecvCount = Singleton<PlayBonusManager>.Instance.m_PlayBonusStatusData.m_btFirstRecvCount;
        }

		// With a received count of 3, day 3 is today, days 1 to 2 are already received, and days 4
		// and later are still to come.
		if (tRecvCount == m_NewComerBonusInfo.m_nDay) {
            // A pending reserved reward plays the receive effect unchecked and blocks the panel
            // from closing. Without one, today is simply shown as received.
            if (Singleton<PlayBonusManager>.Instance.m_bReservedReward) {
				m_EnableAnimation.Play ("New_LoginBonus_btn_today_eff");
				if (m_Check != null) {
					m_Check.SetActive (false);
				}
                m_NewComerPlayBonusBaseUI.m_bDoRcvAnimation = true;
            } else {
				m_EnableAnimation.Play("New_LoginBonus_btn_today");
				if (m_Check != null) {
					m_Check.SetActive (true);
				}
            }
		}

		else if (tRecvCount > m_NewComerBonusInfo.m_nDay) {
			// Days already received use the today clip with the check mark shown.
			m_EnableAnimation.Play("New_LoginBonus_btn_today");
			if (m_Check != null) {
				m_Check.SetActive (true);
			}
		}

		else if (tRecvCount < m_NewComerBonusInfo.m_nDay) {
			// Future days use the special clip for special items and the normal clip otherwise.
			if (m_NewComerBonusInfo.m_bSpecialItem) {
				m_EnableAnimation.Play ("New_LoginBonus_btn_special");
			} else {
				m_EnableAnimation.Play ("New_LoginBonus_btn_normal");
			}
			if (m_Check != null) {
				m_Check.SetActive (false);
			}
		}
    }

    public void OnClick()
    {
        float lSwitchingRotationY = 470f;

        // Only package rewards react to a click. Other reward types do nothing.
        if (m_NewComerBonusInfo != null && m_NewComerBonusInfo.m_eRewardType == NetMessage.eQUEST_REWARD.REWARD_PACKAGE_ITEM)
        {

            // Hides the panel tooltip before deciding between the package popup and the item
            // description.
            if (m_NewComerPlayBonusBaseUI != null && m_NewComerPlayBonusBaseUI.m_ToolTip != null)
            {
                m_NewComerPlayBonusBaseUI.m_ToolTip.gameObject.SetActive(false);
            }

            GoodsBase tGoods = Singleton<GoodsManager>.Instance.GetGoods(m_NewComerBonusInfo.m_nRewardValue);
            if (tGoods != null)
            {
                // The goods counts as a real package if any slot in m_iPackage is non-zero.
                bool tHasData = false;
                for (int i = 0; i < tGoods.m_iPackage.Length; i++)
                {
                    if (tGoods.m_iPackage[i] != 0)
                    {
                        tHasData = true;
                    }
                }

                // Pushes PackageToolTip for the goods, which rebuilds its own item list in
                // SetData.
                if (tHasData)
                {
                    PackageToolTip tPackage = UIManager.Instance.Push<PackageToolTip>("LoginBonus/PackageToolTip", false, false);
                    if (tPackage != null)
                    {
                        tPackage.SetData(m_NewComerBonusInfo.m_nRewardValue);
                    }
                }
                else
                {
                    // A package with no filled slots is described as a plain item, using the
                    // goods' m_iItemID. The panel's selection id is passed by reference together
                    // with this node's instance id.
                    CUtil.Instance.ShowItemDesc(
                    this.gameObject.GetComponent<RectTransform>(),
                    lSwitchingRotationY,
                    -207f + lSwitchingRotationY,
                    -332f,
                    -215f,
                    -332f,
                    ref m_NewComerPlayBonusBaseUI.m_nLastSelectedID,
                    this.gameObject.GetInstanceID(),
                    m_NewComerPlayBonusBaseUI.m_ToolTip,
                    tGoods.m_iItemID,
                    NetMessage.eQUEST_REWARD.REWARD_ITEM,
                    m_NewComerPlayBonusBaseUI.m_GroupItems.transform.parent,
                    false);
                }
            }
            else if (m_NewComerPlayBonusBaseUI != null)
            {
                // When the goods lookup fails, the raw reward value and type from the bonus entry
                // are described instead.
                CUtil.Instance.ShowItemDesc(
                    this.gameObject.GetComponent<RectTransform>(),
                    lSwitchingRotationY,
                    -207f + lSwitchingRotationY,
                    -332f,
                    -215f,
                    -332f,
                    ref m_NewComerPlayBonusBaseUI.m_nLastSelectedID,
                    this.gameObject.GetInstanceID(),
                    m_NewComerPlayBonusBaseUI.m_ToolTip,
                    m_NewComerBonusInfo.m_nRewardValue,
                    m_NewComerBonusInfo.m_eRewardType,
                    m_NewComerPlayBonusBaseUI.m_GroupItems.transform.parent,
                    false);
            }

        }
    }

    /// <summary>
    /// Clears the panel's receive-animation lock first, so the panel can close even when there is
    /// no bonus entry.
    /// </summary>
    public void SetAfterEnableAnimation()
    {
        if (m_NewComerPlayBonusBaseUI != null)
        {
            m_NewComerPlayBonusBaseUI.m_bDoRcvAnimation = false;
        }

        if (m_NewComerBonusInfo == null)
        {
            return;
        }

        // The count text varies by reward type. A count of 5 shows "x 5" for most rewards and "5"
        // for gold, and a count of 0 shows nothing.
        string tCount = string.Format("{0} {1}", "x", m_NewComerBonusInfo.m_nRewardCount);
        if (m_NewComerBonusInfo.m_eRewardType == NetMessage.eQUEST_REWARD.REWARD_GOLD)
        {
            tCount = m_NewComerBonusInfo.m_nRewardCount.ToString();
        }

        if (m_NewComerBonusInfo.m_nRewardCount == 0)
        {
            tCount = string.Empty;
        }

        if (m_NewComerBonusInfo != null)
        {
            UIManager.Instance.OnItemYes(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Daily_Reward_Get"),
                m_NewComerBonusInfo.m_eRewardType,
                m_NewComerBonusInfo.m_nRewardValue,
                tCount);
        }

    }
}
