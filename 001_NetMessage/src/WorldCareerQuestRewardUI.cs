using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward line of a world career mission on the career start screen: the reward's picture and
/// count.
/// </summary>
public class WorldCareerQuestRewardUI : MonoBehaviour
{
    public Image m_RewardImage;
    public UIText m_RewardCount;

    public void SetReward(ItemBase item, int count)
    {
        gameObject.SetActive(item != null);
        if (item == null)
            return;
        if (m_RewardImage != null)
            m_RewardImage.sprite = UIManager.GetItemSprite(item);
        if (m_RewardCount != null)
            m_RewardCount.text = string.Format("x{0}", count);
    }
}
