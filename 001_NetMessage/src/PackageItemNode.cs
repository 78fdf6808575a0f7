/*
 * Shows one item from a package inside PackageToolTip. DataSetting fills the icon and count, binds
 * the node to the tooltip panel currently registered with PlayBonusManager, and plays the node's
 * animation. OnClick then opens the item description through that panel's tooltip and its shared
 * selection id.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageItemNode : UIAutoLinkBase
{
    [SerializeField]
    public Image m_ImgItem;

    [SerializeField]
    public UIText m_TextItemCount;

    private int m_nItemValue;
    private int m_nItemCount;

    public PackageToolTip m_PackageToolTip;

    public int m_nIndex;

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public void DataSetting(int aItemValue, int aItemCount)
    {
        m_nItemValue = aItemValue;
        m_nItemCount = aItemCount;

        // A count of 1 or less shows nothing. For example, 4 shows "x4".
        if(m_nItemCount > 1)
        {
            m_TextItemCount.text = "x" + m_nItemCount;
        }
        else
        {
            m_TextItemCount.text = string.Empty;
        }
        m_ImgItem.sprite = UIManager.GetItemSprite(NetMessage.eQUEST_REWARD.REWARD_ITEM, m_nItemValue);

        // PackageToolTip registers itself in OnEnter, so nodes must be set up while that panel is
        // open for OnClick to have a target.
        m_PackageToolTip = Singleton<PlayBonusManager>.Instance.m_CurrentPackageToolTipUI;
        this.GetComponent<Animation>().Play("ToolTip_package_btn");
    }

    /// <summary>
    /// The item is always described as REWARD_ITEM, using the stored item value.
    /// </summary>
    public void OnClick()
    {
        float lSwitchingRotationY = 350f;

        CUtil.Instance.ShowItemDesc(
            this.gameObject.GetComponent<RectTransform>(),
            lSwitchingRotationY,
            270f,
            -88f,
            -167f,
            -88f,
            ref m_PackageToolTip.m_nLastSelectedID,
            this.gameObject.GetInstanceID(),
            m_PackageToolTip.m_ToolTip,
            m_nItemValue,
            NetMessage.eQUEST_REWARD.REWARD_ITEM,
            m_PackageToolTip.m_Items.transform.parent,
            false);
    }
}
