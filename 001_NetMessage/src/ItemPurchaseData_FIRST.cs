/*
 * Shop purchase entry holding a bought flag that stays set once raised; ParseData reads nothing
 * from the node and reports success.
 */
using System.Xml;

public class ItemPurchaseData_FIRST : ItemPurchaseData
{
    private bool m_bBought = false;

    public bool Bought
    {
        get { return m_bBought; }
    }

    public ItemPurchaseData_FIRST(int iShopID, PURCHASE_TYPE type) : base(iShopID, type) {
    }

    public override bool ParseData(XmlNode xn) {
        return true;
    }

    public void SetBoungt(bool bought) {
        // Only a false-to-true change is applied, so passing false never clears the flag.
        if(!m_bBought && bought) {
            m_bBought = bought;
        }
    }
}
