using System;
using System.Xml;
using UnityEngine;
using gs;

/// <summary>
/// One package shop entry read from a data-file node; every attribute read here must exist or
/// construction throws.
/// </summary>
public class PackageSet
{
	public enum ePackageTapCategory
	{ 
		NONE = 0, //공통 (버튼 없음)
		LIMITED, //한정장터 샾
		NORMAL, //일반구매 샾
	} 

	public enum ePackageType
	{ 
		NONE = 0, 
		LIMITED,		//Limited_Package.xml 하위의 구성품 출력
		ACCOUNT,		//Account_Package.xml에서 필요한 팩 출력, Level_Min, Level_Max, Grade_Min, Grade_Max 사용
		STARSHOP,		//별샾 패키지 리스트뷰 출력, Subshop_Mileage_Package.xml 사용
		PACKAGE,		//패키지샾 패키지 리스트뷰 출력, Package.xml 사용
		MEMBERSHIP, 	//멤버쉽 패키지 리스트뷰 출력, RequiredItem에 ItemId 입력해야 함
		FASHION, 		//서브샾 - 별샾 - 패션코너 L (무료알림팩), RequiredItem에 ItemId 입력해야 함
		TROPHY, 		//트로피샾 패키지, RequiredItem에 트로피 아이디 입력해야 함
		GROUP,			//무과금 기회상점에 Group 모드에서 사용, 순서를 정하여 입력해야 함, RequiredItem에 LObbyBannerSet.mIndex 입력해야 함
		
		SHOPINAPP,		//인앱으로 구매한 상품 보여주기
	}

	public PackageSet(XmlNode node)
	{
		mActive = gs.XMLUtil.ParseBool(node.Attributes["Active"].Value);	
		mSort = Int32.Parse(node.Attributes["Sort"].Value);
		mPackageIndex = Int32.Parse(node.Attributes["Package_Index"].Value);

		// Enum names are matched in upper case, so the data file's case doesn't matter.
		XMLUtil.StringToEnum<ePackageTapCategory>(node.Attributes["Tab_Category"].Value.ToUpper(), ref mTap);
		XMLUtil.StringToEnum<ePackageType>(node.Attributes["Category"].Value.ToUpper(), ref mType);

		string tempStr;
		// "NONE" leaves the id at 0; any other non-numeric value throws.
		if ((tempStr = node.Attributes["ShopID"].Value) != "NONE") { mShopID = System.Convert.ToInt32(tempStr); }
		if ((tempStr = node.Attributes["ItemID"].Value) != "NONE") { mItemID = System.Convert.ToInt32(tempStr); }
		if ((tempStr = node.Attributes["LimitID"].Value) != "NONE") { mLimitID = System.Convert.ToInt32(tempStr); }

		mLevelMin = Int32.Parse(node.Attributes["Level_Min"].Value);
		mLevelMax = Int32.Parse(node.Attributes["Level_Max"].Value);
		mGradeMin = Int32.Parse(node.Attributes["Grade_Min"].Value);
		mGradeMax = Int32.Parse(node.Attributes["Grade_Max"].Value);

		mLimitedIcon = gs.XMLUtil.ParseBool(node.Attributes["Limited_Icon"].Value);

		// An empty, "0" or "NONE" time becomes DateTime of tick 0, which callers must treat as no
		// limit.
		mSTime = ParseTime(node.Attributes["S_Time"].Value);
		mETime = ParseTime(node.Attributes["E_Time"].Value);

		mCellBgImg = node.Attributes["Background_Image"].Value;
		mIconImg = node.Attributes["Package_Image"].Value;

		mPopupBgImg = node.Attributes["Detail_Background_Image"].Value;
		mPopupCharacterImg = node.Attributes["Detail_Character_Image"].Value;

		string point = node.Attributes["Detail_Character_Pos"].Value;
		// Without a position the popup character stays at Vector2.zero.
		if (point.ToUpper() != "NONE")
		{
			gs.XMLUtil.ParseVector2(point, out mPopupChatacterPos);
		}
		
		mPackageName = node.Attributes["Package_Title_Key"].Value;
		mPackageEx = node.Attributes["Package_Detail_Key"].Value;		
		mPackageEx2 = node.Attributes["Package_Detail2_Key"].Value;
		mPackageEx3 = node.Attributes["Package_Detail3_Key"].Value;		
		mPackageEx4 = node.Attributes["Package_Detail4_Key"].Value;

		mCountry = node.Attributes["Country"].Value;
		mExceptCountry = node.Attributes["Except_Country"].Value;	
	}

	public string mCellBgImg = string.Empty;
	public string mIconImg = string.Empty;
	public string mPopupBgImg = string.Empty;
	public string mPopupCharacterImg = string.Empty;
	public Vector2 mPopupChatacterPos = Vector2.zero;

	public string mPackageName = string.Empty;
	public string mPackageEx = string.Empty;
	public string mPackageEx2 = string.Empty;
	public string mPackageEx3 = string.Empty;
	public string mPackageEx4 = string.Empty;
	public string mCountry = string.Empty;
	public string mExceptCountry = string.Empty;
	public string mRateInfoLink = string.Empty;
	
	public bool mActive;
	public int mSort;
	public int mPackageIndex;
	public ePackageTapCategory mTap;
	public int mShopID;					//! 서브샾 ID
	public int mItemID;					//! 아이템 ID
	public int mLimitID;				//! LimitID

	public int mLevelMin;                 //! 최소 레벨
	public int mLevelMax;                 //! 최대 레벨
	public int mGradeMin;               //! 최소 그레이드
	public int mGradeMax;               //! 최대 그레이드
	
	public bool mLimitedIcon;
	
	public DateTime mSTime;                //! 시작시간
	public DateTime mETime;                //! 끝시간
	
	public ePackageType mType;
	public bool mRateInfoLinkActive= false;

	/// <summary>
	/// Accepts year, month, day, hour and minute split by space, underscore, colon or hyphen, e.g.
	/// "2020-01-05 13:30" gives 13:30:00; seconds are always 0 and fewer than five parts throws.
	/// </summary>
	public DateTime ParseTime(string strTime)
	{
		if (strTime.Equals("NONE") || strTime.Equals("0") || strTime.Equals(string.Empty))
			return new DateTime(0);

		char[] sep = { ' ', '_', ':', '-' };
		string[] arr = strTime.Split(sep);
		int year = Int32.Parse(arr[0]);
		int month = Int32.Parse(arr[1]);
		int day = Int32.Parse(arr[2]);
		int hour = Int32.Parse(arr[3]);
		int minute = Int32.Parse(arr[4]);

		return new DateTime(year, month, day, hour, minute, 0);
	}
};
