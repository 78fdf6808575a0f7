using UnityEngine;
using NetMessage;

//---------------------------------------------------------

public enum eBuildType
{
	/// <summary>
	/// Values follow declaration order, so inserting an entry shifts every value after it.
	/// </summary>
	iPhone_AppStore_Global = 0,
	Android_Google_Global,
	Android_Tstore,
	Android_Samsung_Apps,
	Android_Olleh,
	TEST,
	Distribution,
	None,
	Max,
}

public enum eObbName
{
	DefaultName,
	main,
	patch,
	Max,
}

public enum eBundleID
{
	/// <summary>
	/// Each bundle is one bit, so a set of bundles is an OR of flags. For example, C000 | C010 = 32
	/// | 64 = 96.
	/// </summary>
	Sound			= (1 << 0),
	Texture_		= (1 << 1),
	UITexture_Original = (1 << 2),
	Prefab			= (1 << 3),
	UITexture_Original_country = (1 << 4),
    
	C000			= (1 << 5),
	C010			= (1 << 6),
	C020			= (1 << 7),
	C021			= (1 << 8),
	C030			= (1 << 9),
	C031			= (1 << 10),
	C040			= (1 << 11),
	C041			= (1 << 12),
	C050			= (1 << 13),
	C051			= (1 << 14),
	C060			= (1 << 15),
	C070			= (1 << 16),
	/// <summary>
	/// Max is the first unused bit (131072), and every real flag is below it.
	/// </summary>
	Max				= (1 << 17),
}

public enum eCAM_ANI
{
	CAM_ANI_FOCUS,
	CAM_ANI_UNFOCUS,
}

public enum ePlatformType
{
	Hub,
	Kakao,
	Facebook,
	Max
}

public enum eLoadingProgress
{
	start,
	Load,
	End,
	Max
}

public enum eProgState
{
	start,
	Load,
	End,
	Max
}

public enum eSceneName
{
	/// <summary>
	/// DefaultName takes 0, so course scenes start at C000 = 1. This differs from the bit values of
	/// the same names in eBundleID.
	/// </summary>
	DefaultName,
	C000,
	C010,
	C020,
	C021,
	C030,
	C031,
	C040,
	C041,
	C050,
	C051,
	C060,
    C070,
	Max
}

//----------------------------
public struct CountryFlag
{
	public string	strCode;
	public int		flagIndex;
}
public struct LocalString
{
	/// <summary>
	/// Field order here differs from eLANGUAGE_CODE, so the two cannot be matched by position.
	/// </summary>
	public string	strKor;
	public string	strEng;
	public string	strJpn;
	public string	strGer;
	public string	strFrn;
	public string	strZhcn;
	public string	strZhtw;
}
//----------------------------
public enum REQUEST_API
{
	SPIDER_REGISTER,
	SPIDER_CANINPUTICODE,
	SPIDER_SKIPICODE,
	SPIDER_INPUTICODE,
	SPIDER_INVITEFRIEND,
	SPIDER_REQUESTREWARD,
	SPIDER_CONFIRMREWARD,
}
//----------------------------
namespace Interface
{
	public delegate void AsyncSocketCloseEventHandler(object sender, AsyncSocketConnectionEventArgs e);
	public delegate void AsyncSocketConnectEventHandler(object sender, AsyncSocketConnectionEventArgs e);
	public delegate void AsyncSocketErrorEventHandler(object sender, AsyncSocketErrorEventArgs e, int iServerType);
	public delegate void AsyncSocketLogEventHandler(object sender, AsyncSocketLogEventArgs e);
	public delegate void AsyncSocketSendEventHandler(object sender, AsyncSocketSendEventArgs e);
}
//----------------------------
namespace NetMessage
{
	public enum eABILITY_TYPE
	{
	    ABT_POWER,
	    ABT_CONTROL,
	    ABT_IMPACT,
	    ABT_SPIRIT,
	    ABT_MAX
	}

	public enum eACK_CODE
	{
	    ACK_FAIL,
	    ACK_OK,
	}

	public enum eATTACH_ITEM_TYPE
	{
		ATTACH_NONE,
		ATTACH_CLUB,		// 클럽
		ATTACH_FASHION,		// 궁합 (옷)
		ATTACH_USE,			// 사용품
		ATTACH_GOLFBAG,		// 클럽보호프로텍터
		ATTACH_GP,			// 골드
		ATTACH_STAR,		// 스타
		ATTACH_HEART,		// 하트
		ATTACH_CHIP,		// 칩
	    ATTACH_ETC,
		ATTACH_PACKAGE,
	}

	public enum eBASE_BODY_TYPE
	{
	    BODY_FACE_TYPE,
	    BODY_FACE_SKIN,
	    BODY_HAIR_TYPE,
	    BODY_HAIR_SKIN,
	    BODY_MAX,
	}

	public enum eBILLING_SERVICE_TYPE
	{
		BILLING_NONE,
		BILLING_APPLE_APPSTORE,
		BILLING_GOOGLE_PLAY,
		BILLING_T_STORE,
		BILLING_OLLEH_MARKET,
		BILLING_UPLUS_APPMARKET,
		BILLING_THIRDPARTY,	//주구매 안됨.
		BILLING_QIIP,
		BILLING_HAMI,
		BILLING_LEBI,
		BILLING_PLASMA,
		BILLING_AMAZON,
		BILLING_KDDI,
		BILLING_MM,
		BILLING_SAMSUNG_APPS,
		BILLING_LEBI_CHINA,
		BILLING_APPLE_APPSTORE_INTERNAL,
		BILLING_GOOGLE_PLAY_INTERNAL,
		BILLING_MAX,
	}

	public enum eBIND_CHOICE
	{
	    BIND_BEFORE,
	    BIND_CURRENT,
	    BIND_MAX,
	}

	public enum eBOAST_TYPE
	{
	    BOAST_INVITATION,
	    BOAST_HOLINONE,
	    BOAST_GRADE,
	    BOAST_NEWRECORD,
		BOAST_MAX,
	}

	public enum eBONUS_TIME
	{
	    BONUS_NONE,
	    BONUS_INTIME,
	    BONUS_TIMEOUT
	}

	public enum eCELE_REWARD_TYPE
	{
	    eCELE_REWARD_NONE,
	    eCELE_REWARD_GP,
	    eCELE_REWARD_STAR,
	    eCELE_REWARD_HEART,
	}

	public enum eCHANCE_DROP_TYPE
	{
	    CHANCE_DROP_TYPE_GP,
	    CHANCE_DROP_TYPE_SP,
	    CHANCE_DROP_TYPE_CHIP,
	    CHANCE_DROP_TYPE_HEART,
	    CHANCE_DROP_TYPE_ITEM,
	}

	public enum eCHAR_GRADE
	{
	    CHAR_ALL,
	    CHAR_BEGINNER,
	    CHAR_JUNIOR,
	    CHAR_AMATEUR,
	    CHAR_SEMIPRO,
	    CHAR_PRO,
	    CHAR_NATIONAL_PRO_C,
	    CHAR_NATIONAL_PRO_B,
	    CHAR_NATIONAL_PRO_A,
	    CHAR_TOUR_PRO_C,
	    CHAR_TOUR_PRO_B,
	    CHAR_TOUR_PRO_A,
	    CHAR_WORLD_PRO_C,
	    CHAR_WORLD_PRO_B,
	    CHAR_WORLD_PRO_A,
	    CHAR_GRADE_MAX,
		/// <summary>
		/// CHAR_NONE shares the value 15 with CHAR_GRADE_MAX, so the two cannot be told apart by
		/// value.
		/// </summary>
		CHAR_NONE = CHAR_GRADE_MAX,
	}

	public enum eCHAR_NUMBER
	{
	    NONE_CHAR,
	    EVE_CHAR,
	    DAVID_CHAR,
	    CHLOE_CHAR,
	    MAX_CHAR,
	}

	public enum eCLIENT_INTERFACE_NOT
	{
		/// <summary>
		/// Numbering starts at 3000, so INTERFACE_NOT_LOG = 3001 through INTERFACE_NOT_ = 3005.
		/// </summary>
		INTERFACE_NOT_NONE = 3000,
		INTERFACE_NOT_LOG,
		INTERFACE_NOT_CONNECT_SUCCESS,
		INTERFACE_NOT_CONNECT_FAIL,
		INTERFACE_NOT_CLOSE_SOCKET,
		INTERFACE_NOT_,
	}

	public enum eCLUB_TYPE
	{
		CLUB_1W,
	    CLUB_2W,
	    CLUB_3W,
	    CLUB_4W,
	    CLUB_5W,

	    // 3번
	    CLUB_3I,
	    /// <summary>
	    /// Irons start at 5 (CLUB_3I), wedges at 12, WL at 15, putters at 18 and MAX_CLUB_TYPE at
	    /// 21.
	    /// </summary>
	    CLUB_4I,
	    CLUB_5I,
	    CLUB_6I,
	    CLUB_7I,
	    CLUB_8I,
	    CLUB_9I,

	    // 5번
	    CLUB_PW,
	    CLUB_AW,
	    CLUB_SW,

	    // 4번
	    CLUB_WL,
	    CLUB_WM,
	    CLUB_WS,

        //퍼터
        CLUB_PTL,
        CLUB_PTM,
        CLUB_PTS,

		MAX_CLUB_TYPE,
	}

	public enum eCOMPENSATION_TYPE
	{
		COMPENSATION_POWERSHOT,
		COMPENSATION_GOODSHOT,
		COMPENSATION_NICESHOT,
		COMPENSATION_COOLIMPACT,
		COMPENSATION_OB,
		COMPENSATION_FAIRWAY,
		COMPENSATION_GREEN,
		COMPENSATION_NICEAPPROCH,
		COMPENSATION_UNPLAYABLE,
		COMPENSATION_PAR,
		COMPENSATION_BIRDIE,
		COMPENSATION_EAGLE,
		COMPENSATION_ALBATROSS,
		COMPENSATION_HOLEINONE,
		COMPENSATION_HOLEINONEOTHER,
		COMPENSATION_LONGPUTTING,
		COMPENSATION_CHIPIN,
		COMPENSATION_FIRSTHOLEIN,
		COMPENSATION_LONGESTDRIVER,			// 롱기스트 드라이버샷
		COMPENSATION_BESTAPPROCH,			// 베스트 어프로치 샷 
		COMPENSATION_LONGESTPUTTING,		// 최대 퍼팅거리
		COMPENSATION_SKINS,					// 스킨스
		COMPENSATION_SCRATCH,				// 넘었다. 역핸디넘기
		MAX_COMPENSATION_TYPE,
	}

	public enum eCONPENSATION_TYPE
	{
	    CONPENSATION_NONE,
	    CONPENSATION_GP,
	    CONPENSATION_CHIP,
	    CONPENSATION_DRINK,
	    CONPENSATION_SP,
	}

	public enum eENCHANT_EXPANSION_MODE
	{
	    ENCHANT_FEE_MODE,
	    ENCHANT_EXPANSION_MODE,
	}

	public enum eENCHANT_EXPANSION_TYPE
	{
	    ENCHANT_TRYMAX_EXPANSION_TYPE,
	    ENCHANT_RANKMAX_EXPANSION_TYPE,
	}

	public enum eEQ_CLUB_TYPE
	{
	    EQ_DRIVER,
	    EQ_WOODS,
	    EQ_IRON,
	    EQ_PUTTER,
	    EQ_WEDGE,
	    EQ_DRIVER_COVER,
	    EQ_WOODS_COVER,
	    EQ_IRON_COVER,
	    EQ_PUTTER_COVER,
	    EQ_WEDGE_COVER,
	    EQ_TOTALCLUB_MAX,
	    /// <summary>
	    /// Clubs occupy 0 to 4 and their covers 5 to 9. EQ_CLUB_MAX = 5 counts only clubs, and
	    /// EQ_CLUB_COVER_MAX = 10 counts both.
	    /// </summary>
	    EQ_CLUB_MAX = EQ_DRIVER_COVER,
		EQ_CLUB_COVER_MAX = EQ_TOTALCLUB_MAX,
	}

	public enum eEQ_FASHION_TYPE
	{
	    /// <summary>
	    /// EQ_NONE is -1, so EQ_CLOTHES starts at 0 and EQ_TOTALFASHION_MAX = 5.
	    /// </summary>
	    EQ_NONE = -1,
	    EQ_CLOTHES,
	    EQ_HAND,
	    EQ_SHOES,
	    EQ_HEAD,
	    EQ_SUNGLASS,
	    EQ_TOTALFASHION_MAX
	}

	public enum eEQ_USE_TYPE
	{
		EQ_PIN,
	    EQ_BALL,
	    /// <summary>
	    /// EQ_RELEASE is fixed at 255, apart from the sequential use slots.
	    /// </summary>
	    EQ_RELEASE = 255,
	}

	public enum eETCITEM_TYPE
	{
	    ETC_EVENT,
	    ETC_EXP_UP,
	    ETC_GP_UP,
	    ETC_PICS_UP,
	    ETC_NOHEART,
	    ETC_LEVEL,
	    ETC_BONUS_UP,
	    ETC_INFI_IMPACT,
	    ETC_INFI_CONTROL,
	    ETC_INFI_SLOW,
	    ETC_INFI_PUT,
	    ETC_INFI_PERFECT,
	    ETC_INFI_NEW,
	    ETC_FUNCTION,
		ETC_TYPEMAX,
	}

	public enum eEVENT_BAR_REWARD_TYPE
	{
	    EVENT_BAR_REWARD_NONE,
	    EVENT_BAR_REWARD_ITEM,
	    EVENT_BAR_REWARD_STAR,
	    EVENT_BAR_REWARD_GP,
	    EVENT_BAR_REWARD_CHIP,
	    EVENT_BAR_REWARD_HEART,
	}

	public enum eEVENT_BUFF_DAY
	{
		EVENT_DAY_SUN,
		EVENT_DAY_MON,
		EVENT_DAY_TUE,
		EVENT_DAY_WED,
		EVENT_DAY_THU,
		EVENT_DAY_FRI,
		EVENT_DAY_SAT,
		EVENT_DAY_ALL,
		EVENT_DAY_WEEKDAY,	// added. 평일
		EVENT_DAY_WEEKEND,	// added. 주말
	}

	public enum eEVENT_BUFF_GAMEMODE
	{
		/// <summary>
		/// NONE is 9999, outside the mode range. STROKE to PVP1 have the same values as
		/// eGAME_MODE_, followed by CHANCE 4 and ENCHANT 5.
		/// </summary>
		EVENT_GAMEMODE_NONE			= 9999
		,EVENT_GAMEMODE_STROKE		= 0
		,EVENT_GAMEMODE_CONVENTION	= 1
		,EVENT_GAMEMODE_TRESPASS		= 2
		,EVENT_GAMEMODE_PVP1		= 3
		,EVENT_GAMEMODE_CHANCE		= 4
		,EVENT_GAMEMODE_ENCHANT 	= 5
	}

	public enum eEVENT_BUFF_GAMETYPE
	{
		/// <summary>
		/// SINGLE starts at 1, the same as GAME_TYPE_SINGLE in eGAME_TYPE. NONE is 9999 here but 0
		/// there.
		/// </summary>
		EVENT_GAMETYPE_NONE	= 9999
		,EVENT_GAMETYPE_SINGLE = 1
		,EVENT_GAMETYPE_FRIEND
		,EVENT_GAMETYPE_USER_AI
		,EVENT_GAMETYPE_MULTI
		,EVENT_GAMETYPE_CHANCE
		,EVENT_GAMETYPE_ENCHANT
	}

	public enum eEVENT_BUFF_GROUP
	{
		EVENT_GROUP_NONE,
		EVENT_GROUP_BONUS,
		EVENT_GROUP_HEART,
		EVENT_GROUP_DROP,
		EVENT_GROUP_SALE,
		EVENT_GROUP_SUCCESS,
		EVENT_GROUP_MAX,
	}

	public enum eEVENT_BUFF_TYPE
	{
		/// <summary>
		/// Values are grouped in decades. ADVANCED to LEGEND run 32 to 35, and LUXURY and SAFE are
		/// 42 and 43.
		/// </summary>
		EVENT_TYPE_NONE				= 0
		,EVENT_TYPE_GP				= 11
		,EVENT_TYPE_EXP				= 15
		,EVENT_TYPE_CONSUME			= 21
		,EVENT_TYPE_MULTIPLE		= 25
        ,EVENT_TYPE_NORMAL			= 31
        ,EVENT_TYPE_ADVANCED
        ,EVENT_TYPE_UNIQUE
        ,EVENT_TYPE_RARE
        ,EVENT_TYPE_LEGEND
        ,EVENT_TYPE_ENCHANT_GENERAL = 41
        ,EVENT_TYPE_ENCHANT_LUXURY
        ,EVENT_TYPE_ENCHANT_SAFE
        ,EVENT_TYPE_MAX				= 99
	}

	public enum eFRIEND_BENEFIT_GROUP_1
	{
	    /// <summary>
	    /// The numbering continues into group 2, which starts at 3, so benefit values do not
	    /// overlap across the two enums.
	    /// </summary>
	    FRIEND_BENEFIT_LEVEL_UP = 1,
	    FRIEND_BENEFIT_GRADE,
	}

	public enum eFRIEND_BENEFIT_GROUP_2
	{
	    FRIEND_BENEFIT_HOLE_IN = 3,
	    FRIEND_BENEFIT_ALBORTROSS,
	    FRIEND_BENEFIT_EAGLE,
	    FRIEND_BENEFIT_NEW_RECORD,
	    FRIEND_BENEFIT_MAX,
	}

	public enum eFRIEND_TYPE
	{
	    FRIEND_ONE_SIDE,
	    FRIEND_BOTH_SIDE,
	    FRIEND_REQUEST,
	    FRIEND_RECOMMAND,
	}

	public enum eGAIN_TYPE
	{
		GAIN_TYPE_GAME,
		GAIN_TYPE_CHEAT,
		GAIN_TYPE_QUEST,
		GAIN_TYPE_CHANCE,
		GAIN_TYPE_SHOP,
		GAIN_TYPE_PROMOTION,
		GAIN_TYPE_STARBOX,
		GAIN_TYPE_MAIL,
		GAIN_TYPE_PACKAGE,
		GAIN_TYPE_MILEAGE,
		GAIN_TYPE_EVENT,
		GAIN_TYPE_EXPENDITEM,
		GAIN_TYPE_TOUR_REWARD,	// 투어 상품
        GAIN_GIFT_CODE,
        GAIN_SPECIAL_OPEN,
        GAIN_GUILD_ITEM,        // 길드원이 아이템 기부
        GAIN_TYPE_DROP_REST,
		GAIN_TYPE_INAPP,		// 인앱으로 구입
		GAIN_TYPE_LEVELUP,
		GAIN_TYPE_FRIEND_AI,
		GAIN_TYPE_FRIEND_BENEFIT,
		GAIN_TYPE_FREEROUNDING,
		GAIN_TYPE_BOAST_INVITATION,
		GAIN_TYPE_BOAST_HOLINONE,
		GAIN_TYPE_BOAST_GRADE,
		GAIN_TYPE_BOAST_NEWRECORD,
		GAIN_TYPE_ACHIEVE,
		GAIN_TYPE_BUG,			//버그 보상 2014/05/17
		GAIN_TYPE_DAILY_BONUS,	//데일리 보너스
		GAIN_TYPE_LUCKEYBOX_STAR,
		GAIN_TYPE_LUCKEYBOX_GP,
		GAIN_TYPE_LUCKEYBOX_CHIP,
		GAIN_TYPE_LUCKEYBOX_REFUND,
		GAIN_TYPE_ENCHANT,		// 강화장 참여
		GAIN_TYPE_MAX
	}

	public enum eGAME_MODE_
	{
	    GAME_MODE_STROKE,
	    GAME_MODE_CONVENTION,
	    GAME_MODE_TRESPASS,
	    GAME_MODE_PVP1,
	    MAX_GAME_MODE,
	}

	public enum eGAME_TYPE
	{
	    GAME_TYPE_NONE,
	    GAME_TYPE_SINGLE,
	    GAME_TYPE_FRIEND,
	    GAME_TYPE_USER_AI,
	    GAME_TYPE_MULTI,
	    GAME_TYPE_MAX,
	}

	public enum eHANDICAP_TYPE
	{
		SCRATCH_TYPE,
		HANDICAP_TYPE,
		MAX_HANDICAP_TYPE,
	}

	public enum eHISTORYSTATUS
	{
		HISTORY_PLAYING,
		HISTORY_HOLEIN,
		HISTORY_CUTOFF,		// 컷오프 된 상황
		HISTORY_DOUBLEPAR,			// 더블파 이상인 상황
	}

	//CPsResult
	public enum eHOLE_RESULT
	{
		NOTPLAY,
	    /// <summary>
	    /// The place values double as result codes: WINNER = 1, LOSE = 2, DRAW = 3, NON_PLAY = 4,
	    /// HOLEIN = 5. CUTOFF is set apart at 100.
	    /// </summary>
	    FIRST_ = 1,
	    SECOND_,
	    THIRD_,
	    FOURTH_,
	    FIFTH_,
	    SIXTH_,
	    SEVENTH_,
	    EIGHTH_,
	    NINETH_,
	    TENTH_,

	    WINNER = FIRST_,    // 승리
	    LOSE = SECOND_,     // 패배
	    DRAW = THIRD_,      // 무승부
	    NON_PLAY = FOURTH_,															// 결과없음
	    HOLEIN = FIFTH_,															// 홀인
		CUTOFF = 100,	// CutOff
	}

	//CPsTrespass::calcTime
	public enum eHOLE_TIME_TYPE
	{
	    HOLE_TIME_30SEC,
	    HOLE_TIME_35SEC,
	    HOLE_TIME_40SEC,
	    HOLE_TIME_45SEC,
	    HOLE_TIME_60SEC,
	    HOLE_TIME_90SEC,
	    HOLE_TIME_MAX,
	}

	//error chocie
	public enum eINTER_ERR_CODE
	{
	    /// <summary>
	    /// Codes run from 500 (ERR_0) to 509 (ERR_9).
	    /// </summary>
	    ERR_0 = 500,
	    ERR_1,
	    ERR_2,
	    ERR_3,
	    ERR_4,
	    ERR_5,
	    ERR_6,
	    ERR_7,
	    ERR_8,
	    ERR_9,
	}
	
	//TTEffect , CCSTItem
	public enum eITEM_EFFECT_BUFF
	{
	    eNONE,			//적용안됨
	    eEVERYTIME,		//사용시 마다 지속적용
	    eONETIME,		//마지막 사용 시 한번적용
	}

	public enum eITEM_EFFECT_COVER
	{
	    eNO_COVER,		// 덮개안함
	    eTEE_COVER,		// 티를 덮음
	    eLOUNGE_COVER,	// 라운지를 덮음
	    eAUTO_COVER,	// 자동으로
	    eALL_COVER,		// 모두 덮음
	}

	//TTEffect , CCSTItem
	public enum eITEM_EFFECT_TYPE
	{
	    eST_UP,							// 장비계열 2 (FIX씨상자)
	    ePOUCH_USE_HEND,				// 용품 - 주머니 계속 사용
	    eGOLFBALL_US_OB,				// 용품 - 미주에서만 OB 구제 효과 발동하는 공
	    eEXPAND_INV,					// 강험 연장권
	    eRESET_STA,						// 사용 품  FIX
	    eDRINK_UP,						// 스태미나 회복 FIX
	    eSTAT_UP,						// 사용품 - 4가지 스텟 2씩 증가
	    eDIST_UP,						// 사용품 - 20미터
	    eBACKSPIN_UP,					// 사용품 - 10미터
	    eSKILL_UP,						// 사용품 - 4가지 스킬 특기 1씩 증가

		eSTAT_BUY,						// 타석
	    eENCHANT_PERMISSION,			// 강화권하나
	    eENCHANT_FEE_SALE,				// 강화 할인 5%
	    eCON_UP,						// 타수증가  conrol... 버디세이브..추가된 경험치
	    eIMP_UP,						// 임팩트

		ePUT_GUIDE,						// 용품 - 퍼팅가이드
		ePERFECT_UP, 					// 사용품 - 퍼펙트임팩트 찬스 10% 증가
	    eDOUBLE_CHANCE,					// 용품 - 찬스 2회
	    eGAUGE_SPEED_DOWN,				// 방해 게이지 이동 속도 감소
	    eTERRAIN_USE,					// 지형표시

		eCONTROL_ZONE,					// 용품 - 꿀존 강제 생성
	    eIMPACT_GAUGE,					// 용품 - 임팩트 찬스 이후, 임팩트 게이지 자동 채우기

	    eENCHANT_SUCCESS_UP,			// 강화위도시 강화걍도 차등률 발동 횟수 증가

		eEXP_UP,						//경험치
		eGP_UP,							//gp
	    ePICS_UP,						//칩
	    eCONSUME,						//콘수머 상품

	    eNOMARK,						// 출판사로고 생략 효과

	    eNOHEART,						//하트소모시 면제

	    eLEVEL,							// 레벨업 시 GP 보상

		eIMP_MAX,				
	    eBONUS_UP,						// 보상 보너스
	    ePLAY_FREE,						// 용품 - 플레이 비용 무료
	    eMIN_LEVEL,						// 최소 레벨

		eVIP,							// 유료VIP
		eDOUBLE,						// 보너스 누적

		eCHANCE_FREE,					// 찬스라운딩 초대받은 유저
	    eHALLOWEEN_EVENT_BALL			// 할로윈 이벤트 공
	}

	//TTBase
	public enum eITEM_RANK
	{
	    NORMAL_RANK,
	    ADVANCED_RANK,
	    RARE_RANK,
	    UNIQUE_RANK,
	    LEGEND_RANK,
	    RANK_COUNT,
	}

	//avatar , store
	public enum eITEM_TYPE
	{
	    ITEM_TYPE_CLUB,
	    ITEM_TYPE_FASHION,
	    ITEM_TYPE_USE,
	    ITEM_TYPE_GOLFBAG,
	    ITEM_TYPE_ETC,
		ITEM_TYPE_MAX,
	}

	public enum eLANGUAGE_CODE
	{
		LOCALE_KOR = 0,
		LOCALE_JPN,
		LOCALE_ZHCN,
		LOCALE_ZHTW,
        LOCALE_ENG,
		LOCALE_FRN,
        LOCALE_GER,
		LOCALE_MAX,
	}

	public enum eMAIL_TYPE
	{
		NORMAL_MAIL,		//일반 이벤트우편
	    CASH_MAIL,			//캐쉬템이니 임의의 기회 때 1회
	    SYSTEM_MAIL,		//서버에서 필요에 따라 자유롭게 사용
	    LEVELUP_MAIL,		//레벨업보상. 유저레벨업에 따라 1회
	    FRIENDAI_MAIL,		//AI친구 보상. AI친구에 따라 한번
	    FRIEND_GIFT_HEART_MAIL, //친구에게 보낸 하트에 대한 우편.
	    VERSUS_REWARD_MAIL, // 배틀 보상 우편
	}

	public enum eMAP_TILE
	{
		/// <summary>
		/// Tiles are numbered by order, so an _OB variant has its own value rather than a flag on
		/// its base tile.
		/// </summary>
		MT_CARA,
		MT_GREEN,
		MT_FAIRWAY,
		MT_WATERHAZARD,
		MT_SEMIROUGH,
		MT_HEAVYROUGH,
		MT_BUNKER,
		MT_HOLE,
		MT_TSHOT,
		MT_STONEROAD,
		MT_STONEFRAME,
		MT_STONEWALL,
		MT_STAIR,
		MT_RESIDENTIALAREA,
		MT_PARKROAD,
		MT_ROAD,
		MT_MOUNTAIN,
		MT_MOUNTAINROCK,
		MT_ROCK,
		MT_WATERWALL,
		MT_SEMIROUGH_OB,
		MT_HEAVYROUGH_OB,
		MT_STONEROAD_OB,
		MT_STONEFRAME_OB,
		MT_RESIDENTIALAREA_OB,
		MT_PARKROAD_OB,
		MT_GREEN_OB,
		MT_BUNKER_OB,
		MT_FAIRWAY_OB,
		MT_ROAD_OB,
		MT_MOUNTAIN_OB,
		MT_ROCK_OB,
		MT_RAILROAD,
		MT_ROCKWALL,
		MT_FAIRWAY_SEMIROUGH,
		MT_RAILROADSEMIROUGH,
		MT_ICEPLACE,
		MT_NO_CALC_AREA,
		MT_NOF_AREA,
		MT_ONTARGET,
	}

	//BNetMessage CCBenefit
	public enum eMONEY_TYPE
	{
	    MONEY_TYPE_GP,
	    MONEY_TYPE_SP,
	    MONEY_TYPE_CHIP,
	    MONEY_TYPE_HEART,
	    /// <summary>
	    /// Cash currencies start at 4, after the four in-game currencies.
	    /// </summary>
	    MONEY_TYPE_CASH_USD,
		MONEY_TYPE_CASH_JPY,
		MONEY_TYPE_CASH_GBP,
		MONEY_TYPE_CASH_EUR,
		MONEY_TYPE_CASH_KRW,
		MONEY_TYPE_CASH_RUB,
		MONEY_TYPE_CASH_CNY,
		MONEY_TYPE_CASH_TWD,
		MONEY_TYPE_CASH_LEBI
	}
}

//----------------------------
