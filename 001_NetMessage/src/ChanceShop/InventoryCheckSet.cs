/*
 * Parses one XML row giving the club and use-item inventory limits for a multi type and drop type.
 * The type attributes are upper-cased and compared with the enum names. GetAttribute returns an
 * empty string for an absent attribute, which matches no type and makes byte.Parse throw. Any
 * failure inside the try shows a message box and returns false.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;

namespace ChanceShop
{
    public class InventoryCheckSet
    {
        public ChanceDropType.eMULTI_TYPE m_eMultiType;
        public ChanceDropType.eDROP_TYPE m_eDropType = ChanceDropType.eDROP_TYPE.CARD;
        /// <summary>
        /// Limits are bytes, so byte.Parse throws for values above 255 or below 0 and the row is
        /// rejected.
        /// </summary>
        public byte m_ClubInventoryMAX;
        public byte m_UseItemInventoryMAX;

        public bool Parse(XmlNode xn)
        {
            // This cast is outside the try, so a node that is not an element (for example a
            // comment node) throws InvalidCastException to the caller instead of returning false.
            XmlElement cNodeElement = (XmlElement)xn;
            try
            {
                // Unknown MULTI_TYPE keeps the enum default NONE, while unknown DROP_TYPE keeps
                // CARD.
                string strTemp = cNodeElement.GetAttribute("MULTI_TYPE");
                string strTemp2 = cNodeElement.GetAttribute("DROP_TYPE");

                if (strTemp.ToUpper().Equals(ChanceDropType.eMULTI_TYPE.SINGLE.ToString()))
                    m_eMultiType = ChanceDropType.eMULTI_TYPE.SINGLE;
                else if (strTemp.ToUpper().Equals(ChanceDropType.eMULTI_TYPE.MULTI.ToString()))
                    m_eMultiType = ChanceDropType.eMULTI_TYPE.MULTI;

                // Upper-casing the input makes "vip", "Vip" and "VIP" all select VIP.
                if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.CHANCE.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.CHANCE;
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.VIP.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.VIP;
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.PREMIUM.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.PREMIUM;
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.LUCKY.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.LUCKY;
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.MILEAGE.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.MILEAGE;
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.HEART.ToString()))
				    m_eDropType = ChanceDropType.eDROP_TYPE.HEART;	
                else if (strTemp2.ToUpper().Equals(ChanceDropType.eDROP_TYPE.CARD.ToString()))
                    m_eDropType = ChanceDropType.eDROP_TYPE.CARD;

                // The limits are parsed after both types are set, so a bad limit returns false
                // with m_eMultiType and m_eDropType already changed.
                m_ClubInventoryMAX = byte.Parse(cNodeElement.GetAttribute("Club_Inventory"));
                m_UseItemInventoryMAX = byte.Parse(cNodeElement.GetAttribute("Use_Inventory"));
            }
            catch (Exception)
            {
                // This message reports MultiDropType even though it is raised from
                // InventoryCheckSet.
                new UI_MessageBoxOK("ChanceShopScript MultiDropType Parsing error", ConstEHeader.EHTYPE.EH_NONE);
                // Callers only see false; the message box is created here as a side effect of the
                // failed parse.
                return false;
            }
            return true;
        }
    }

}
