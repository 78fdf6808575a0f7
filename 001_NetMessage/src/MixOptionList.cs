/// <summary>
/// One compose option: its grade, value, category and the text keys of its title and detail.
/// </summary>
public class MixOptionList
{
	public int mIndex;
	public int mOptionGrade;
	public float mValue;
	public string mDetailKey;
	public string mCategory;
	public string mTitleKey;
	public string mDetailKey2;
	public string mTitleKey2;

	public MixOptionList(int index, int optionGrade, float value, string detailKey, string category, string titleKey, string detailKey2, string titleKey2)
	{
		mIndex = index;
		mOptionGrade = optionGrade;
		mValue = value;
		mDetailKey = detailKey;
		mCategory = category;
		mTitleKey = titleKey;
		mDetailKey2 = detailKey2;
		mTitleKey2 = titleKey2;
	}
}
