/*
 * Holds one compose option entry as plain public fields: an index, a grade, two pairs of detail
 * and title keys, and a category string, each copied unchanged from the matching constructor
 * argument.
 */
using UnityEngine;
using NetMessage;

public class ComposeOptionList {
    public int mIndex;
    public int mOptionGrade;
    public string mDetailKey;
    public string mTitleKey;
    public string mDetailKey2;
    public string mTitleKey2;
    public string mOptionCategory;

    public ComposeOptionList(int index, int grade, string detailkey, string titlekey, string detailkey2, string titlekey2, string optionCategory)
    {
        mIndex = index;
        mOptionGrade = grade;
        mDetailKey = detailkey;
        mTitleKey = titlekey;
        mDetailKey2 = detailkey2;
        mTitleKey2 = titlekey2;
        mOptionCategory = optionCategory;
    }

}
