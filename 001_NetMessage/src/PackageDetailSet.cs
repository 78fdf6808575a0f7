/*
 * Builds a package entry from an XML node, the same way PackageSet does, then overrides some of
 * the values.
 */
using System;
using System.Xml;
using gs;

public class PackageDetailSet : PackageSet
{
	/// <summary>
	/// base(node) runs first, so the node also needs Tab_Category, Detail_Character_Pos, Country
	/// and Except_Country. If any is missing, this throws NullReferenceException before the body
	/// runs.
	/// </summary>
	public PackageDetailSet( XmlNode node ) : base( node )
	{
		mActive = gs.XMLUtil.ParseBool(node.Attributes["Active"].Value);	
		mSort = Int32.Parse(node.Attributes["Sort"].Value);
		mPackageIndex = Int32.Parse(node.Attributes["Package_Index"].Value);
		// The tab is set to NONE whatever Tab_Category held.
		mTap = ePackageTapCategory.NONE;

		XMLUtil.StringToEnum<ePackageType>(node.Attributes["Category"].Value.ToUpper(), ref mType);

		string tempStr;
		// "NONE" leaves the id at the value the base constructor gave it.
		if ((tempStr = node.Attributes["ShopID"].Value) != "NONE") { mShopID = System.Convert.ToInt32(tempStr); }
		if ((tempStr = node.Attributes["ItemID"].Value) != "NONE") { mItemID = System.Convert.ToInt32(tempStr); }
		if ((tempStr = node.Attributes["LimitID"].Value) != "NONE") { mLimitID = System.Convert.ToInt32(tempStr); }

		mLevelMin = Int32.Parse(node.Attributes["Level_Min"].Value);
		mLevelMax = Int32.Parse(node.Attributes["Level_Max"].Value);
		mGradeMin = Int32.Parse(node.Attributes["Grade_Min"].Value);
		mGradeMax = Int32.Parse(node.Attributes["Grade_Max"].Value);

		mLimitedIcon = gs.XMLUtil.ParseBool(node.Attributes["Limited_Icon"].Value);

		mSTime = ParseTime(node.Attributes["S_Time"].Value);
		mETime = ParseTime(node.Attributes["E_Time"].Value);

		mCellBgImg = node.Attributes["Background_Image"].Value;
		mIconImg = node.Attributes["Package_Image"].Value;

		mPopupBgImg = node.Attributes["Detail_Background_Image"].Value;
		mPopupCharacterImg = node.Attributes["Detail_Character_Image"].Value;
		// The position is reset to zero even if the base parsed one. mCountry and mExceptCountry
		// keep the base values.
		mPopupChatacterPos = UnityEngine.Vector2.zero;
		
		mPackageName = node.Attributes["Package_Title_Key"].Value;
		mPackageEx = node.Attributes["Package_Detail_Key"].Value;		
		mPackageEx2 = node.Attributes["Package_Detail2_Key"].Value;
		mPackageEx3 = node.Attributes["Package_Detail3_Key"].Value;		
		mPackageEx4 = node.Attributes["Package_Detail4_Key"].Value;		
	}
}
