/*
 * Parses one recommendation row from XML node attributes. Every field except mRepeatTime uses
 * Int32.Parse or ParseBool on a required attribute. A missing attribute throws
 * NullReferenceException, and a non-numeric one throws FormatException.
 */
using System;
using System.Xml;
using gs;

public class RecommendSet
{
	public bool mActive;            //! 출력 여부
	public int mIndex;                    //! ID
	public int mPackageIndex;
	public int mPriority;                    //! 에너지 부족 시 출력 우선순위
	public int mPriorityPercent;           //! 출력 퍼센트
	public int mLevelMin;                 //! 최소 레벨
	public int mLevelMax;                 //! 최대 레벨
	public int mGradeMin;               //! 최소 그레이드
	public int mGradeMax;               //! 최대 그레이드
	public int mRepeatTime;              //! 재출력시간

	public RecommendSet(XmlNode node)
	{
		mActive = gs.XMLUtil.ParseBool(node.Attributes["Active"].Value);	
		mIndex = Int32.Parse(node.Attributes["Index"].Value);
		mPackageIndex = Int32.Parse(node.Attributes["Package_Index"].Value);
		mPriority = Int32.Parse(node.Attributes["Priority"].Value);
		mPriorityPercent = Int32.Parse(node.Attributes["Priority_Percent"].Value);
		mLevelMin = Int32.Parse(node.Attributes["Level_Min"].Value);
		mLevelMax = Int32.Parse(node.Attributes["Level_Max"].Value);
		mGradeMin = Int32.Parse(node.Attributes["Grade_Min"].Value);
		mGradeMax = Int32.Parse(node.Attributes["Grade_Max"].Value);

		string temp;
		// Repeat_Time is optional. If it is missing or "NONE", mRepeatTime stays 0, and "30" gives
		// 30.
		if ((temp = node.Attributes["Repeat_Time"] != null ? node.Attributes["Repeat_Time"].Value : "NONE") != "NONE")
			mRepeatTime = System.Convert.ToInt32(temp);
	}
}
