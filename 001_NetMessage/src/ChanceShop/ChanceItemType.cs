/*
 * One chance shop drop type read from an XML node: its id, two display names looked up through the
 * localization manager by key, and the condition that unlocks it with that condition's value.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;

namespace ChanceShop
{
    public class ChanceItemType
    {
        public int TypeId;
        public string TypeName;
        public string TypeName2;
        public eChanceConditon UnLockState;
        public int UnLockValue;

        public void Parse(XmlNode xn)
        {
            // int.Parse throws on text that is not an integer, and the same holds for
            // DROPTYPE_UNLOCKVALUE unless the condition is GRADE.
            TypeId = int.Parse(xn.Attributes["DROPTYPE_ID"].Value);
            string tempKey = xn.Attributes["DROPTYPE_NAME01_KEY"].Value;
            TypeName = Singleton<LocalizedMgr>.Instance.GetLocalText(tempKey, false);
            tempKey = xn.Attributes["DROPTYPE_NAME02_KEY"].Value;
            TypeName2 = Singleton<LocalizedMgr>.Instance.GetLocalText(tempKey, false);

            string tempString = xn.Attributes["DROPTYPE_UNLOCKCONDITION"].Value;
            // The match ignores case, so "level" reads as LEVEL. An unmatched word leaves
            // UnLockState unchanged, which is its default on a new object.
            if (tempString.ToUpper().Equals("LEVEL"))
                UnLockState = eChanceConditon.LEVEL;
            else if (tempString.ToUpper().Equals("GRADE"))
                UnLockState = eChanceConditon.GRADE;
            else if (tempString.ToUpper().Equals("COLLECTIONID"))
                UnLockState = eChanceConditon.COLLECTIONID;

            string strTemp = xn.Attributes["DROPTYPE_UNLOCKVALUE"].Value;
            // A GRADE value is a grade name that Constants.GetStrToGrade turns into its number;
            // for other conditions the number is stored as written.
            if (UnLockState == eChanceConditon.GRADE)
                UnLockValue = (int)Constants.GetStrToGrade(strTemp);
            else
                UnLockValue = int.Parse(xn.Attributes["DROPTYPE_UNLOCKVALUE"].Value);
        }
    }
}
