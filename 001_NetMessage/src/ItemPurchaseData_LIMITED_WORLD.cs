/*
 * Shop purchase entry whose world-wide limit is set from outside through SetWorldLimited and then
 * decides the inherited active flag; ParseData reads nothing.
 */
using System.Xml;

public class ItemPurchaseData_LIMITED_WORLD : ItemPurchaseData
{
    private int m_iWorldLimit = 0;

    public int WorldLimit
    {
        get { return m_iWorldLimit; }
    }

    public ItemPurchaseData_LIMITED_WORLD(int iShopID, PURCHASE_TYPE type) : base(iShopID, type) {
    }

    public override bool ParseData(XmlNode xn) {
        return true;
    }

    /// <summary>
    /// Overwrites m_bActive as well as returning it: a limit of 5 activates the entry, while 0 or
    /// below deactivates it.
    /// </summary>
    public virtual bool CheckWorldLimited() {

        if(m_iWorldLimit > 0) {
            m_bActive = true;
        } else {
            m_bActive = false;
        }

        return m_bActive;
    }

    /// <summary>
    /// Stores any value, negatives included; the active state changes only on the next
    /// CheckWorldLimited call.
    /// </summary>
    public void SetWorldLimited(int limit) {
        m_iWorldLimit = limit;
    }
}
