using DG.Tweening;
using gs;
using ChanceShop;
using NetMessage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Globalization;

#region 찬스 상점
public class ChanceDropType
{
    public enum eDROP_TYPE
    {
        CARD = 0,  //CARD    (카드팩)

        CHANCE,   //찬스 (0부터 9 : 10개까지 )
        VIP,   //VIP (VIP상자)
        PREMIUM,   //PREMIUM (프리미엄 상점드래곤 상자)
        LUCKY,   //LUCKY(MYSTERY,신비의 상자)
        MILEAGE,   //MILEAGE(외당용병 강화석상자)
        HEART,   //HEART  (하트 상자)
        GRADE,   //GRADE  (등급드래곤 상자)
        GEAR,   //GEAR     (기어상자)
        FASHION,   //FASHION     (의상상자)
        EQUIP,   //EQUIP     (장비상자)
        ENCHANT,   //ENCHANT     (강화상자)
    }

    //연출 효과 타입
    public enum eDROPEFFECT
    {
        GOLD = 0,
        SILVER,
        RED,
        GOLD_TEN,
        SILVER_TEN,
        MAX,
    }

    public eDROPEFFECT m_eEffectType;

    //드랍시리즈 파싱시에 넣을것들
    public int m_nDropSeriesID;
    public int m_nOrder;
    public string m_strTypeKeyName;		//드랍시리즈 임의의 텍스트키
    public string m_strTypeKeyName2;		//드랍시리즈 임의의 텍스트키

    public int m_nCharIndex;             //캐릭번호에 따라 할당
    public int m_nLevelMin;             //레벨제한
    public int m_nLevelMax;             //레벨제한
    public eChanceConditon m_eUnLockState;      //언락조건
    public int m_nUnLockValue;          //언락조건 수치

    public string m_strButtonImagePath; //버튼 이미지
    public string m_strImagePath;		//커다란 그림 이미지
    public string m_strImagePath2;		//커다란 그림 이미지2
    public string m_strImagePath3;		//커다란 그림 이미지3
    public float m_fImageScale;			//커다란 그림 이미지 스케일링 설정
    public float m_fImage2Scale;		//커다란 그림 이미지 스케일링 설정2
    public float m_fImage3Scale;		//커다란 그림 이미지 스케일링 설정3
    public int m_nCollectionId;       //도감번호

    public eChanceCost m_eCostType;          //비용종류
    public string m_strCostType;
    public int m_nItemCostCount;        //비용 : 아이템 - 아이템 갯수 (Coin, GP, SP)
    public int m_nItemCostValue;        //비용 : 아이템 - 아이템 비용 (Coin, GP, SP)
    public eChanceCost m_eCostType2;          //비용종류
    public string m_strCostType2;
    public int m_nItemCostValue2;        //비용 : 아이템 - 아이템 비용 (Coin, GP, SP)
    public int m_nItemCostCount2;

    public System.DateTime m_StartTime; //event 시작 시간
    public System.DateTime m_EndTime; //event 종료 시간
    public gs.eDAYOFWEEK m_eDayOfWeek;		//여러 상자중 요일로 변경될것

    public enum eMULTI_TYPE
    {
        NONE,
        SINGLE,
        MULTI,
    }
    public eMULTI_TYPE m_eMultiType = eMULTI_TYPE.SINGLE;

    //요일등으로 시간설정 하지 않는것들은 false
    public bool m_bTimeCheck = true;

    public string m_strCountry = "NONE";
    public string m_strExceptCountry = "NONE";

    public bool m_bEventPrint;				//이벤트 표시 여부
    public string m_strEventTextKey = string.Empty;      //이벤트 표시 텍스트

    public string m_strGradeCaptionKey;
    public string m_strContentsCaptionKey;

    public string m_strBestGoodsImage = string.Empty;
    public float m_fBestGoodsImageScale = 1.0f;

    public bool m_bVipOpenBox;

    #region 각 로그 타입별 값 
    public ChanceDropType.eDROP_TYPE m_eDropType;		//어떤 박스의 데이터인지...cs에서 만든 타입

    #endregion

    #region parse
    public bool Parse(XmlNode aXmlNode)
    {
        XmlElement kElement = aXmlNode as XmlElement;

        //타입
        string strType = kElement.GetAttribute("DROP_TYPE");
        if (false == XMLUtil.StringToEnum<eDROP_TYPE>(strType.ToUpper(), ref m_eDropType))
        {
            return false;
        }

        //Multi 타입
        string strMultiType = kElement.GetAttribute("MULTI_TYPE");
        if (false == XMLUtil.StringToEnum<eMULTI_TYPE>(strMultiType.ToUpper(), ref m_eMultiType))
        {
#if UNITY_EDITOR
            Debug.LogError(strMultiType.Equals("") + ":: Parse is Failed, check ChanceShopScript.xml file again");
#endif
            return false;
        }


        //DROPSERIES_ID
        m_nDropSeriesID = int.Parse(aXmlNode.Attributes["DROPSERIES_ID"].Value);

        //카드팩일 경우
        string strDropseriesValue = aXmlNode.Attributes["EFFECT"].Value;

        //효과 타입
        if (false == XMLUtil.StringToEnum<eDROPEFFECT>(strDropseriesValue.ToUpper(), ref m_eEffectType))
        {
#if UNITY_EDITOR
            Debug.LogError(strDropseriesValue.Equals("") + ":: Parse is Failed, check ChanceShopScript.xml file again");
#endif
            return false;
        }

		int.TryParse(kElement.GetAttribute("PRIORITY"), out m_nOrder);

        m_strTypeKeyName = aXmlNode.Attributes["DROPSERIES_NAME_01_KEY"].Value;
        m_strTypeKeyName2 = string.Empty;


        //캐릭터 번호
        m_nCharIndex = int.Parse(aXmlNode.Attributes["CHARACTERINDEX"].Value);

        //레벨체크
        m_nLevelMin = int.Parse(aXmlNode.Attributes["DROPSERIES_LEVEL_MIN"].Value);
        m_nLevelMax = int.Parse(aXmlNode.Attributes["DROPSERIES_LEVEL_MAX"].Value);

        //언락조건
        strDropseriesValue = aXmlNode.Attributes["DROPSERIES_UNLOCKCONDITION"].Value;
        if (false == XMLUtil.StringToEnum<eChanceConditon>(strDropseriesValue.ToUpper(), ref m_eUnLockState))
        {
            Debug.LogError("Error :: unknown enumeration type : " + strDropseriesValue);
            //에러났을 때 return false;를 해줌으로써 쉴드가 깨지는 문제 해결
            return false;
        }
        if (eChanceConditon.GRADE == m_eUnLockState)
        {
            m_nUnLockValue = (int)Constants.GetStrToGrade(aXmlNode.Attributes["DROPSERIES_UNLOCKVALUE"].Value);
        }
        else
        {
            m_nUnLockValue = int.Parse(aXmlNode.Attributes["DROPSERIES_UNLOCKVALUE"].Value);
        }

        //이미지
        m_strButtonImagePath = aXmlNode.Attributes["DROPSERIES_BUTTONIMAGE"].Value;
        m_strImagePath = aXmlNode.Attributes["DROPSERIES_IMAGE"].Value;
        m_strImagePath2 = kElement.GetAttribute("DROPSERIES_IMAGE2");
        m_strImagePath3 = kElement.GetAttribute("DROPSERIES_IMAGE3");

        //이미지 스케일
        m_fImageScale = float.Parse(kElement.GetAttribute("DROPSERIES_SCALE"), CultureInfo.InvariantCulture);
        m_fImage2Scale = float.Parse(kElement.GetAttribute("DROPSERIES_SCALE2"), CultureInfo.InvariantCulture);
        m_fImage3Scale = float.Parse(kElement.GetAttribute("DROPSERIES_SCALE3"), CultureInfo.InvariantCulture);

        //해당 버튼의 도감 번호
        int.TryParse(kElement.GetAttribute("COLLECTIONID"), out m_nCollectionId);

        //비용 종류
        m_eCostType = eChanceCost.NONE;
        m_strCostType = kElement.GetAttribute("DROPSERIES_COST_TYPE01").ToUpper();
        XMLUtil.StringToEnum<eChanceCost>(m_strCostType, ref m_eCostType);
        //비용 아이템 갯수
        m_nItemCostCount = int.Parse(kElement.GetAttribute("DROPSERIES_COST_VALUE01"));
        //비용 아이템 값
        int.TryParse(kElement.GetAttribute("DROPSERIES_VALUE_TYPE01"), out m_nItemCostValue);

        //비용 종류
        m_eCostType2 = eChanceCost.NONE;
        m_strCostType2 = kElement.GetAttribute("DROPSERIES_COST_TYPE02").ToUpper();
        XMLUtil.StringToEnum<eChanceCost>(m_strCostType2, ref m_eCostType2);
        //비용 아이템 값
        m_nItemCostCount2 = int.Parse(kElement.GetAttribute("DROPSERIES_COST_VALUE02"));
        int.TryParse(kElement.GetAttribute("DROPSERIES_VALUE_TYPE02"), out m_nItemCostValue2);

        //이벤트 시작시간
        m_StartTime = CUtil.Instance.ParseDate(kElement.GetAttribute("DROPSERIES_STARTTIME"));


        //이벤트 종료시간
        m_EndTime = CUtil.Instance.ParseDate(kElement.GetAttribute("DROPSERIES_ENDTIME"));

        //나라 코드 ( 일부 국가에 대해서만 보여지게 하고자 할 때 사용 )
        m_strCountry = kElement.GetAttribute("Country");
        m_strExceptCountry = kElement.GetAttribute("Except_Country");

        //국가 정보 및 타임 존 정보는 없어도 파싱이 실패하지 않는다. (하위호환성)
        if (m_StartTime.Ticks == 0 || m_EndTime.Ticks == 0)
        {
            m_bTimeCheck = false;
        }

        //요일
        m_eDayOfWeek = GetDayOfWeek(kElement.GetAttribute("DAY"));

        //이벤트 출력여부 체크			
        bool.TryParse(kElement.GetAttribute("EVENT_PRINT"), out m_bEventPrint);

        m_strEventTextKey = kElement.GetAttribute("EVENT_TEXTKEY");

        m_strGradeCaptionKey = kElement.GetAttribute("DROPSERIES_CONTENT_01_KEY");
        m_strContentsCaptionKey = kElement.GetAttribute("DROPSERIES_CONTENT_02_KEY");

        m_strBestGoodsImage = kElement.GetAttribute("DROPSERIES_IMAGE4");
        float.TryParse(kElement.GetAttribute("DROPSERIES_SCALE4"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fBestGoodsImageScale);

        bool.TryParse(kElement.GetAttribute("VIP_OPEN"), out m_bVipOpenBox);

        //임시.. 이벤트에 맞는 사운드 설정
        if (ChanceDropType.eDROP_TYPE.ENCHANT == m_eDropType && true == m_bEventPrint)
        {
            ChanceShopDataManager.Instance.m_bEnchantEvent = true;
        }
        else if (ChanceDropType.eDROP_TYPE.GEAR == m_eDropType && true == m_bEventPrint)
        {
            ChanceShopDataManager.Instance.m_bGearEvent = true;
        }
        else if (ChanceDropType.eDROP_TYPE.FASHION == m_eDropType && true == m_bEventPrint)
        {
            ChanceShopDataManager.Instance.m_bFashionEvent = true;
        }
        else if (ChanceDropType.eDROP_TYPE.EQUIP == m_eDropType && true == m_bEventPrint)
        {
            ChanceShopDataManager.Instance.m_bEquipmentEvent = true;
        }

        return true;
    }
    #endregion

    #region 요일로 enum값을 지정하는 메소드
    private gs.eDAYOFWEEK GetDayOfWeek(string strDayOfWeek)
    {
        if (strDayOfWeek.ToUpper().Equals("MON"))
        {
            return gs.eDAYOFWEEK.MON;
        }
        if (strDayOfWeek.ToUpper().Equals("TUE"))
        {
            return gs.eDAYOFWEEK.TUE;
        }
        if (strDayOfWeek.ToUpper().Equals("WED"))
        {
            return gs.eDAYOFWEEK.WED;
        }
        if (strDayOfWeek.ToUpper().Equals("THU"))
        {
            return gs.eDAYOFWEEK.THU;
        }
        if (strDayOfWeek.ToUpper().Equals("FRI"))
        {
            return gs.eDAYOFWEEK.FRI;
        }
        if (strDayOfWeek.ToUpper().Equals("SAT"))
        {
            return gs.eDAYOFWEEK.SAT;
        }
        if (strDayOfWeek.ToUpper().Equals("SUN"))
        {
            return gs.eDAYOFWEEK.SUN;
        }
        //하루짜리 이벤트도 볼 수 있으니 에러는 아니다.
        return gs.eDAYOFWEEK.MAX;
    }
    #endregion

    #region Cost Type Setting
    private eChanceCost CostTypeSetting(string costType)
    {
        eChanceCost eRet = eChanceCost.NONE;

        if (costType.ToUpper().Equals("COIN")) { eRet = eChanceCost.COIN; }
        else if (costType.ToUpper().Equals("GP")) { eRet = eChanceCost.GP; }
        else if (costType.ToUpper().Equals("SP")) { eRet = eChanceCost.SP; }

        return eRet;
    }
    #endregion
}
#endregion

/// <summary>드롭리스트</summary>
public class ChanceDropList
{
    public enum eDropListType
    {
        ITEM = 0,	//아이템
        GP = 1,	//GP
        SP = 2,	//SP
        CHIP = 3,	//CHIP (Heart)
        HEART = 4,	//HEART (드래곤 하트)
        COUNT = 5,
    }

    #region COMMON PROPERTY

    public bool m_bActive;			    	//사용유무
    public int m_nDropSeriseID;		    	//드랍시리즈 ID
    public string m_strName;             	//임의 이름 
    public int m_nItemId;		    	    //보상 아이콘(상품 경품)
    public string m_strItemName;			//상품 경품에 대한 이름
    public int m_nLevel;		  	    	//경품에 대한 레벨
    public int m_nPower;      				//경품에 대한 공격		(아이템)
    public int m_nImpact;      				//경품에 대한 방어			(아이템)
    public int m_nControl;      			//경품에 대한 속도			(아이템)
    public int m_nStamina;      			//경품에 대한 스태미너		(아이템)
    public int m_nGrade;                    //아이템(경품)의 등급

    public int m_nFeverList; //feverlist를 출력할 것인지 아닌지
    public bool m_bPrintNew; // new 출력여부

    public eDropListType m_eDropType;       //'string strDropType' 문자열이 enum으로 설정됨. 드랍시리즈 Enum에 설정된 순으로 할당

    public string m_strPopupNoticeImagePath = string.Empty;		// 팝업 창 이미지
    public string m_strPopupNoticeTextKey = string.Empty;			// 팝업 창 평균 획득 공지 텍스트 키

    #endregion

    #region 파싱

    /// <summary>itemtypeIdx : 캐릭터에 사용, 아이템 개체 번호</summary>
    public bool Parse(XmlNode xn, int itemtypeIdx)
    {
        XmlElement kElement = xn as XmlElement;

        m_bActive = System.Convert.ToBoolean(kElement.GetAttribute("ACTIVE"));
        m_nDropSeriseID = int.Parse(kElement.GetAttribute("DROPSERIES_ID"));	//드랍시리즈 아이디

        if (itemtypeIdx != m_nDropSeriseID / 1000)
        {
            return false;
        }

        m_strName = string.Empty;

        m_nItemId = int.Parse(kElement.GetAttribute("ITEMID"));					//경품에 대한 아이템 ID 보상
        m_strItemName = kElement.GetAttribute("NAME_KEY");						//상품 경품에 대한 이름
        string strGrade = kElement.GetAttribute("ITEMGRADE");
        m_nGrade = (int)Constants.GetStrToItemRank(strGrade);					//경품에 대한 아이템의 등급
        m_nLevel = int.Parse(kElement.GetAttribute("LEVEL"));					//경품에 대한 레벨   

        if (Singleton<ItemManager>.Instance.GetItem(m_nItemId) == null)
        {
            m_nPower = 0;
            m_nImpact = 0;
            m_nControl = 0;
            m_nStamina = 0;
        }
        else
        {
            m_nPower = Singleton<ItemManager>.Instance.GetItem(m_nItemId).m_iABT_Value[0];		//경품에 대한 아이템의 공격
            m_nImpact = Singleton<ItemManager>.Instance.GetItem(m_nItemId).m_iABT_Value[2];		//경품에 대한 아이템의 방어
            m_nControl = Singleton<ItemManager>.Instance.GetItem(m_nItemId).m_iABT_Value[1];	//경품에 대한 아이템의 속도
            m_nStamina = Singleton<ItemManager>.Instance.GetItem(m_nItemId).m_iABT_Value[3];	//경품에 대한 아이템의 스태미너
        }

        m_nFeverList = int.Parse(kElement.GetAttribute("Fever_List"));
        m_bPrintNew = System.Convert.ToBoolean(kElement.GetAttribute("Print_New"));

        string strDropType = kElement.GetAttribute("DROP_TYPE");
        m_eDropType = GetDropListType(strDropType);

        m_strPopupNoticeImagePath = kElement.GetAttribute("POPUP_NOTICE_IMG");
        m_strPopupNoticeTextKey = kElement.GetAttribute("POPUP_NOTICE_TEXT");

        return true;
    }

    public bool Parse2(XmlNode xn)
    {
        XmlElement kElement = xn as XmlElement;
        m_bPrintNew = System.Convert.ToBoolean(kElement.GetAttribute("Print_New"));

        return true;
    }

    private eDropListType GetDropListType(string strDropType)
    {
        //ITEM
        if (strDropType.ToUpper().Equals("ITEM")) { return eDropListType.ITEM; }
        //GP
        else if (strDropType.ToUpper().Equals("GP")) { return eDropListType.GP; }
        //SP
        else if (strDropType.ToUpper().Equals("SP")) { return eDropListType.SP; }
        //CHIP(Heart)
        else if (strDropType.ToUpper().Equals("CHIP")) { return eDropListType.CHIP; }
        //HEART : 드래곤 하트
        else if (strDropType.ToUpper().Equals("HEART")) { return eDropListType.HEART; }

        return eDropListType.ITEM;
    }
    #endregion

}


#region 피버타임
public class ChanceFeverInfo
{
    public bool mActive;					//피버 달성 했을 때 기능 제한
    public int mMaxPoint;					//피버 Point
    public int mChanceCount;				//구매 할 수 있는 상자의 갯수
    public ChanceFeverInfo() { }

    public bool Parse(XmlElement kElement)
    {
        try
        {
            mActive = System.Convert.ToBoolean(kElement.GetAttribute("Active"));
            mMaxPoint = System.Convert.ToInt32(kElement.GetAttribute("Max_Point"));
            mChanceCount = System.Convert.ToInt32(kElement.GetAttribute("Chance_Count"));
        }
        catch (System.Exception e)
        {
            UI_MessageBoxOK kPop = new UI_MessageBoxOK("ChanceShopScript FeverInfo Parsing error", ConstEHeader.EHTYPE.EH_EXIT_COCOS, false, false);
            return false;
        }

        return true;
    }
}
#endregion

#region 이벤트 출력할 때 사운드 다르게 설정
public class EventControlSet
{
    public bool m_bActive;			//true : 출력, false : 출력 X
    public ChanceDropType.eDROP_TYPE m_eBoxCategory; //박스 종류
    public string m_strTextKey;	//이벤트 출력 시 들어갈 Text Key

    public EventControlSet() { }

    #region parse
    public bool Parse(XmlElement kElement)
    {
        try
        {
            string strEventBox = kElement.GetAttribute("Box_Category").ToUpper();
            XMLUtil.StringToEnum<ChanceDropType.eDROP_TYPE>(strEventBox, ref m_eBoxCategory);
            m_bActive = System.Convert.ToBoolean(kElement.GetAttribute("Print"));
            m_strTextKey = kElement.GetAttribute("Text_Key");
        }
        catch (System.Exception e)
        {
            UI_MessageBoxOK kPop = new UI_MessageBoxOK("ChanceShopScript EventControlSet Parsing error", ConstEHeader.EHTYPE.EH_EXIT_COCOS, false, false);
            return false;
        }

        return true;
    }
    #endregion
}
#endregion

#region MultiBuy Drop
public class MultiDropTypeSet
{
    public int m_DROPSERIES_ID;		//드롭 시리즈
    public int m_DROP_COUNT;		//한번에 나올 수 있는 드롭 시리즈의 갯수
    public int m_BONUS_COUNT;		// 보너스 드롭시리즈의 갯수
    private const int MAX_COUNT = 10;
    public List<int> m_DropID = new List<int>();	//나올 수 있는 드롭 시리즈 아이디
    public int m_BonusDropID = new int();		    //보너스 드랍시리즈 아이디

    public bool Parse(XmlNode xn)
    {
        XmlElement kElement = xn as XmlElement;
        try
        {
            //드롭 시리즈 아이디
            m_DROPSERIES_ID = int.Parse(kElement.GetAttribute("DROPSERIES_ID"));
            //한번에 나올 수 있는 드롭 시리즈의 갯수
            m_DROP_COUNT = int.Parse(kElement.GetAttribute("DROP_COUNT"));
            //보너스 드롭시리즈의 갯수
            m_BONUS_COUNT = int.Parse(kElement.GetAttribute("BONUS_COUNT"));

            //나올 수 있는 드롭시리즈 아이디
            for (int i = 0; i < MAX_COUNT; i++)
            {
                string dropid_str = kElement.GetAttribute(string.Format("DROPSERIES_{0}", i + 1));
                if (string.IsNullOrEmpty(dropid_str) == true)
                    continue;

                m_DropID.Add(int.Parse(dropid_str));
            }

            //보너스 드랍시리즈 아이디
            m_BonusDropID = int.Parse(kElement.GetAttribute("DROPSERIES_BONUS"));
        }
        catch (System.Exception ex)
        {
            UI_MessageBoxOK kPop = new UI_MessageBoxOK("ChanceShopScript MultiDropType Parsing error : "+ex.ToString(), ConstEHeader.EHTYPE.EH_EXIT_COCOS, false, false);
            return false;
        }
		return true;
    }
}
#endregion

#region 두번째 화면 가이드 정보
public class ChanceGuideInfo
{
    public int m_nIndex;	//on, off에 대한 정보 index
    public string m_Country = string.Empty;	//선진국,개발도상국 분류
    public enum ePlatform
    {
        IOS = 0,    //iOS 제목
        ANDROID,	//안드로이드 제목
        ALL,		//전체 제목
        MAX,
    }

    public string m_strTitleText;
    public string[] m_ArrayRateText;		//확률표시
    public string[] m_ArrayCountText;		//획득가능 표시

    public bool m_bEquipDataActive;			//장비제목 활성화/비활성화
    public bool m_bFashionActive;					//의상 활성회/비활성화
    public bool m_bGearActive;				//기어 활성회/비활성화

    private NetMessage.eLANGUAGE_CODE m_GuideText = NetMessage.eLANGUAGE_CODE.OPTION_ALL;

    public NetMessage.eLANGUAGE_CODE GuideText
    {
        get
        {
            if (m_GuideText == NetMessage.eLANGUAGE_CODE.OPTION_ALL)
                return (NetMessage.eLANGUAGE_CODE)LocalizedMgr.Instance.LocalIndex;
            else
                return m_GuideText;
        }
    }

    public bool m_bIsActive; 	//각 언어별 가이드 활성화 유무
    public string m_strLinkURL = string.Empty;

    public ePlatform m_ePlatform = ePlatform.MAX;

    public ChanceGuideInfo() { }

    public bool Parse(XmlNode xn)
    {
        XmlElement kElement = xn as XmlElement;

        try
        {
            if (null == xn) { return false; }

            string strValue = string.Empty;

            strValue = kElement.GetAttribute("Country_Sort");
            m_Country = strValue;

            //가이드 텍스트
            strValue = kElement.GetAttribute("Guide_Text");
            if (strValue.CompareTo("NONE") == 0)
            {
                m_GuideText = NetMessage.eLANGUAGE_CODE.OPTION_ALL;
            }
            else
            {
                XMLUtil.StringToEnum<NetMessage.eLANGUAGE_CODE>(string.Format("LOCALE_{0}", strValue), ref m_GuideText);
            }

            //Platform 정보
            strValue = kElement.GetAttribute("Platform_Type");
            XMLUtil.StringToEnum<ePlatform>(strValue, ref m_ePlatform);

            //각 언어별 가이드 활성화 유무
            bool.TryParse(kElement.GetAttribute("Each_Guide_Control"), out m_bIsActive);

            m_strLinkURL = kElement.GetAttribute("Each_Guide_Link");

            //제목
            m_strTitleText = kElement.GetAttribute("Title_Text");

            //확률정보
            string[] strSplitRateArray = kElement.GetAttribute("Rate_Text").Split(',');
            m_ArrayRateText = strSplitRateArray;

            //획득 가능 개수 정보
            string[] strSplitCountArray = kElement.GetAttribute("Count_Text").Split(',');
            m_ArrayCountText = strSplitCountArray;

            //장비제목 활성화/비활성화			
            bool.TryParse(kElement.GetAttribute("Equip_Data"), out m_bEquipDataActive);

            bool.TryParse(kElement.GetAttribute("Gear_Data"), out m_bGearActive);

            bool.TryParse(kElement.GetAttribute("Fashion_Data"), out m_bFashionActive);
        }
        catch (System.Exception)
        {
            return false;
        }

        return true;
    }
}
#endregion

#region 메인 메뉴 뽑기 툴팁
//뽑기에서 사용할 툴팁 정보
public class MainMenuChanceTip
{
    public int m_nOrder;
    public bool m_bActive;
    public int m_nSecond;							// 해당 시간 만큼 툴팁 유지
    public string m_strImageFilePath = string.Empty;		// 출력 이미지 경로
    public string m_strTipText = string.Empty;			// 출력되는 TIP 텍스트   
}

#endregion

#region 뽑기 이벤트시 체크해야할 Inventory
public class ChanceInventoryCheckData
{
    public ChanceDropType.eMULTI_TYPE m_eMultiType;	//Single, Multi-Type
    public ChanceDropType.eDROP_TYPE m_eDropType;	//박스 타입

    public int m_nReserveClubInventory;			// 임시 인벤토리에 가지고 있어야할 아이템 개수
    public int m_nReserveUsingInventory;		// 사용자 인벤토리에 가지고 있어야할 아이템 개수
}
#endregion

#region 뽑기 이벤트 파싱을 위한 drop type 데이터
public class DropTypeData
{
    public int m_nDropSeriesID;
    public string m_strDropType = string.Empty;	//CARD, CHANCE 타입 받아 옴
    public string m_strMultiType = string.Empty;

    public NetMessage.eQUEST_REWARD m_eRewardType;  	//현재 사용하는 보상 종류
    public int m_nCostItemValue;						//현재 사용하는 비용 아이템 값
    public int m_nItemCost;								//현재 사용하는 비용  Cost
}
#endregion

#region 뽑아야할 상자 요청시 생성하는 객체
public class ChanceItemReqInfo
{
    //DropSeriesID 관련
    public ChanceDropType m_ChanceDropType = new ChanceDropType();

    //비용 아이템 값 갯수
    public int m_nItemCostCount = new int();

    //비용 아이템 값
    public int m_nItemCostValue = new int();

    //비용 종류
    public eChanceCost m_eCostType;

    //VIP상자 여부
    public bool m_bVipOpenBox = new bool();

    //VIP 계정이 구매 가능한 상자 여부
    public bool m_bIsVipAble = new bool();

    //어떤 박스의 데이터인지...cs에서 만든 타입
    public ChanceDropType.eDROP_TYPE m_DropType = new ChanceDropType.eDROP_TYPE();

    //박스의 어떤 설정
    public ChanceDropType.eMULTI_TYPE m_MultiType = new ChanceDropType.eMULTI_TYPE();
}
#endregion
