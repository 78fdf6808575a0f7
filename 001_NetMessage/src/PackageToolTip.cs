/*
 * Popup listing the contents of a package goods entry. On enter it registers itself with
 * PlayBonusManager so PackageItemNode instances can reach its tooltip and selection id, and it
 * creates a hidden tooltip. SetData rebuilds one node per filled package slot and sets the title.
 * Closing pops the UI and clears the registration, and exit destroys the nodes and the tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageToolTip : UIAutoLinkBase
{
    public HorizontalLayoutGroup m_Items;
    public UIText m_TextTitle;

    public ToolTipControl m_ToolTip;
    public int m_nLastSelectedID = 0;

    private int m_nGoodsID;

    public override void OnEnter()
    {
        base.OnEnter();
        // The title stays empty if SetData never finds the goods.
        m_TextTitle.text = string.Empty;

        Singleton<PlayBonusManager>.Instance.m_CurrentPackageToolTipUI = this;
        InitToolTip();
    }

    public void InitToolTip()
    {
        DeleteToolTip();
        if (m_ToolTip == null)
        {
            string tCharacterPath = "UIPrefab/LoginBonus/m_ToolTip";

            GameObject tInfoPanel = ResourceLoader.Load(tCharacterPath) as GameObject;
            GameObject tPanel = GameObject.Instantiate(tInfoPanel) as GameObject;
            m_ToolTip = tPanel.GetComponent<ToolTipControl>();
            m_ToolTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the old nodes before rebuilding. For a package of [101, 0, 205], slot 1 is skipped,
    /// and nodes get m_nIndex 0 and 2, which are the slot positions, not the node order.
    /// </summary>
    public void SetData(int aGoodsID)
    {
        DeleteNodes();
        m_nGoodsID = aGoodsID;

        GoodsBase tGoods = Singleton<GoodsManager>.Instance.GetGoods(m_nGoodsID);

        if (tGoods != null)
        {
            for (int i = 0; i < tGoods.m_iPackage.Length; i++)
            {
                if (tGoods.m_iPackage[i] == 0)
                {
                    continue;
                }

                // Slots that point at unknown goods are skipped silently.
                GoodsBase tPackageGoods = Singleton<GoodsManager>.Instance.GetGoods(tGoods.m_iPackage[i]);
                if (tPackageGoods == null)
                {
                    continue;
                }

                string tCharacterPath = "UIPrefab/LoginBonus/ToolTipPackageBtn";
                GameObject tInfoPanel = ResourceLoader.Load(tCharacterPath) as GameObject;
                GameObject tPanel = GameObject.Instantiate(tInfoPanel) as GameObject;

                tPanel.transform.SetParent(m_Items.gameObject.transform);
                tPanel.transform.localPosition = Vector3.zero;
                tPanel.transform.localScale = Vector3.one;

                // Each node shows the slot goods' item id, with m_iBuyValue as its count.
                tPanel.gameObject.GetComponent<PackageItemNode>().DataSetting(tPackageGoods.m_iItemID, tPackageGoods.m_iBuyValue);
                tPanel.gameObject.GetComponent<PackageItemNode>().m_nIndex = i;
            }

            // The package goods' item name is used as a localization key.
            m_TextTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(tGoods.m_Item.m_strName);
        }
    }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
        // The registration is cleared after popping, so nodes no longer reach this panel.
        Singleton<PlayBonusManager>.Instance.m_CurrentPackageToolTipUI = null;
    }

    public void DeleteNodes()
    {
        if (m_Items != null)
        {
            foreach (Transform tChildObject in m_Items.gameObject.transform)
            {
                Object.Destroy(tChildObject.gameObject);
            }
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        DeleteNodes();
        DeleteToolTip();

        // Resets the selection id shared with PackageItemNode through ShowItemDesc.
        m_nLastSelectedID = -1;
    }

    public void DeleteToolTip()
    {
        if (m_ToolTip != null)
        {
            Object.Destroy(m_ToolTip.gameObject);
            m_ToolTip = null;
        }
    }
}
