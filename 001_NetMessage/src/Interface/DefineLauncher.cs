/*
 * Shared constants for the client: build and store targets, bundle bits, scene and loading states,
 * two small data structs and the signatures of socket event delegates. In NetMessage it also holds
 * the numeric codes for items, money, grades, game modes, billing services, map tiles and rewards.
 * Most enums keep a dense run from 0 that ends in a MAX or COUNT member usable as a length, then
 * add explicit higher values and aliases that reuse existing values. Because aliases share a
 * number, turning a value back into text may yield any of its names, and Enum.Parse accepts every
 * spelling. Two enums use 9999 as their none value, so their zero is a real member.
 */
using UnityEngine;
using NetMessage;

//---------------------------------------------------------

public enum eBuildType
{
	/// <summary>
	/// Build targets are numbered 0 to 6 in order, with None as 7 and Max as 8, so Max counts every
	/// member up to None.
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

	// the markets' names the store and the level-up shop data use
	MARKET_IOS = iPhone_AppStore_Global,
	MARKET_GOOGLE = Android_Google_Global,
	MARKET_TSTORE = Android_Tstore,
	MARKET_SAMSUNG = Android_Samsung_Apps,
	/// <summary>
	/// Max + 1 places the markets that have no build of their own at 9, then ONE_STORE at 10 and
	/// LEBI at 11, clear of every build value. The aliases after them add no new numbers.
	/// </summary>
	MARKET_KAKAO = Max + 1,
	MARKET_ONE_STORE,
	MARKET_LEBI,
	IOS_GLOBAL = MARKET_IOS,
	ANDROID_GLOBAL = MARKET_GOOGLE,
	TSTORE = Android_Tstore,
	OLLEH = Android_Olleh,
	SAMSUNG = Android_Samsung_Apps,
	NONE = None,
}

public enum eObbName
{
	/// <summary>
	/// DefaultName is 0, main 1 and patch 2; Max 3 counts them.
	/// </summary>
	DefaultName,
	main,
	patch,
	Max,
}

public enum eBundleID
{
	/// <summary>
	/// Each member is one bit, so several bundles combine with | into one int and are tested with
	/// &amp;. There is no Flags attribute, so ToString of a combination prints the number, not the
	/// names. Max is 1 &lt;&lt; 17 = 131072, and Max - 1 = 131071 sets every bundle bit below it.
	/// </summary>
	Sound			= (1 << 0),
	Texture_		= (1 << 1),
	UITexture_Original = (1 << 2),
	Prefab			= (1 << 3),
	UITexture_Original_country = (1 << 4),
    
	/// <summary>
	/// The course bundles take bits 5 to 16 in the same order as eSceneName's courses, so a
	/// course's bit is 1 &lt;&lt; (scene value + 4). For example, C000 is 1 there and 1 &lt;&lt; 5
	/// = 32 here, and C070 is 12 there and 1 &lt;&lt; 16 = 65536 here.
	/// </summary>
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
	Max				= (1 << 17),
}

public enum eCAM_ANI
{
	/// <summary>
	/// FOCUS is 0, so a default value of this type means focus.
	/// </summary>
	CAM_ANI_FOCUS,
	CAM_ANI_UNFOCUS,
}

public enum ePlatformType
{
	/// <summary>
	/// Hub is 0, the value default-initialized fields take; Max 3 is the count.
	/// </summary>
	Hub,
	Kakao,
	Facebook,
	Max
}

public enum eLoadingProgress
{
	/// <summary>
	/// eLoadingProgress and eProgState hold identical names and values (start 0, Load 1, End 2, Max
	/// 3). They are still distinct types, so passing one where the other is expected needs a cast.
	/// </summary>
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
	/// DefaultName 0 comes before the courses, so course C000 is 1 and C070 is 12, with Max 13;
	/// that gives Max - 1 = 12 courses.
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
	Max,
	// the first course scene of the expansion file
	mm = C000,
}

//----------------------------
public struct CountryFlag
{
	/// <summary>
	/// As a struct, a CountryFlag is copied on assignment, so changing location on a copy taken
	/// from a list leaves the stored one unchanged.
	/// </summary>
	public string	strCode;
	public int		flagIndex;
	// where the country lies on the world map
	public Vector2	location;
}
/// <summary>
/// One string per language. The field order (Kor, Eng, Jpn, Ger, Frn, Zhcn, Zhtw) is not
/// eLANGUAGE_CODE's order (KOR 0, JPN 1, ZHCN 2, ZHTW 3, ENG 4, FRN 5, GER 6), so a code's number
/// can't pick a field by position. A default LocalString has every field null, not empty.
/// </summary>
public struct LocalString
{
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
	/// <summary>
	/// Seven requests numbered 0 to 6 in order; there is no count member.
	/// </summary>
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
	/// <summary>
	/// The close and connect handlers have the same shape. Only the error handler carries the extra
	/// int iServerType, so a method matching the other signatures can't be attached to it.
	/// </summary>
	public delegate void AsyncSocketCloseEventHandler(object sender, AsyncSocketConnectionEventArgs e);
	public delegate void AsyncSocketConnectEventHandler(object sender, AsyncSocketConnectionEventArgs e);
	public delegate void AsyncSocketErrorEventHandler(object sender, AsyncSocketErrorEventArgs e, int iServerType);
	public delegate void AsyncSocketLogEventHandler(object sender, AsyncSocketLogEventArgs e);
	public delegate void AsyncSocketSendEventHandler(object sender, AsyncSocketSendEventArgs e);
}
//----------------------------
namespace NetMessage
{
	/// <summary>
	/// The four abilities are 0 to 3, and ABT_MAX 4 is their count, the same value as COUNT and
	/// MAX_ABILITY_COUNT. An array sized by it holds slots 0 to 3 only, so the explicit values from
	/// ABT_CHARACTER 7 upward fall outside it. MAX_COUNT is 10, not 4, and ABILITY_TYPE_STAMINA is
	/// another name for ABT_SPIRIT 3.
	/// </summary>
	public enum eABILITY_TYPE
	{
	    ABT_POWER,
	    ABT_CONTROL,
	    ABT_IMPACT,
	    ABT_SPIRIT,
	    ABT_MAX,
	    ABILITY_TYPE_CONTROLL = ABT_CONTROL,
	    ABILITY_TYPE_IMPACT = ABT_IMPACT,
	    ABILITY_TYPE_POWER = ABT_POWER,
	    ABILITY_TYPE_STAMINA = ABT_SPIRIT,
	    ABT_CHARACTER = 7,
	    CONTROL = ABT_CONTROL,
	    COUNT = ABT_MAX,
	    Control = ABT_CONTROL,
	    IMPACT = ABT_IMPACT,
	    Impact = ABT_IMPACT,
	    MAX_ABILITY_COUNT = ABT_MAX,
	    MAX_COUNT = 10,
	    SHOT_GUAGE_NICESHOT = 11,
	    Spin = 12,
	    St = 13,
	    Str = 14,
	    eABILITY_TYPE_ACCURACY = 15,
	    eABILITY_TYPE_POWER = ABT_POWER,
	}

	public enum eACK_CODE
	{
	    /// <summary>
	    /// ACK_FAIL is 0, so a zero or unset code reads as failure and only 1 is success.
	    /// </summary>
	    ACK_FAIL,
	    ACK_OK,
	}

	public enum eATTACH_ITEM_TYPE
	{
		/// <summary>
		/// The core kinds run from NONE 0 to PACKAGE 10, and the explicit ones continue from 11 to
		/// 25 without gaps. ATTACH_ITEM_TYPE_GP and eATTACH_ITEM_TYPE_GP only rename 5, and
		/// eATTACH_ITEM_TYPE_HEART only renames 7.
		/// </summary>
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
		ATTACH_ITEM_TYPE_CASH = 11,
		ATTACH_ITEM_TYPE_DRINK = 12,
		ATTACH_ITEM_TYPE_GOLD = 13,
		ATTACH_ITEM_TYPE_GP = ATTACH_GP,
		NONE = ATTACH_NONE,
		REWARD_EMBLEM = 14,
		REWARD_EXPENSION = 15,
		REWARD_ITEM = 16,
		REWARD_MONEY_CASH = 17,
		REWARD_MONEY_COIN = 18,
		REWARD_MONEY_GOLD = 19,
		REWARD_MONEY_HEART = 20,
		REWARD_PACKAGE = 21,
		REWARD_TROPHY = 22,
		/// <summary>
		/// This is 23, a different value from ATTACH_ITEM_TYPE_CASH 11 despite the similar name.
		/// </summary>
		eATTACH_ITEM_TYPE_CASH = 23,
		eATTACH_ITEM_TYPE_GP = ATTACH_GP,
		eATTACH_ITEM_TYPE_HEART = ATTACH_HEART,
		eATTACH_ITEM_TYPE_PROF_EXP = 24,
		COMBINE_SHOP = 25,		// combined-shop goods: itemId is the goods id
	}

	public enum eBASE_BODY_TYPE
	{
	    /// <summary>
	    /// Four body parts, 0 to 3; BODY_MAX 4 sizes an array of them.
	    /// </summary>
	    BODY_FACE_TYPE,
	    BODY_FACE_SKIN,
	    BODY_HAIR_TYPE,
	    BODY_HAIR_SKIN,
	    BODY_MAX,
	}

	public enum eBILLING_SERVICE_TYPE
	{
		/// <summary>
		/// Services are numbered in order from BILLING_NONE 0 to BILLING_GOOGLE_PLAY_INTERNAL 17.
		/// BILLING_MAX 18 is their count, and eBILLING_SERVICE_TYPE_COUNT repeats it.
		/// </summary>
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
		/// <summary>
		/// BILLING_SERVICE_NORMAL 19 and REAL_SERVICE 24 sit above the count. Among the lowercase
		/// aliases, billing_mobiipayouth maps to BILLING_NONE, 0.
		/// </summary>
		BILLING_SERVICE_NORMAL = 19,
		GOOGLE = BILLING_GOOGLE_PLAY,
		NONE = BILLING_NONE,
		REAL_SERVICE = 24,
		billing_apple = BILLING_APPLE_APPSTORE,
		billing_google = BILLING_GOOGLE_PLAY,
		billing_kcarrier = BILLING_T_STORE,
		billing_kqhuben = BILLING_UPLUS_APPMARKET,
		billing_lebi = BILLING_LEBI,
		billing_mobiipayouth = BILLING_NONE,
		billing_samsung = BILLING_SAMSUNG_APPS,
		eBILLING_SERVICE_TYPE_ANDROID_GLOBAL = BILLING_GOOGLE_PLAY,
		eBILLING_SERVICE_TYPE_COUNT = BILLING_MAX,
		eBILLING_SERVICE_TYPE_IOS_GLOBAL = BILLING_APPLE_APPSTORE,
		eBILLING_SERVICE_TYPE_LEBI_CHINA = BILLING_LEBI_CHINA,
		eBILLING_SERVICE_TYPE_LEBI_GLOBAL = BILLING_LEBI,
		eBILLING_SERVICE_TYPE_OLLEH = BILLING_OLLEH_MARKET,
		eBILLING_SERVICE_TYPE_SAMSUNG = BILLING_SAMSUNG_APPS,
		eBILLING_SERVICE_TYPE_TSTORE = BILLING_T_STORE,
		/// <summary>
		/// eCASH_BILLING is 37, so the product kinds after it take 38, 39 and 40.
		/// </summary>
		eCASH_BILLING = 37,
		// the kinds of product InAppScript.InitStore offers the store; no row of the in-app table is one
		BUY_CASH, PLAY_PASS, GROWTH_UP,
	}

	public enum eBIND_CHOICE
	{
	    /// <summary>
	    /// BIND_BEFORE is 0 and BIND_CURRENT 1, and BIND_MAX 2 counts those two; NEW 3 and OLD 4
	    /// lie beyond the count.
	    /// </summary>
	    BIND_BEFORE,
	    BIND_CURRENT,
	    BIND_MAX,
	    eBIND_CHOICE_NEW = 3,
	    eBIND_CHOICE_OLD = 4,
	}

	public enum eBOAST_TYPE
	{
	    /// <summary>
	    /// The four boast kinds, 0 to 3, appear in the same order in eGAIN_TYPE at 22 to 25. A
	    /// boast's gain type is therefore 22 plus its value, so BOAST_GRADE 2 gives
	    /// GAIN_TYPE_BOAST_GRADE 24.
	    /// </summary>
	    BOAST_INVITATION,
	    BOAST_HOLINONE,
	    BOAST_GRADE,
	    BOAST_NEWRECORD,
		BOAST_MAX,
	    GRADE = BOAST_GRADE,
	    HOLE = 5,
	    MULLIGAN = 6,
	    eBOAST_TYPE_LOBBY = 7,
	    eGAME_INVITE = 8,
	    eGAME_NOTIFICATION = 9,
	    eGAME_REST = 10,
	}

	public enum eBONUS_TIME
	{
	    /// <summary>
	    /// BONUS_NONE 0 is what an unset value reads as.
	    /// </summary>
	    BONUS_NONE,
	    BONUS_INTIME,
	    BONUS_TIMEOUT
	}

	public enum eCELE_REWARD_TYPE
	{
	    /// <summary>
	    /// HEART is 3 here but 5 in eEVENT_BAR_REWARD_TYPE, so the two reward enums can't be cast
	    /// into each other.
	    /// </summary>
	    eCELE_REWARD_NONE,
	    eCELE_REWARD_GP,
	    eCELE_REWARD_STAR,
	    eCELE_REWARD_HEART,
	}

	public enum eCHANCE_DROP_TYPE
	{
	    /// <summary>
	    /// GP 0, SP 1, CHIP 2 and HEART 3 have the same values as MONEY_TYPE_GP to MONEY_TYPE_HEART
	    /// in eMONEY_TYPE, and ITEM is 4. The COSTTYPE and later members carry explicit values from
	    /// 5 to 15.
	    /// </summary>
	    CHANCE_DROP_TYPE_GP,
	    CHANCE_DROP_TYPE_SP,
	    CHANCE_DROP_TYPE_CHIP,
	    CHANCE_DROP_TYPE_HEART,
	    CHANCE_DROP_TYPE_ITEM,
	    COSTTYPE_COIN = 5,
	    COSTTYPE_DROP_ALL = 6,
	    COSTTYPE_FEVER = 7,
	    COSTTYPE_GP = 8,
	    COSTTYPE_HEART = 9,
	    COSTTYPE_HOLE = 10,
	    COSTTYPE_ITEM = 11,
	    COSTTYPE_SP = 12,
	    COSTTYPE_VIP = 13,
	    DTYPE_ONE_SINGLE = 14,
	    GAMBLE_MATCH_BOX = 15,
	}

	public enum eCHAR_GRADE
	{
	    /// <summary>
	    /// Grades climb from BEGINNER 1 to WORLD_PRO_A 14, with each of the three pro tiers ordered
	    /// C, B, A, so a larger value in this run is a higher grade. CHAR_ALL 0 sits below them.
	    /// CHAR_GRADE_MAX 15 is also CHAR_NONE, NONE and CHAR_GRADE_NONE, so a loop that stops
	    /// before MAX never reaches the none value.
	    /// </summary>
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
		CHAR_NONE = CHAR_GRADE_MAX,
	    AMATEUR = CHAR_AMATEUR,
	    /// <summary>
	    /// The explicit values from 16 to 63 all lie above CHAR_GRADE_MAX 15, outside the 0 to 14
	    /// run.
	    /// </summary>
	    B0 = 16,
	    BRONZE = 17,
	    CG_MASTER = 18,
	    CG_MASTER_SEMIPRO = 19,
	    CG_NATIONAL = 20,
	    CG_NATIONAL_SEMIPRO = 21,
	    CG_PRO = 22,
	    CG_WORLD = 23,
	    CG_WORLD_SEMIPRO = 24,
	    CHAR_ECIEl = 25,
	    CHAR_FRESHMAN = 26,
	    CHAR_GRADE_BEGIN = 27,
	    CHAR_GRADE_NONE = CHAR_NONE,
	    CHAR_GRADE_PRO = CHAR_PRO,
	    CHAR_GRADE_VIP = 28,
	    CHAR_GRADE_ZERO = 29,
	    CHAR_LEGEND = 30,
	    CHAR_MAX = 31,
	    CHAR_TOUR_LEVEL_10 = 32,
	    CHAR_TOUR_LEVEL_11 = 33,
	    CHAR_TOUR_LEVEL_4 = 34,
	    CHAR_TOUR_LEVEL_5 = 35,
	    CHAR_TOUR_LEVEL_6 = 36,
	    CHAR_TOUR_LEVEL_7 = 37,
	    CHAR_TOUR_LEVEL_8 = 38,
	    CHAR_TOUR_LEVEL_9 = 39,
	    COMMON = 40,
	    DIAMOND = 41,
	    GOLD = 42,
	    GRADE_AMATURE = 43,
	    GRADE_AMATURE_PLUS = 44,
	    GRADE_BEGINNER = 45,
	    GRADE_BRONZE = 46,
	    GRADE_CADDIE = 47,
	    GRADE_CHAMPION = 48,
	    GRADE_GOLD = 49,
	    GRADE_NONE = 50,
	    GRADE_PROFESSIONAL = 51,
	    GRADE_PROTUR = 52,
	    GRADE_PROXY = 53,
	    GRADE_PROXY_PLUS = 54,
	    GRADE_RETIRE = 55,
	    GRADE_ROOKIE = 56,
	    GRADE_SILVER = 57,
	    JUNIOR = CHAR_JUNIOR,
	    MAX = 58,
	    NATIONAL_PRO_B = CHAR_NATIONAL_PRO_B,
	    NONE = CHAR_NONE,
	    NonB = 59,
	    PLATINUM = 60,
	    PRO = CHAR_PRO,
	    Professional = 61,
	    SILVER = 62,
	    eCHAR_M = 63,
	}

	public enum eCHAR_NUMBER
	{
	    /// <summary>
	    /// NONE_CHAR 0 means no character, the three characters are 1 to 3 and MAX_CHAR is 4. An
	    /// array indexed directly by these needs four slots.
	    /// </summary>
	    NONE_CHAR,
	    EVE_CHAR,
	    DAVID_CHAR,
	    CHLOE_CHAR,
	    MAX_CHAR,
	}

	public enum eCLIENT_INTERFACE_NOT
	{
		/// <summary>
		/// Numbering starts at 3000, so LOG is 3001 and INTERFACE_NOT_ is 3005. This range is apart
		/// from eINTER_ERR_CODE's 500 to 509 and from the small values of the other enums.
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
		/// <summary>
		/// Woods 1W to 5W are 0 to 4, irons 3I to 9I are 5 to 11, PW, AW and SW are 12 to 14, WL,
		/// WM and WS are 15 to 17, and putters are 18 to 20. MAX_CLUB_TYPE is therefore 21, and
		/// each group is a contiguous range. The named clubs from 22 to 40 come after it.
		/// </summary>
		CLUB_1W,
	    CLUB_2W,
	    CLUB_3W,
	    CLUB_4W,
	    CLUB_5W,

	    // 3번
	    CLUB_3I,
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
		BLUE_3_WOOD = 22,
		BLUE_4_UTILITY = 23,
		BLUE_4_WOOD = 24,
		BLUE_5_IRON = 25,
		BLUE_5_UTILITY = 26,
		BLUE_6_IRON = 27,
		BLUE_7_IRON = 28,
		BLUE_8_IRON = 29,
		BLUE_9_IRON = 30,
		BLUE_A_IRON = 31,
		BLUE_DRIVER = 32,
		BLUE_G_IRON = 33,
		BLUE_LAW_WEDGE = 34,
		BLUE_P_IRON = 35,
		BLUE_S_WEDGE = 36,
		CHRONO_BOOMER = 37,
		GOLDEN = 38,
		SPECIAL_DRIVER = 39,
		UNBELIEVABLE = 40,
	}

	public enum eCOMPENSATION_TYPE
	{
		/// <summary>
		/// Outcomes run from 0 to 22, with MAX_COMPENSATION_TYPE 23 as the count. An entry inserted
		/// mid-list would renumber every later one, for example SKINS from 21.
		/// </summary>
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
	    /// <summary>
	    /// A separate enum from eCOMPENSATION_TYPE above, one letter apart: NONE 0, GP 1, CHIP 2,
	    /// DRINK 3, SP 4.
	    /// </summary>
	    CONPENSATION_NONE,
	    CONPENSATION_GP,
	    CONPENSATION_CHIP,
	    CONPENSATION_DRINK,
	    CONPENSATION_SP,
	}

	public enum eENCHANT_EXPANSION_MODE
	{
	    /// <summary>
	    /// FEE_MODE 0 and EXPANSION_MODE 1 are the implicit pair; NORMAL 2 onward are explicit.
	    /// </summary>
	    ENCHANT_FEE_MODE,
	    ENCHANT_EXPANSION_MODE,
	    NORMAL = 2,
	    eENCHANT_EXPANSION_MODE_GAME = 3,
	    eENCHANT_EXPANSION_MODE_PACK = 4,
	}

	public enum eENCHANT_EXPANSION_TYPE
	{
	    /// <summary>
	    /// TRYMAX 0 and RANKMAX 1 are implicit; KIT 2 to 4 are explicit.
	    /// </summary>
	    ENCHANT_TRYMAX_EXPANSION_TYPE,
	    ENCHANT_RANKMAX_EXPANSION_TYPE,
	    KIT = 2,
	    eENCHANT_EXPANSION_TYPE_TRY = 3,
	    eENCHANT_EXPANSION__ENCHANTTRY = 4,
	}

	public enum eEQ_CLUB_TYPE
	{
	    /// <summary>
	    /// Five club slots, 0 to 4, are followed by their covers, 5 to 9, in the same order. A
	    /// cover is its club plus EQ_CLUB_MAX 5, so EQ_IRON 2 gives EQ_IRON_COVER 7.
	    /// EQ_CLUB_COVER_MAX 10 is the full count.
	    /// </summary>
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
	    EQ_CLUB_MAX = EQ_DRIVER_COVER,
		EQ_CLUB_COVER_MAX = EQ_TOTALCLUB_MAX,
	    /// <summary>
	    /// From 11 on, the explicit values and aliases add no slots. Aliases such as PUTTER, Putter
	    /// and EQ_CLUB_TYPE_PUTTER are all 3.
	    /// </summary>
	    CLUB_PUTTER = 11,
	    DRIVER = EQ_DRIVER,
	    ECT_PUTTER = 12,
	    EQ_CLUB_TYPE_HYBRID = 13,
	    EQ_CLUB_TYPE_IRON = EQ_IRON,
	    EQ_CLUB_TYPE_PUTTER = EQ_PUTTER,
	    EQ_CLUB_TYPE_WEDGE = EQ_WEDGE,
	    EQ_CLUB_TYPE_WOOD = 14,
	    ETC_3 = 15,
	    GROUP_DRIVER = 16,
	    GROUP_IRON = 17,
	    GROUP_MAX = 18,
	    GROUP_SPECIAL = 19,
	    GROUP_WEDGE = 20,
	    GROUP_WOOD = 21,
	    IRON = EQ_IRON,
	    PT = 22,
	    PUTTER = EQ_PUTTER,
	    Putter = EQ_PUTTER,
	    SAND = 23,
	    WEDGE = EQ_WEDGE,
	    WOOD = 24,
	    WOODIRON = 25,
	    eEQ_CLUB_TYPE_PUTTER = EQ_PUTTER,
	}

	public enum eEQ_FASHION_TYPE
	{
	    /// <summary>
	    /// EQ_NONE is -1, so no slot can't be mistaken for slot 0. The five slots run from CLOTHES
	    /// 0 to SUNGLASS 4, and EQ_TOTALFASHION_MAX 5 is their count. A default field of this type
	    /// reads as EQ_CLOTHES, not EQ_NONE.
	    /// </summary>
	    EQ_NONE = -1,
	    EQ_CLOTHES,
	    EQ_HAND,
	    EQ_SHOES,
	    EQ_HEAD,
	    EQ_SUNGLASS,
	    EQ_TOTALFASHION_MAX,
	    BODY = 6,
	    EQ_CAP = 7,
	    EQ_FASHION_CAP = 8,
	    EQ_FASHION_CAPS = 9,
	    EQ_FASHION_GLOVE = 10,
	    EQ_FASHION_JACKET = 11,
	    EQ_FASHION_QUICK = 12,
	    EQ_FASHION_SHOES = 13,
	    EQ_NECKLACES = 14,
	    GLOVE = 15,
	    HAT = 16,
	    SHOES = EQ_SHOES,
	    VISOR = 17,
	}

	public enum eEQ_USE_TYPE
	{
		/// <summary>
		/// EQ_PIN is 0 and EQ_BALL 1. EQ_RELEASE is 255, the largest value a byte can hold, so all
		/// three fit in one byte.
		/// </summary>
		EQ_PIN,
	    EQ_BALL,
	    EQ_RELEASE = 255,
	}

	public enum eETCITEM_TYPE
	{
	    /// <summary>
	    /// Types run from 0 to 13, with ETC_TYPEMAX 14 as the count; the explicit entries start at
	    /// 15.
	    /// </summary>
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
	    BONUS_HEART = 15,
	    BUFF = 16,
	    ETCITEM_TYPE_EXP = 17,
	    ETCITEM_TYPE_GP = 18,
	    ETCITEM_TYPE_LIFE = 19,
	    GP_POINT_BONUS = 20,
	    INFINITE_BUFF = 21,
	    INFI_DISTANCELASER = 22,
	    INFI_FALLING = 23,
	    INFI_INITIALTIME = 24,
	    INFI_REMOCON = 25,
	    INFI_WINDMETER = 26,
	    LINK_GP_POINT_BONUS = 27,
	    LINK_MILE_POINT_BONUS = 28,
	    MAX_COUNT = 29,
	    MILE_POINT_BONUS = 30,
	    NOHEART = ETC_NOHEART,
	    PASSIVE_VIP = 31,
	    PRECIOUS = 32,
	}

	public enum eEVENT_BAR_REWARD_TYPE
	{
	    /// <summary>
	    /// STAR 2 comes before GP 3 here, the reverse of eCELE_REWARD_TYPE, where GP is 1 and STAR
	    /// is 2.
	    /// </summary>
	    EVENT_BAR_REWARD_NONE,
	    EVENT_BAR_REWARD_ITEM,
	    EVENT_BAR_REWARD_STAR,
	    EVENT_BAR_REWARD_GP,
	    EVENT_BAR_REWARD_CHIP,
	    EVENT_BAR_REWARD_HEART,
	}

	public enum eEVENT_BUFF_DAY
	{
		/// <summary>
		/// SUN 0 to SAT 6 follow System.DayOfWeek (Sunday 0 to Saturday 6), so casting
		/// DateTime.Now.DayOfWeek gives the matching day. ALL 7, WEEKDAY 8 and WEEKEND 9 never come
		/// from that cast and must be matched separately.
		/// </summary>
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
		/// NONE is 9999 rather than 0, so 0 means STROKE. STROKE 0 to PVP1 3 equal GAME_MODE_STROKE
		/// to GAME_MODE_PVP1 in eGAME_MODE_. There, 4 is MAX_GAME_MODE and 5 is
		/// CAREER_MATCH_ADVANCED, so CHANCE and ENCHANT have no counterpart.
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
		/// NONE is 9999 and SINGLE starts at 1, so 0 is no member. SINGLE 1 to MULTI 4 equal
		/// eGAME_TYPE's SINGLE to MULTI. CHANCE 5 falls on GAME_TYPE_MAX there, and ENCHANT 6 lies
		/// past it.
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
		/// <summary>
		/// Groups run from 0 to 5; EVENT_GROUP_MAX 6 is the count.
		/// </summary>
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
		/// Values are explicit and spaced, with unlisted gaps such as 12 to 14; NORMAL 31 to LEGEND
		/// 35 and ENCHANT_GENERAL 41 to SAFE 43 count up by one. UNIQUE 33 comes before RARE 34
		/// here, while eITEM_RANK has RARE 2 before UNIQUE 3. So 31 plus a rank matches only
		/// NORMAL, ADVANCED and LEGEND (31 + 4 = 35).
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
	    /// The two friend-benefit enums share one numbering. Group 1 holds 1 and 2 and group 2
	    /// starts at 3, so no value appears in both, and FRIEND_BENEFIT_MAX 7 is one past the last
	    /// of either.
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
	    /// <summary>
	    /// ONE_SIDE 0 to RECOMMAND 3; there is no count member.
	    /// </summary>
	    FRIEND_ONE_SIDE,
	    FRIEND_BOTH_SIDE,
	    FRIEND_REQUEST,
	    FRIEND_RECOMMAND,
	}

	public enum eGAIN_TYPE
	{
		/// <summary>
		/// Sources run from 0 to 33 in order, with GAIN_TYPE_MAX 34. The four boast sources are 22
		/// to 25, matching eBOAST_TYPE's order, and the lucky-box ones are 29 to 32.
		/// </summary>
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
	    /// <summary>
	    /// The four base modes are 0 to 3, with MAX_GAME_MODE 4 as their count, the same values
	    /// eEVENT_BUFF_GAMEMODE uses. GAME_MODE_MAX is a different member worth 14, and the
	    /// explicit modes run on from 5 to 61.
	    /// </summary>
	    GAME_MODE_STROKE,
	    GAME_MODE_CONVENTION,
	    GAME_MODE_TRESPASS,
	    GAME_MODE_PVP1,
	    MAX_GAME_MODE,
	    CAREER_MATCH_ADVANCED = 5,
	    CAREER_MATCH_MANAGER = 6,
	    CAREER_MATCH_NORMAL = 7,
	    CUSTOM_MATCH_MASTER = 8,
	    CUSTOM_MATCH_PRO = 9,
	    CUSTOM_MATCH_WORLD = 10,
	    FOURBALL = 11,
	    GAMBLE = 12,
	    GAME_MATCH = 13,
	    GAME_MODE_MAX = 14,
	    GAME_MODE_PVPCROWN = 15,
	    GAME_MODE_PVP_CHANGE = 16,
	    GAME_MODE_SKINS_SELECT_MATCH = 17,
	    GAME_MODE_SKINS_SELECT_STROKE = 18,
	    GAME_MODE_SPECIALCUP_MATCH = 19,
	    GAME_MODE_SPECIALCUP_STOKE = 20,
	    GAME_MODE_SPECIAL_SKINS_SELECT_MATCH = 21,
	    GAME_MODE_SPECIAL_SKINS_SELECT_STROKE = 22,
	    GAME_WORLDCHAMP = 23,
	    GM_INDIVIDUATION = 24,
	    GM_RANDOMMATCH = 25,
	    GM_SPEED = 26,
	    MODE_EVENT = 27,
	    MODE_GAMBLEMATCH = 28,
	    MODE_MATCH_WIN_2 = 29,
	    MODE_MATCH_WIN_3 = 30,
	    MODE_MISSION = 31,
	    MODE_PVPMATCH = 32,
	    MODE_PVPTOURNAMENTMATCH = 33,
	    MODE_STANDARD = 34,
	    MODE_TEAM_MATCH = 35,
	    MODE_TEAM_STROKE = 36,
	    MODE_TEAM_WIN_2 = 37,
	    ONE_VS_ONE = 38,
	    PRACTICE = 39,
	    PUTTING_GUILD_WAR = 40,
	    PVP = 41,
	    RANK_MATCH_NORMAL = 42,
	    RANK_MATCH_RATING = 43,
	    ROUND2_16_MATCH = 44,
	    ROUND2_16_MATCH_BETTING = 45,
	    ROUND2_4_MATCH = 46,
	    ROUND2_4_MATCH_BETTING = 47,
	    ROUND2_8_MATCH = 48,
	    ROUND2_8_MATCH_BETTING = 49,
	    SPECIAL_MATCH = 50,
	    TOURN_FOURBALL = 51,
	    eGAME_MODE_EXTRA = 52,
	    eGAME_MODE_SINGLE = 53,
	    eGAME_MODE__STANDARD = 54,
	    eGM_NEAR_PIN = 55,
	    CUSTOMCONPETITION_SCALE = 56,
	    CUSTOMCONPETITION_TEAM = 57,
	    EVENT = 58,
	    GAME_MODE_SPECIAL_GRANDCHAMPIONSHIP = 59,
	    GAME_MODE_SPECIAL_NEARPIN = 60,
	    PVPTOURNAMENT = 61,
	    GAME_MODE_BASIC = GAME_MODE_STROKE,	// the single stroke round the basic/friend tournaments play
	    GAME_MODE_EVENT = MODE_EVENT, GAME_MODE_GAMBLEMATCH = MODE_GAMBLEMATCH, GAME_MODE_PVPMATCH = MODE_PVPMATCH, GAME_MODE_PVPTOURNAMENTMATCH = MODE_PVPTOURNAMENTMATCH, GAME_MODE_WORLDCHAMP = GAME_WORLDCHAMP,	// the data's (Mode) spellings
	}

	public enum eGAME_TYPE
	{
	    /// <summary>
	    /// GAME_TYPE_NONE is 0, so SINGLE to MULTI are 1 to 4 and GAME_TYPE_MAX 5 is one past them.
	    /// An array sized by it has slot 0 for NONE.
	    /// </summary>
	    GAME_TYPE_NONE,
	    GAME_TYPE_SINGLE,
	    GAME_TYPE_FRIEND,
	    GAME_TYPE_USER_AI,
	    GAME_TYPE_MULTI,
	    GAME_TYPE_MAX,
	}

	public enum eHANDICAP_TYPE
	{
		/// <summary>
		/// SCRATCH is 0 and HANDICAP 1; MAX 2 counts both.
		/// </summary>
		SCRATCH_TYPE,
		HANDICAP_TYPE,
		MAX_HANDICAP_TYPE,
	}

	public enum eHISTORYSTATUS
	{
		/// <summary>
		/// PLAYING 0 is the default; the other states are 1 to 3.
		/// </summary>
		HISTORY_PLAYING,
		HISTORY_HOLEIN,
		HISTORY_CUTOFF,		// 컷오프 된 상황
		HISTORY_DOUBLEPAR,			// 더블파 이상인 상황
	}

	//CPsResult
	public enum eHOLE_RESULT
	{
		/// <summary>
		/// NOTPLAY is 0, followed by placings FIRST_ 1 to TENTH_ 10. WINNER, LOSE, DRAW, NON_PLAY
		/// and HOLEIN reuse 1 to 5, so a value of 2 means both SECOND_ and LOSE, and only context
		/// tells them apart. The codes from CUTOFF 100 to WIN_OPPONENT 111 sit above every placing.
		/// </summary>
		NOTPLAY,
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
		HOLE_LOSE = 101,
		HOLE_WIN = 102,
		PHR_DRAW = 103,
		PHR_FAILED = 104,
		PHR_SUCCESS = 105,
		RESULT_FINISH = 106,
		RESULT_NONE = 107,
		RESULT_WIN = 108,
		WIN = 109,
		WIN_ME = 110,
		WIN_OPPONENT = 111,
	}

	//CPsTrespass::calcTime
	public enum eHOLE_TIME_TYPE
	{
	    /// <summary>
	    /// Six choices, 0 to 5, with HOLE_TIME_MAX 6. The enum holds only indexes, not seconds, and
	    /// SECRET 7 sits past the count.
	    /// </summary>
	    HOLE_TIME_30SEC,
	    HOLE_TIME_35SEC,
	    HOLE_TIME_40SEC,
	    HOLE_TIME_45SEC,
	    HOLE_TIME_60SEC,
	    HOLE_TIME_90SEC,
	    HOLE_TIME_MAX,
	    SECRET = 7,
	}

	//error chocie
	public enum eINTER_ERR_CODE
	{
	    /// <summary>
	    /// Ten codes from 500 to 509 in order, so ERR_n is 500 + n.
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
	    /// <summary>
	    /// Effects run from eST_UP 0 to eHALLOWEEN_EVENT_BALL 37 in line order, then explicit
	    /// values start at 38. The number-named aliases agree with their targets: IEFT8 is
	    /// eBACKSPIN_UP 8, _31 is eBONUS_UP 31 and IEFT37 is eHALLOWEEN_EVENT_BALL 37.
	    /// </summary>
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

		/// <summary>
		/// eEXP_UP 23, eGP_UP 24 and ePICS_UP 25 share names with ETC_EXP_UP 1, ETC_GP_UP 2 and
		/// ETC_PICS_UP 3 in eETCITEM_TYPE but not their values. Casting between the two enums
		/// therefore changes the meaning.
		/// </summary>
		eEXP_UP,						//경험치
		eGP_UP,							//gp
	    ePICS_UP,						//칩
	    eCONSUME,						//콘수머 상품

	    eNOMARK,						// 출판사로고 생략 효과

	    eNOHEART,						//하트소모시 면제

	    eLEVEL,							// 레벨업 시 GP 보상

		/// <summary>
		/// eIMP_MAX is 30 and more effects follow it, so it is not a count of this enum.
		/// </summary>
		eIMP_MAX,				
	    eBONUS_UP,						// 보상 보너스
	    ePLAY_FREE,						// 용품 - 플레이 비용 무료
	    eMIN_LEVEL,						// 최소 레벨

		eVIP,							// 유료VIP
		eDOUBLE,						// 보너스 누적

		eCHANCE_FREE,					// 찬스라운딩 초대받은 유저
	    eHALLOWEEN_EVENT_BALL, // 할로윈 이벤트 공
	    CLUB_MEMBER_SHIP = 38,
	    CONTROLLBLIND = 39,
	    DRIVE_FORBID = 40,
	    EFFECT_BUFF_MEMBERSHIP = 41,
	    /// <summary>
	    /// Aliases such as EFFECT_ENCHANT_FEE_SALE and eITEM_EFFECT_TYPE_ENCHANT_SALE (both 12) or
	    /// the success-rate names (22) add no values.
	    /// </summary>
	    EFFECT_ENCHANT_FEE_SALE = eENCHANT_FEE_SALE,
	    EFFECT_ENCHANT_PERMISSION = eENCHANT_PERMISSION,
	    EFFECT_ENCHANT_SUCCESS_UP = eENCHANT_SUCCESS_UP,
	    EFFECT_TOURNAMENT_SWING = 45,
	    ENCHANT_CHANGE_PERSENT = 46,
	    ENCHANT_RECIPE = 47,
	    ENCHANT_SUCCESS_RATE_UP = eENCHANT_SUCCESS_UP,
	    EQUIP_CHECK_ITEM = 49,
	    FREE = ePLAY_FREE,
	    GOD_LEVEL_SPEED = 51,
	    GPPLUSADD = eGP_UP,
	    HEART_BONUS = 53,
	    IEFT37 = eHALLOWEEN_EVENT_BALL,
	    IEFT8 = eBACKSPIN_UP,
	    IET_ACCURACY_UP = 56,
	    IET_DIST_UP = eDIST_UP,
	    IET_MULLIGAN_DONE = 58,
	    IET_MULLIGAN_DONE2 = 59,
	    IET_POWER_GUIDE = 60,
	    IET_PUTTING_GUIDE = ePUT_GUIDE,
	    IET_SHOT_GUIDE = 62,
	    IET_T_SHOT_UP = 63,
	    IMPACTZONETIME = 64,
	    ITEMEFFECT_ADD_SKILL_EXP_PRO = 65,
	    ITEMEFFECT_ADD_SKILL_POINT = 66,
	    ITEMEFFECT_ATTR_LIMIT = 67,
	    ITEMEFFECT_EQUIP_LEVELUP = 68,
	    ITEM_EFFECT_NONE = 69,
	    ITEM_NICE_GAUGE_RATE = 70,
	    ITEM_PERFECT_GAUGE_RATE = 71,
	    ITEM_SPEED_CHARGE_CTL = 72,
	    NO_HEART = eNOHEART,
	    PERFECTZONETIME = 74,
	    PLAYER_LEVEL = 75,
	    PLAYER_MIN_LEVEL = 76,
	    REPLAT_SHOT = 77,
	    SHOT_DIR_RANGE = 78,
	    USE_ETCITEM_GET_FIX_PROB = 79,
	    USE_ETCITEM_GET_PICS = 80,
	    _31 = eBONUS_UP,
	    _41 = 82,
	    eITEM_EFFECT_TYPE_DOUBLE_SCORE = eDOUBLE,
	    eITEM_EFFECT_TYPE_ENCHANT_PREMISSION = eENCHANT_PERMISSION,
	    eITEM_EFFECT_TYPE_ENCHANT_SALE = eENCHANT_FEE_SALE,
	    eITEM_EFFECT_TYPE_ENCHANT_SUCCESS_RATE_UP = eENCHANT_SUCCESS_UP,
	}

	//TTBase
	public enum eITEM_RANK
	{
	    /// <summary>
	    /// Ranks ascend from NORMAL 0 to ULTIMATE 5, so comparing values compares rank; RANK_COUNT
	    /// 6 sizes per-rank arrays.
	    /// </summary>
	    NORMAL_RANK,
	    ADVANCED_RANK,
	    RARE_RANK,
	    UNIQUE_RANK,
	    LEGEND_RANK,
	    /// <summary>
	    /// The top rank, above legend (the combine data's "no upper limit").
	    /// </summary>
	    ULTIMATE_RANK,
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
	    /// <summary>
	    /// The club cover, equipment like the club and the golf bag (callers name it as 5).
	    /// </summary>
	    ITEM_TYPE_CORVER,
		/// <summary>
		/// ITEM_TYPE_MAX 6 counts the kinds 0 to 5. ITEM_TYPE_FEE after it is 7, so a loop up to
		/// MAX never visits it.
		/// </summary>
		ITEM_TYPE_MAX,
	    /// <summary>
	    /// Marks a rank enchant paid with GP rather than an item kind.
	    /// </summary>
	    ITEM_TYPE_FEE,

	    // spellings parts of the client use for the same kinds
	    CLUB = ITEM_TYPE_CLUB, CLUBBASE = ITEM_TYPE_CLUB, EQUIP_CLUB = ITEM_TYPE_CLUB, E_CLUB = ITEM_TYPE_CLUB, ITEM_CLUB = ITEM_TYPE_CLUB,
	    /// <summary>
	    /// Every alias in this block equals one of the six kinds and none adds a value. A switch
	    /// can therefore list only one name per kind, since two aliases of the same value as case
	    /// labels don't compile.
	    /// </summary>
	    IT_CLUB = ITEM_TYPE_CLUB, PART_CLUB = ITEM_TYPE_CLUB, ITEM_TYPE_WEAPON = ITEM_TYPE_CLUB, WEAPON = ITEM_TYPE_CLUB, ARMOR = ITEM_TYPE_CLUB,
	    eITEM_TYPE_DRIVER = ITEM_TYPE_CLUB, eITEM_TYPE_CLUB = ITEM_TYPE_CLUB, HAT = ITEM_TYPE_CLUB, USINGITEM_GOLFCLUB_getCHARM = ITEM_TYPE_CLUB,
	    FASHION = ITEM_TYPE_FASHION, ITEM_TYPE_AVATAR = ITEM_TYPE_FASHION, ITEM_TYPE_PACKAGE = ITEM_TYPE_FASHION,
	    USE = ITEM_TYPE_USE, PART_USE = ITEM_TYPE_USE,
	    GOLFBAG = ITEM_TYPE_GOLFBAG, BAG = ITEM_TYPE_GOLFBAG, EQUIP_GOLFBAG = ITEM_TYPE_GOLFBAG, E_GOLF_BAG = ITEM_TYPE_GOLFBAG,
	    ITEM_GOLFBALLBAG = ITEM_TYPE_GOLFBAG, IT_GOLFBAG = ITEM_TYPE_GOLFBAG, PART_GOLFBAG = ITEM_TYPE_GOLFBAG, ITEM_TYPE_BAG = ITEM_TYPE_GOLFBAG,
	    ITEM_TYPE_ARMOUR = ITEM_TYPE_GOLFBAG, eITEM_TYPE_GOLFBAG = ITEM_TYPE_GOLFBAG, eITEM_TYPE_GOLF_BAG = ITEM_TYPE_GOLFBAG, BODY = ITEM_TYPE_GOLFBAG,
	    USINGITEM_GOLFCLUB_HEAD = ITEM_TYPE_GOLFBAG,
	    ETC = ITEM_TYPE_ETC, PART_ETC = ITEM_TYPE_ETC,
	    ITEM_TYPEMAX = ITEM_TYPE_MAX, ITEM_TYPE_COUNT = ITEM_TYPE_MAX,
	    COVER = ITEM_TYPE_CORVER, ITEM_TYPE_COVER = ITEM_TYPE_CORVER, EQUIP_COVER = ITEM_TYPE_CORVER, EQUIP_COVEREQUIPMENT = ITEM_TYPE_CORVER,
	    E_EXCHANGE = ITEM_TYPE_CORVER, IT_CADDDIE = ITEM_TYPE_CORVER, ITEM_CHARACTER = ITEM_TYPE_CORVER, PART_COVER = ITEM_TYPE_CORVER,
	    ITEM_TYPE_PET_EQUIP = ITEM_TYPE_CORVER, eITEM_TYPE_COVER = ITEM_TYPE_CORVER, UTENSIL = ITEM_TYPE_CORVER, USINGITEM_GOLFCLUB_DRIVER = ITEM_TYPE_CORVER,
	}

	public enum eLANGUAGE_CODE
	{
		/// <summary>
		/// The seven locales are 0 to 6 in the order KOR, JPN, ZHCN, ZHTW, ENG, FRN, GER, with
		/// LOCALE_MAX 7 as their count. BRAZIL 8 and the explicit codes up to 43 lie past it, and
		/// the many aliases reuse the seven.
		/// </summary>
		LOCALE_KOR = 0,
		LOCALE_JPN,
		LOCALE_ZHCN,
		LOCALE_ZHTW,
        LOCALE_ENG,
		LOCALE_FRN,
        LOCALE_GER,
		LOCALE_MAX,
		BRAZIL = 8,
		CHINESE = LOCALE_ZHCN,
		CHINESE_SIMPLE = LOCALE_ZHCN,
		CHINESE_TRADITIONAL = LOCALE_ZHTW,
		CN = LOCALE_ZHCN,
		CODE_ENGLISH = LOCALE_ENG,
		CODE_KOR = LOCALE_KOR,
		CODE_KR = LOCALE_KOR,
		CountryCode_KR = LOCALE_KOR,
		DF_LANGUAGE_CODE = 9,
		ENG = LOCALE_ENG,
		ENGLISH = LOCALE_ENG,
		ENGLISH_UK = 10,
		ETC1 = 11,
		ETC2 = 12,
		ETC3 = 13,
		ETC4 = 14,
		ETC5 = 15,
		ETC6 = 16,
		English = LOCALE_ENG,
		FRENCH = LOCALE_FRN,
		GERMAN = LOCALE_GER,
		GLOBAL = 17,
		INDONESIA = 18,
		JAPANESE = LOCALE_JPN,
		JP = LOCALE_JPN,
		K = LOCALE_KOR,
		KOREAN = LOCALE_KOR,
		KR = LOCALE_KOR,
		Korean = LOCALE_KOR,
		Korean_KorRep = 19,
		LANGUAGE_11 = 20,
		LANGUAGE_CODE_GLOBAL = 21,
		LANGUAGE_CODE_KO = LOCALE_KOR,
		LANGUAGE_CODE_KOR = LOCALE_KOR,
		LANGUAGE_CODE_MAX = LOCALE_MAX,
		LANGUAGE_CODE_NUM = LOCALE_MAX,
		LANGUAGE_ENG = LOCALE_ENG,
		LANGUAGE_ENGLISH = LOCALE_ENG,
		LANG_ENGLISH = LOCALE_ENG,
		LANG_KOR = LOCALE_KOR,
		LANG_UNDEFINE = 22,
		LAN_KR = 23,
		LC_KR = 24,
		LOCALE_ENGLISH_US = 25,
		MAX = LOCALE_MAX,
		/// <summary>
		/// NONE here is 26, not 0; the zero value is LOCALE_KOR, so an unset code reads as Korean.
		/// </summary>
		NONE = 26,
		NORMAL = 27,
		OPTION_ALL = 28,
		RUSSIAN = 29,
		THAI = 30,
		TW = LOCALE_ZHTW,
		US = 31,
		USA_CODE_US = 32,
		ZHCN = LOCALE_ZHCN,
		ZHS = LOCALE_ZHCN,
		ZHTW = LOCALE_ZHTW,
		_11 = 33,
		eLANGUAGE_CODE_CHINESE = 34,
		eLANGUAGE_CODE_END = 35,
		eLANGUAGE_CODE_KO = 36,
		eLANGUAGE_CODE_KOREA = 37,
		eLANGUAGE_CODE_KOREAN = 38,
		eLANGUAGE_CODE_LOCALTEXT = 39,
		eLANGUAGE_CODE_MAX = LOCALE_MAX,
		eLANGUAGE_EUROPE = 40,
		eLC_16 = 41,
		eLNAGUAGE_CODE_KO = 42,
		enum_LANGUAGE_SMPLIEFIED_CHINESE = 43,
	}

	public enum eMAIL_TYPE
	{
		/// <summary>
		/// Mail kinds run from 0 to 6 in order; there is no count member.
		/// </summary>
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
		/// Tiles run from 0 to 39 in order, with no count member. The _OB variants fill 20 to 31
		/// but aren't a fixed distance from their base tile (SEMIROUGH 4 maps to 20, STONEROAD 9 to
		/// 22), so pair them by name.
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
	    /// <summary>
	    /// GP 0, SP 1, CHIP 2 and HEART 3 come first, then the cash currencies by currency code
	    /// from USD 4 to TWD 11, and LEBI 12. CASH, STAR, MONEY_TYPE_CASH and the other star and
	    /// cash aliases all equal MONEY_TYPE_SP 1, and the explicit values start at 14.
	    /// </summary>
	    MONEY_TYPE_GP,
	    MONEY_TYPE_SP,
	    MONEY_TYPE_CHIP,
	    MONEY_TYPE_HEART,
	    MONEY_TYPE_CASH_USD,
		MONEY_TYPE_CASH_JPY,
		MONEY_TYPE_CASH_GBP,
		MONEY_TYPE_CASH_EUR,
		MONEY_TYPE_CASH_KRW,
		MONEY_TYPE_CASH_RUB,
		MONEY_TYPE_CASH_CNY,
		MONEY_TYPE_CASH_TWD,
		MONEY_TYPE_CASH_LEBI,
	    CASH = MONEY_TYPE_SP,
	    COIN = 14,
	    CREDIT = 15,
	    DRINK = 16,
	    ETC = 17,
	    ET_COIN = 18,
	    ET_DRINK = 19,
	    ET_GP_MONEY = 20,
	    ET_STAR = 21,
	    GOLD = MONEY_TYPE_GP,
	    GP = MONEY_TYPE_GP,
	    HEART = MONEY_TYPE_HEART,
	    /// <summary>
	    /// MAX 23, MONEY_TYPE_MAX 33 and eMONEY_TYPE_MAX 46 are three different values, and none is
	    /// the count of the thirteen members 0 to 12.
	    /// </summary>
	    MAX = 23,
	    MONEY = 24,
	    MONEY_COIN = 25,
	    MONEY_DRINK = 26,
	    MONEY_GOLD = MONEY_TYPE_GP,
	    MONEY_GP = MONEY_TYPE_GP,
	    MONEY_MILEAGE = 29,
	    MONEY_SP = MONEY_TYPE_SP,
	    MONEY_STAR = MONEY_TYPE_SP,
	    MONEY_TYPE_CASH = MONEY_TYPE_SP,
	    MONEY_TYPE_MAX = 33,
	    MONEY_TYPE_PERI = MONEY_TYPE_GP,
	    SMGOLD = 35,
	    SP = MONEY_TYPE_SP,
	    STAR = MONEY_TYPE_SP,
	    eMONEY_CHIP = MONEY_TYPE_CHIP,
	    eMONEY_GOLD = MONEY_TYPE_GP,
	    eMONEY_GOLD_STAR = 39,
	    eMONEY_GP = MONEY_TYPE_GP,
	    eMONEY_HEART = MONEY_TYPE_HEART,
	    eMONEY_STAR = MONEY_TYPE_SP,
	    eMONEY_TYPE_BARLEY = 43,
	    eMONEY_TYPE_CASH = MONEY_TYPE_SP,
	    eMONEY_TYPE_GOLD = MONEY_TYPE_GP,
	    eMONEY_TYPE_GP = MONEY_TYPE_GP,
	    eMONEY_TYPE_MAX = 46,
	    eMONEY_TYPE_STAR = MONEY_TYPE_SP,
	    eMONEY_TYPE__GP = MONEY_TYPE_GP,
	    eMONEY_TYPE__SP = MONEY_TYPE_SP,
	}
}

//----------------------------
