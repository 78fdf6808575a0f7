/*
 * Fills one reward-tier row from a reward container: the invite count, the reward amount, a sprite
 * chosen by reward type, and a marker shown once the reward was received.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward tier of the friend invite tab: the invites it needs, its reward and whether it was
/// reached.
/// </summary>
public class GameInviteRewardItem : MonoBehaviour
{
    public UIText m_txtInviteCount;
    public UIText m_txtRewardCount;
    public Image m_imgReward;
    public GameObject m_objRecv;

    public void SetItem(bool isRewardRecv, CommunityData.sRewardContainer reward)
    {
        // Each widget is null-checked, so a row prefab lacking one still fills the others.
        if (m_txtInviteCount != null)
            m_txtInviteCount.text = reward.nInviteCount.ToString();
        // A reward count of 5 shows as "x5".
        if (m_txtRewardCount != null)
            m_txtRewardCount.text = string.Format("x{0}", reward.nRewardCount);
        if (m_imgReward != null)
            m_imgReward.sprite = UIManager.GetSprite(RewardSpriteName(reward));
        if (m_objRecv != null)
            m_objRecv.SetActive(isRewardRecv);
    }

    private static string RewardSpriteName(CommunityData.sRewardContainer reward)
    {
        switch (reward.eRewardType)
        {
            case gs.eREWARD_TYPE.eTPYE_CASH:
                return "Item/ios_img_paidsp2";
            case gs.eREWARD_TYPE.eTPYE_GP:
                return "Item/ios_img_paidgp2";
            // Types other than cash and GP use sRewardValue as the sprite name under Item/.
            default:
                return string.Format("Item/{0}", reward.sRewardValue);
        }
    }
}
