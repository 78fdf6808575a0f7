using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using gs;

/// <summary>
/// Shows the enchant rank icon of one option slot and an info box naming that option. Each
/// SetEnchantRank overload picks the sprite, stores the option and resets the box to hidden.
/// OnToggleOptionInfo and OnToggleOptionInfoOff then open and close the box, but only when toggling
/// was enabled and an option is stored.
/// </summary>
public class UIItemEnchantRank : MonoBehaviour
{
    public Image m_EnchantRankImg;
    public GameObject m_objInfoBox;
    public UIText m_txtOptionInfo;

    private bool m_bIsToggleOptionBoxActive;
    private ComposeOptionList m_Option;

    public bool ToggleOptionBoxActive
    {
        get
        {
            return m_bIsToggleOptionBoxActive;
        }
        set
        {
            m_bIsToggleOptionBoxActive = value;
        }
    }

    public void SetEnchantRank(InvenEquipmentItem item, int slotNum = 0, bool isLock = false, bool bToggleOptionBox = false)
    {
        // A slot index past the item's option array shows an empty, locked icon and leaves the
        // stored option and toggle flag as they were.
        if (item.m_EquipInven.option.Length <= slotNum)
        {
            SetEnchantRank(true, true);
            return;
        }

        ComposeOptionList tempCompose = Singleton<EnchantManager>.Instance.GetComposeOption(item.m_ItemType,
            item.m_EquipInven.option[slotNum].currentIndex);

        if(tempCompose == null)
        {
            m_Option = null;
        }

        // When the slot has no rank sprite, the empty icon is shown, locked or not as isLock says.
        if (UIManager.Instance.GetEnchantRank(item, slotNum) == null)
        {
            SetEnchantRank(isLock, true);
        }
        else
        {
            m_EnchantRankImg.sprite = UIManager.Instance.GetEnchantRank(item, slotNum);
        }

        // The looked-up option is stored even when the rank sprite was missing; it may be null,
        // which disables the info toggles.
        m_Option = tempCompose;

        m_bIsToggleOptionBoxActive = bToggleOptionBox;
        if (m_objInfoBox.gameObject != null)
        {
            m_objInfoBox.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the empty or locked icon without touching the stored option.
    /// </summary>
    public void SetEnchantRank(bool isLock, bool isEmpty)
    {
        m_EnchantRankImg.sprite = UIManager.Instance.GetEnchantRank(null, isLock, isEmpty);
    }

    /// <summary>
    /// Like the item overload, this one stores option, so the info toggles use the displayed
    /// option.
    /// </summary>
    public void SetEnchantRank(ComposeOptionList option, bool isLock = false, bool bToggleOptionBox = false)
    {
        if (option == null)
        {
            SetEnchantRank(isLock, true);
        }
        else
        {
            m_EnchantRankImg.sprite = UIManager.Instance.GetEnchantRank(option, false, false);
        }

        m_Option = option;
        m_bIsToggleOptionBoxActive = bToggleOptionBox;
        if (m_objInfoBox.gameObject != null)
        {
            m_objInfoBox.SetActive(false);
        }
    }

    // UI Bubble 관련
    public void OnToggleOptionInfo()
    {
        if (!m_bIsToggleOptionBoxActive || m_Option == null)
            return;

        if (m_objInfoBox.gameObject == null)
            return;

        // The text is filled only when opening, from the option's title key.
        if(!m_objInfoBox.activeSelf)
        {
            m_objInfoBox.SetActive(true);
            m_txtOptionInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_Option.mTitleKey);
        }
    }

    public void OnToggleOptionInfoOff()
    {
        if (!m_bIsToggleOptionBoxActive || m_Option == null)
            return;

        if (m_objInfoBox.gameObject == null)
            return;

        if (m_objInfoBox.activeSelf)
        {
            m_objInfoBox.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the option last stored by SetEnchantRank, or null.
    /// </summary>
    public ComposeOptionList GetOptionInfo()
    {
        return m_Option;
    }

    // ~UI Bubble 관련
}
