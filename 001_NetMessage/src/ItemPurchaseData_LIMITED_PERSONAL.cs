/*
 * Shop purchase entry whose per-player limit decides the inherited active flag; ParseData reads
 * nothing and returns true.
 */
using System.Xml;


public class ItemPurchaseData_LIMITED_PERSONAL : ItemPurchaseData
{
    private int m_iLimit = 0;

    public int PersonalLimit
    {
        get { return m_iLimit; }
    }

    public ItemPurchaseData_LIMITED_PERSONAL(int iShopID, PURCHASE_TYPE type) : base(iShopID, type) {
    }

    public override bool ParseData(XmlNode xn) {
        return true;
    }

    /// <summary>
    /// Writes the base m_bActive and returns it: a positive limit means active, while zero or a
    /// negative limit means inactive.
    /// </summary>
    public virtual bool ChecPersonalLimited() {

        if(m_iLimit > 0) {
            m_bActive = true;
        } else {
            m_bActive = false;
        }

        return m_bActive;
    }
}
