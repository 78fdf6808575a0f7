/*
 * Shop purchase entry that adds nothing to the base; its ParseData ignores the node and returns
 * true.
 */
using System.Xml;


public class ItemPurchaseData_UPDATE : ItemPurchaseData
{
    public ItemPurchaseData_UPDATE(int iShopID, PURCHASE_TYPE type) : base(iShopID, type) {
    }

    public override bool ParseData(XmlNode xn) {
        return true;
    }
}
