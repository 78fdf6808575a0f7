/*
 * Pairs an item rank with a compose cost, given as a money type and an amount, and a per-grade
 * rate table. The constructor copies the caller's table and scans it once, storing the lowest and
 * highest grades that carry a positive rate in private fields.
 */
using System.Collections.Generic;
using UnityEngine;
using NetMessage;

public class ComposePrice
{
    public eITEM_RANK mRank;
    public eMONEY_TYPE mCostType;
    public int mCostValue;

    private EnchantManager.eComposeOptionGrade mMinGrade;
    private EnchantManager.eComposeOptionGrade mMaxGrade;
    public Dictionary<EnchantManager.eComposeOptionGrade, float> mGradeRate = new Dictionary<EnchantManager.eComposeOptionGrade, float>();

    public ComposePrice(eITEM_RANK rank, eMONEY_TYPE costType, int costvalue, Dictionary<EnchantManager.eComposeOptionGrade, float> rateDic)
    {
        mRank = rank;
        mCostType = costType;
        mCostValue = costvalue;
        // The table is copied into a new Dictionary, so later edits the caller makes to rateDic do
        // not change this price's rates.
        mGradeRate = new Dictionary<EnchantManager.eComposeOptionGrade, float>(rateDic);

        // Grades with a rate of zero or less count for neither bound, and if no rate is positive
        // both bounds keep their default. Example: entries A=0, B=0.3, C=0.7, D=0 in enumeration
        // order give minimum B and maximum C.
        foreach (KeyValuePair<EnchantManager.eComposeOptionGrade, float> pair in mGradeRate)
        {
            // The minimum is only taken while it still equals the enum's zero value, so the first
            // positive-rate grade with a nonzero key is kept. The maximum is overwritten by every
            // later positive-rate grade.
            if (mMinGrade == 0 &&
                pair.Value > 0.0f)
                mMinGrade = pair.Key;

            if( pair.Value > 0.0f)
                mMaxGrade = pair.Key;
        }
    }


}
