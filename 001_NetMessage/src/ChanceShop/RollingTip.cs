/*
 * Reads one rolling-tip row from XML attributes: two type keys, a start time, an order and a
 * description key. The key is kept in DescKey, and Desc holds its localized text from
 * LocalizedMgr.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;

namespace ChanceShop
{
    public class RollingTip
    {
        public RollingType1 Type01;
        public RollingType2 Type02;
        public int StartTime;
        public int Order;
        public string DescKey;
        public string Desc;

        /// <summary>
        /// Type names are matched case-sensitively, unlike the other parsers here; unknown values
        /// keep the previous field value.
        /// </summary>
        public bool Parse(XmlNode xn)
        {
            string tempString = string.Empty;
            // Attributes[...] is null for an absent attribute, so .Value throws
            // NullReferenceException; unlike InventoryCheckSet, nothing here catches it.
            tempString = xn.Attributes["ROLLINGTIP_TYPE_1"].Value;
            if(tempString.Equals("DROPTYPE"))
                Type01 = RollingType1.DROPTYPE;
            else if (tempString.Equals("DROPSERIES"))
                Type01 = RollingType1.DROPSERIES;
            else if (tempString.Equals("COST"))
                Type01 = RollingType1.COST;
            else if (tempString.Equals("RESULT"))
                Type01 = RollingType1.RESULT;

            tempString = xn.Attributes["ROLLINGTIP_TYPE_2"].Value;
            if (tempString.Equals("NONE"))
                Type02 = RollingType2.NONE;
            else if (tempString.Equals("CLUB"))
                Type02 = RollingType2.CLUB;
            else if (tempString.Equals("FASHION"))
                Type02 = RollingType2.FASHION;
            else if (tempString.Equals("BOX"))
                Type02 = RollingType2.BOX;

            // int.Parse throws FormatException or OverflowException on a bad number, after Type01
            // and Type02 are already set.
            StartTime = int.Parse(xn.Attributes["ROLLINGTIP_TIME_START"].Value);
            Order = int.Parse(xn.Attributes["ROLLINGTIP_ORDER"].Value);
            DescKey = xn.Attributes["ROLLINGTIP_DESC_KEY"].Value;
            Desc = Singleton<LocalizedMgr>.Instance.GetLocalText(DescKey, false);

            // Returns true whenever it returns at all, since every failure leaves as an exception.
            return true;
        }
    }
}
