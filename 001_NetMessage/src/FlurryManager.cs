/*
 * Sends analytics events to Flurry by calling static Java methods on the app's MainActivity
 * through AndroidJavaClass, and turns game data into event values. The helpers look up items,
 * courses or the player's level and translate names to English through LocalizedMgr. They sort
 * numbers into labelled buckets and pass the result to SendFlurry as a value and a key under an ID
 * from FlurryEventID. The daily connection counter keeps its state in CheckTime and
 * CheckDailyCount across calls and writes both to PlayerPrefs.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Runtime.CompilerServices;


public class FlurryManager : Singleton<FlurryManager>
{
    public enum CS_STATIC_GENDER
    {
        CS_STATIC_GENDER_FEMAIL = 0,
        CS_STATIC_GENDER_MAIL = 1,
    }
    
	[System.Runtime.InteropServices.DllImportAttribute("__Internal", EntryPoint="GSUnityFlurryStart")]
	public static extern void GSUnityFlurryStart();
	
	[System.Runtime.InteropServices.DllImportAttribute("__Internal", EntryPoint="GSUnityFlurryEnd")]
	public static extern void GSUnityFlurryEnd();

	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void GSUnityFlurrySend(string strEventID, int nDataNum, string strValue, string strKey);

	
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void GSUnityFlurrySetAge(int nAge);
	
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void GSUnityFlurrySetGender(int nGender);

	/// <summary>
	/// Day marker from the last SendFlurryDailyConnectCount call; 0 means no day has been recorded
	/// yet.
	/// </summary>
	private int nCheckTime = 0;
	public int CheckTime
	{
		get{
			return nCheckTime;
		}
		set{
			nCheckTime = value;
		}
	}
	/// <summary>
	/// Number of calls counted on the current day marker since the last daily event was sent.
	/// </summary>
	private int nCheckDailyCount = 0;
	public int CheckDailyCount
	{
		get{
			return nCheckDailyCount;
		}
		set{
			nCheckDailyCount = value;
		}
	}

    /// <summary>
    /// Exceptions are caught and logged here, so a failed start does not propagate; the other Java
    /// calls in this class have no such guard.
    /// </summary>
    public void StartFlurry()
	{

        try
        {
            LogManager.Instance.Log("Flurry Start");
            // Each method builds a new AndroidJavaClass for the package's MainActivity and calls a
            // static Java method by name, so the Java side must define that method with matching
            // parameters.
            AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
			cls.CallStatic("FlurryStart", BuildInfo.GetFlurryKey());
        }
        catch (Exception e)
        {
            LogManager.Instance.LogError("Flurry Start Fail" + e);

        }
		
	}

    public void EndFlurry()
    {
	    LogManager.Instance.Log("Flurry End");
        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
        cls.CallStatic("FlurryEnd");
    }

    public void SendFlurry(string strEventID, int nDataNum, string strValue, string strKey)
    {
		
		LogManager.Instance.LogError("Send Flurry : " + strEventID + "/" + strKey +"/" + strValue);
		// Value and key travel to Java as one two-element string array, value first.
		string[] tempValue = new string[2]{strValue, strKey};
		
	    AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
		cls.CallStatic("FlurrySend", strEventID, nDataNum, tempValue);
    }

    public void SetAge(int nAge)
    {
        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
        cls.CallStatic("FlurrySetAge", nAge);
    }

    public void SetGender(int nGender)
    {
        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
        cls.CallStatic("FlurrySetGender", nGender);
    }

    /// <summary>
    /// CS_STATIC_GENDER_MAIL sends 1 and CS_STATIC_GENDER_FEMAIL sends 0, matching the enum's own
    /// values.
    /// </summary>
    public void SetGender(CS_STATIC_GENDER eGender)
    {
        switch (eGender)
        {
            case CS_STATIC_GENDER.CS_STATIC_GENDER_MAIL:
                this.SetGender(1);
                break;

            case CS_STATIC_GENDER.CS_STATIC_GENDER_FEMAIL:
                this.SetGender(0);
                break;
        }
    }
	
	/// <summary>
	/// Any button other than the three club enchant buttons yields an empty string.
	/// </summary>
	public string GetEnchantType(EnchantStruct.ENCHANT_BTN_ID btnId)
	{
		switch (btnId) 
		{
			case EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_GP:
				return "Gne_Enchant_Lv";
			case EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1:
				return "Lux_Enchant_Lv";
			case EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2:
				return "Safe_Enchant_Lv";
		}
		
		return string.Empty;
	}
	
	public void SendFlurryIAPInfo()
	{
		// Returns without sending when the bought item ID is not found. Otherwise the item name is
		// taken in English whatever the player's language, and one event is sent for the GP, SP or
		// DRINK category.
		ItemBase tempItem = ItemManager.Instance.GetItem(InAppManager.Instance.BuyItemID);
		if(tempItem == null)
			return;
		
		string strItemName = LocalizedMgr.Instance.GetLocalTextSelectLang(NetMessage.eLANGUAGE_CODE.LOCALE_ENG, tempItem.m_strName);
			
		if(InAppManager.Instance.CurCategory == InAppData.eCategory.CATEGORY_GP)
			SendFlurry(FlurryEventID.IAP, 1, strItemName, "IAP_GP");
		
		if(InAppManager.Instance.CurCategory == InAppData.eCategory.CATEGORY_SP)
			SendFlurry(FlurryEventID.IAP, 1, strItemName, "IAP_SP");
		
		if(InAppManager.Instance.CurCategory == InAppData.eCategory.CATEGORY_DRINK)
			SendFlurry(FlurryEventID.IAP, 1, strItemName, "IAP_HEART");
	}
	
	//아이템 구매
	public void SendFlurryItemBuyInfo(int itemId)
	{
		ItemBase item = ItemManager.Instance.GetItem( itemId );
		if(item == null)
			return;
		
		string strCategory = string.Empty;
		string strCategoryName = string.Empty;
		
		//구분
		if( item.m_eItemType == gs.ITEM_TYPE.ITEM_TYPE_CLUB )
			strCategory = "Club";
		else if( item.m_eItemType == gs.ITEM_TYPE.ITEM_TYPE_FASHION )
			strCategory = "Fashion";
		else if( item.m_eItemType == gs.ITEM_TYPE.ITEM_TYPE_USE )
			strCategory = "Use";
		else if( item.m_eItemType == gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG )
			strCategory = "GolfBag";
		
		//구입 아이템명
		strCategoryName = LocalizedMgr.Instance.GetLocalTextSelectLang(NetMessage.eLANGUAGE_CODE.LOCALE_ENG, item.m_strName);
	}
	
	// 행운나눔 종류 선택
	public void SendFlurryChance(ChanceShop.eChanceCost costType)
	{
		// Stays empty for a drop type other than club, fashion or lucky box, and is still sent as
		// the key.
		string strTargetType = string.Empty;
		
		// 클럽
		if(ChanceMgr2.Instance.ItemDropType == ChanceShop.DropType.TYPE_CLUB)
			strTargetType = "Club";
		// 패션
		else if(ChanceMgr2.Instance.ItemDropType == ChanceShop.DropType.TYPE_FASHION)
			strTargetType = "Fashion";
		// 박스
		else if(ChanceMgr2.Instance.ItemDropType == ChanceShop.DropType.TYPE_LUCKYBOX)
			strTargetType = "BOX";
		
		// ChanceShopUI에서 사용한부분을 따와서 사용
		int nMinLev, nMaxLev;
		int myLev = RoomManager.Instance.MyPlayer.m_MyInfo.level;
		// Levels are grouped in tens ending on a multiple of ten. For example, level 23 gives 21
		// and 30, so a GP cost sends "21_30LvGP", and level 30 takes the else branch and also
		// gives 21 and 30.
		if (myLev % 10 != 0)
		{
			nMinLev = ((myLev/10) + 1) * 10 -9;
			nMaxLev = ((myLev/10) + 1) * 10;
		}
		else
		{
			nMinLev = myLev-9;
			nMaxLev = myLev;
		}
		
		// Stays empty for a cost type other than GP, SP or COIN, and the event is still sent.
		string strLevelType = string.Empty;
		
		// GP
		if(costType == ChanceShop.eChanceCost.GP)
			strLevelType = string.Format("{0}_{1}LvGP", nMinLev, nMaxLev);
		// SP
		else if(costType ==ChanceShop.eChanceCost.SP)
			strLevelType = string.Format("{0}_{1}LvStar", nMinLev, nMaxLev);
		// COIN
		else if(costType == ChanceShop.eChanceCost.COIN)
			strLevelType = string.Format("{0}_{1}LvChip", nMinLev, nMaxLev);
		
		FlurryManager.Instance.SendFlurry(FlurryEventID.LUCKY_BOX, 1, strLevelType, strTargetType);
	}
	
	
	// 코스 완료
	public void SendFlurryCourseComplete(int courseId)
	{
		// Returns without sending when no course matches the index; the English course name is
		// prefixed with "Complete_".
		CCourseDataEntity pCDE = CCourseData.Instance.GetCourseDataByCourseIndex(courseId);
		if(pCDE == null)
			return;
		string strCourseName = string.Format("Complete_{0}",LocalizedMgr.Instance.GetLocalTextSelectLang(NetMessage.eLANGUAGE_CODE.LOCALE_ENG, pCDE.m_sCourseFullName) );
		FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, strCourseName, "Course_Complete");
	}
	
	//코스 결과
	public void SendFlurryCourseResult(int courseId, int result)
	{
		CCourseDataEntity pCDE = CCourseData.Instance.GetCourseDataByCourseIndex(courseId);
		if(pCDE == null)
			return;
		
		string strCourseName 	= LocalizedMgr.Instance.GetLocalTextSelectLang(NetMessage.eLANGUAGE_CODE.LOCALE_ENG, pCDE.m_sCourseFullName);
		// Scores are bucketed as -5 or lower, -4 to -2, -1 to 2, 3 to 5 and higher; for example,
		// -3 gives "Resert_M4toM2". The bucket is sent as the value and the course name as the
		// key.
		string strResult 		= string.Empty;
		
		// Result M5 이하
		if(result <= -5)
			strResult = "Resert_toM5";
		// M4, M3, M2
		else if(result >= -4 && result <= -2)
			strResult = "Resert_M4toM2";
		// M1, 0, P1, P2
		else if(result >= -1 && result <= 2)
			strResult = "Resert_M1toP2";
		// P3, P4, P5
		else if(result >= 3 && result <= 5)
			strResult = "Resert_P3toP5";
		// Resert_P5
		else if(result >= 5)
			strResult = "Resert_P5to";
		
		FlurryManager.Instance.SendFlurry(FlurryEventID.COURSE_RESULT, 1, strResult, strCourseName);
	}
	
	//업적 달성시
	public void SendFlurryAchivement(int clearCount)
	{
		// 최초
		if(clearCount == 1)
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, "Clear_1", "Achievement_Clear");
		
		// 5
		if(clearCount == 5)
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, "Clear_5", "Achievement_Clear");
		
		// 20
		if(clearCount == 20)
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, "Clear_20", "Achievement_Clear");
		
		// 30
		if(clearCount == 30)
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, "Clear_30", "Achievement_Clear");
		
		// 30 초과
		if(clearCount == 31)
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, "Clear_More", "Achievement_Clear");
	}
	
	// 일일 접속 횟수 - 2회이상부터
	public void SendFlurryDailyConnectCount(DateTime currentTime)
	{
		// Sums the year, month and day numbers into one int that marks the day.
		int nCurrentTime = currentTime.Year + currentTime.Month + currentTime.Day;
		
		string strCheckCount 	= string.Empty;
		string strState 		= "Daily_Game";
		
		// On the first call the current marker is adopted, so that call is counted rather than
		// sent.
		if(nCheckTime == 0)
			nCheckTime = nCurrentTime;
		
		// When the marker changes, the count from the previous marker is sent as a bucket and then
		// reset to 0. For example, a count of 5 sends "4_7", and 12 or more sends "12_".
		if(nCheckTime != nCurrentTime)
		{
			if( nCheckDailyCount >= 0 && nCheckDailyCount <= 3)
				strCheckCount = "0_3";
			else if(nCheckDailyCount >= 4 && nCheckDailyCount <= 7)
				strCheckCount = "4_7";
			else if(nCheckDailyCount >= 8 && nCheckDailyCount <= 11)
				strCheckCount = "8_11";
			else
				strCheckCount = "12_";
				
			FlurryManager.Instance.SendFlurry(FlurryEventID.INGAME_PLAY, 1, strCheckCount, strState);
			
			nCheckTime = nCurrentTime;
			CheckDailyCount = 0;
		}
		else
		{
			CheckDailyCount++;
		}

		// Both values are written under fixed PlayerPrefs keys after every call.
		PlayerPrefs.SetInt("FlurryDailyCount", CheckDailyCount);
		PlayerPrefs.SetInt("FlurryDailyCheckTime", CheckTime);
	}
}
