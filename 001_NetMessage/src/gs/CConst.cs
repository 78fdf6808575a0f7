/*
 * Holds the client's global tuning: version numbers, resource counts, camera, animation, gauge and
 * physics values, and per-club tables. It also maps model prefixes and terrain groups to enum
 * values. Most values are mutable public statics rather than constants, so the static initializers
 * fill them once and any code can overwrite them afterwards. C# runs static initializers in
 * textual order, so derived values such as the version string, the GUI scales and the swing times
 * must stay declared after the fields they read. A few members are properties that forward to
 * LocalizedMgr or CLevelData on each read.
 */
using gs;
using System.Collections.Generic;
using UnityEngine;

namespace gs
{
	public static class CConst
	{
		// Client Infomation
		public static uint CL_VERSION = 105022;
		public static uint CL_VERSION_BUILD = 22;
		// Version of the xml data bundle; the data that ships with the program is 0.
		public static int XML_VER = 0;
		/// <summary>
		/// Computed once from CL_VERSION: 105022 / 100000 = 1, (105022 / 1000) % 100 = 5 and 105022
		/// % 1000 = 22, giving "1.5.22". Assigning a new CL_VERSION later does not update this
		/// string.
		/// </summary>
		public static string CL_STR_VERSION_ = string.Format("{0:0}.{1:0}.{2:0}", CL_VERSION / 100000, (CL_VERSION / 1000) % 100, CL_VERSION % 1000);

		/// <summary>
		/// Built on every read because it pulls localized text from LocalizedMgr.
		/// </summary>
		public static string CL_STR_VERSION { get { return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_584") + CL_STR_VERSION_ + "(r" + XML_VER + ")"; } }

		/// <summary>
		/// Matches the two entries in AUTOSKILL_ORDER below.
		/// </summary>
		public const int AUTOSKILL_COUNT = 2; // 오토스킬 2개


		// Resource Management
		public static int MAX_HOLE_COUNT = 18;
		public static int MAX_HOLECUP_COUNT = 5;
		public static int MAX_TEE_COUNT = 5;
		public static int MAX_WAYPOINT_COUNT = 3;
		public static int[] HOLETIMEPERPAR = { 30, 35, 40, 45, 60, 90, 90 };

		public static int MAX_CREATE_CHAR_SKINCOLOR = 4;
		public static int MAX_CREATE_CHAR_HAIRCOLOR = 4;

		/// <summary>
		/// The dictionary below reads these eight prefixes by position, so reordering them changes
		/// which prefix maps to which FASHIONTYPE. This array must stay declared before the
		/// dictionary, which reads it during static initialization.
		/// </summary>
		public static string[] FASHIONTYPEMODELNAME = { "PA", "PB", "PC", "PD", "PE", "PF", "PX", "PY" };
		public static Dictionary<string, FASHIONTYPE> FASHIONTYPEDICTIONARY = new Dictionary<string, FASHIONTYPE>()
		{ { FASHIONTYPEMODELNAME[0], FASHIONTYPE.FT_HAIR }, { FASHIONTYPEMODELNAME[1], FASHIONTYPE.FT_FACE },{ FASHIONTYPEMODELNAME[2], FASHIONTYPE.FT_BODY },
			{ FASHIONTYPEMODELNAME[3], FASHIONTYPE.FT_HAND},{ FASHIONTYPEMODELNAME[4], FASHIONTYPE.FT_BODY2 },{ FASHIONTYPEMODELNAME[5], FASHIONTYPE.FT_SHOE },
			{ FASHIONTYPEMODELNAME[6], FASHIONTYPE.FT_CAP },{ FASHIONTYPEMODELNAME[7], FASHIONTYPE.FT_GLASS }};

		/// <summary>
		/// Five club groups, lined up with CLUBGROUPSTRING and the five-entry ANIMATION_ arrays
		/// below. Driver and Wood share the "PG" model prefix.
		/// </summary>
		public static string[] CLUBGROUPMODELNAME = { "PG", "PG", "PI", "PJ", "PK" };

		public static string[] CLUBGROUPSTRING = { "Driver", "Wood", "Iron", "Putter", "Wedge" };

		/// <summary>
		/// Sixteen club types. CLUBTYPESHORTSTRING, both CLUBANGLEAT tables, CLUBATTACKANGLE,
		/// CLUBMINDIST, CLUBMAXDIST and both CLUBSPEEDAT tables also hold sixteen entries in this
		/// same order, so adding or moving a club means changing every one of them.
		/// </summary>
		public static string[] CLUBTYPESTRING = { "Driver", "3 Wood", "5 Wood", "3 Iron", "4 Iron", "5 Iron", "6 Iron", "7 Iron", "8 Iron", "9 Iron", "Pitching Wedge", "Approaching Wedge", "Sand Wedge", "Long Putter", "Middle Putter", "Short Putter" };
		public static string[] CLUBTYPESHORTSTRING = { "1W", "3W", "5W", "3I", "4I", "5I", "6I", "7I", "8I", "9I", "PW", "AW", "SW", "LP", "MP", "SP" };

		public static string CLUBHEADOBJECTNAME = "CLUB_EFFC_DUMMY";

		public static int BALL_DEFAULTTEXTUREINDEX = 1;

		public static int TEEPIN_DEFAULTTEXTUREINDEX = 1;


		// Graphic
		public static int ORI_SCREEN_WIDTH = 1024;
		public static int ORI_SCREEN_HEIGHT = 768;
		/// <summary>
		/// Taken once from Screen.width when the static fields are initialized: a 2048-pixel-wide
		/// screen gives 2048 / 1024 = 2.0. A later resolution change is not picked up.
		/// </summary>
		public static float GUI_SCALE = ((float)Screen.width / (float)ORI_SCREEN_WIDTH);
		public static float GUI_VSCALE = ((float)Screen.height / (float)ORI_SCREEN_HEIGHT);
		public static float CAMERA_FOV_DISTRATIO = 1.46457f;
		public static float CAMERA_INTRO_TIME = 5.0f;
		public static float CAMERA_SHOTEND_TIME = 3.0f;
		public static float CAMERA_HOLEIN_TIME = 3.5f;
		public static float CAMERA_CEREMONY_TIME = 4.8f;
		public static float CAMERA_FADE_TIME = 0.4f;

		public static float CAMERA_FIXEDVIEW_LOOKATANGLE = -6.5f;
		public static float CAMERA_QUARTERVIEW_LOOKATANGLE = 0.0f;
		public static float NEWCAMERA_DRAG_SPRINGCONST = 0.5f;
		public static float NEWCAMERA_DEFAULTVIEW_ROTATE_SPEED = 1.0f;
		public static float NEWCAMERA_DEFAULTVIEW_PUTTROTATE_SPEED = 0.5f;
		public static float NEWCAMERA_DEFAULTVIEW_BOOM_SPEED = 0.8f;
		public static float NEWCAMERA_QUARTERVIEW_DOLLY_SPEED = 2.0f;
		public static float NEWCAMERA_QUARTERVIEW_BOOM_SPEED = 3.0f;
		public static float NEWCAMERA_QUARTERVIEW_MINTARGETDIST = 10.0f;
		public static float NEWCAMERA_QUARTERVIEW_MAXTARGETDIST = 300.0f;
		public static float NEWCAMERA_FIRSTVIEW_PUTTSLERP_SPEED = 0.02f;


		// Player Animation
		public static string[] ANIMATION_PARTIALNAME = { "@11Dstand01", "@13Istand01", "@23WStand", "@14Pstand01", "@12Dstand02",
			"@01Driver01", "@20LowDriver01", "@02IronS01", "@22HighIron01", "@04WShot01", "@19ChipShot01", "@25PitchShot01", "@03LongPutting01", 
			"@01Driver02", "@20LowDriver02", "@02IronS02", "@22HighIron02", "@04WShot02", "@19ChipShot02", "@25PitchShot02", "@03LongPutting02",
		"@05DBogey", "@06Bogey", "@07Par01", "@08Birdie", "@27Bird", "@09Albatross", "@15MissPutting", "@26Result", "@28Result01", "@28Result02",
		"@16Shop01", "@17Shop02", "@18Shop03"};

		public static float ANIMATION_UPSWING_SPEEDRATIO = 0.9f;

		public static float ANIMATION_DOWNSWING_SPEEDRATIO = 1f;

		public static float ANIMATION_UPSWINGCHIPSHOT_SPEEDRATIO = 1.3f;

		public static float ANIMATION_DOWNSWINGCHIPSHOT_SPEEDRATIO = 1f;

		public static float ANIMATION_FRAMERATE = 30f;

		/// <summary>
		/// Frame counts divided by ANIMATION_FRAMERATE: 25 / 30 ≈ 0.833, 34 / 30 ≈ 1.133 and 35 /
		/// 30 ≈ 1.167. ANIMATION_FRAMERATE must stay declared above these, or they would read it as
		/// 0 and become infinite.
		/// </summary>
		public static float ANIMATION_TOPSWING_TIME = 25f / ANIMATION_FRAMERATE;
		public static float ANIMATION_IMPACTSWING_TIME = 34f / ANIMATION_FRAMERATE;
		public static float ANIMATION_IMPACTSWINGPUTTER_TIME = 35f / ANIMATION_FRAMERATE;
		public static float ANIMATION_RESWINGABLE_TIME = 0.33f;

		/// <summary>
		/// Five entries in CLUBGROUPSTRING order, so Driver and Wood both use the driver stand.
		/// </summary>
		public static PLAYERANIMATION[] ANIMATION_STAND = { PLAYERANIMATION.PA_STAND_DRIVER, PLAYERANIMATION.PA_STAND_DRIVER, PLAYERANIMATION.PA_STAND_IRON, PLAYERANIMATION.PA_STAND_PUTTER, PLAYERANIMATION.PA_STAND_WEDGE };
		/// <summary>
		/// Only the Driver and Wood positions hold a second stand; the other three hold PA_COUNT
		/// instead of an animation.
		/// </summary>
		public static PLAYERANIMATION[] ANIMATION_SECONDSTAND = { PLAYERANIMATION.PA_SECONDSTAND_DRIVER, PLAYERANIMATION.PA_SECONDSTAND_DRIVER, PLAYERANIMATION.PA_COUNT, PLAYERANIMATION.PA_COUNT, PLAYERANIMATION.PA_COUNT };
		public static PLAYERANIMATION[] ANIMATION_UPSWING = { PLAYERANIMATION.PA_UPSWING_DRIVER, PLAYERANIMATION.PA_UPSWING_DRIVER, PLAYERANIMATION.PA_UPSWING_IRON, PLAYERANIMATION.PA_UPSWING_PUTTER, PLAYERANIMATION.PA_UPSWING_WEDGE };
		public static PLAYERANIMATION[] ANIMATION_DOWNSWING = { PLAYERANIMATION.PA_DOWNSWING_DRIVER, PLAYERANIMATION.PA_DOWNSWING_DRIVER, PLAYERANIMATION.PA_DOWNSWING_IRON, PLAYERANIMATION.PA_DOWNSWING_PUTTER, PLAYERANIMATION.PA_DOWNSWING_WEDGE };


		// 게이지 관련
		public static float GAUGEZONE_NORMALZONE_MAXSSPIN = 585f;
		public static float GAUGEZONE_MISSZONE_MAXSSPIN = 3120f;
		/// <summary>
		/// Water, ice, unknown and TG_COUNT all map to GF_ROAD rather than to a factor of their
		/// own.
		/// </summary>
		public static Dictionary<TERRAINGROUP, GAUGEFACTORTYPE> GAUGEFACTORTYPEDICTIONARY = new Dictionary<TERRAINGROUP, GAUGEFACTORTYPE>()
		{ { TERRAINGROUP.TG_TGREEN, GAUGEFACTORTYPE.GF_TGREEN }, { TERRAINGROUP.TG_FAIRWAY, GAUGEFACTORTYPE.GF_FAIRWAY },{ TERRAINGROUP.TG_CARA, GAUGEFACTORTYPE.GF_CARA },
			{ TERRAINGROUP.TG_GREEN, GAUGEFACTORTYPE.GF_GREEN},{ TERRAINGROUP.TG_SEMIROUGH, GAUGEFACTORTYPE.GF_SEMIROUGH },{ TERRAINGROUP.TG_HEAVYROUGH, GAUGEFACTORTYPE.GF_HEAVYROUGH },
			{ TERRAINGROUP.TG_BUNKER, GAUGEFACTORTYPE.GF_BUNKER },{ TERRAINGROUP.TG_ROAD, GAUGEFACTORTYPE.GF_ROAD },{ TERRAINGROUP.TG_WATER, GAUGEFACTORTYPE.GF_ROAD },
			{ TERRAINGROUP.TG_ICE, GAUGEFACTORTYPE.GF_ROAD},{ TERRAINGROUP.TG_HOLE, GAUGEFACTORTYPE.GF_HOLE },{ TERRAINGROUP.TG_UNKNOWN, GAUGEFACTORTYPE.GF_ROAD },
			{ TERRAINGROUP.TG_COUNT, GAUGEFACTORTYPE.GF_ROAD }};

		public static float BARGAUGE_TOPTIME_NORMAL = 1.55f;
		public static float BARGAUGE_TOPTIME_LONGPUTT = 1.8f;
		public static float BARGAUGE_TOPTIME_MIDDLEPUTT = 2f;
		public static float BARGAUGE_TOPTIME_SHORTPUTT = 2.5f;
		public static float BARGAUGE_STARTBLANKTIMERATIO = -0.11f;
		public static float BARGAUGE_ENDBLANKTIME = 0.19f;

		public static float GAUGE_IMPACT_PERFECTZONE_HALFTIME = 4f; // PERFECT 4ms
		public static float GAUGE_IMPACT_NICEZONE_MAXHALFTIME = 70f;
		/// <summary>
		/// These zone half-times scale from the nice-zone value: 70 × 1.8 = 126, 70 × 1.9 = 133 and
		/// 70 × 2 = 140. Changing GAUGE_IMPACT_NICEZONE_MAXHALFTIME moves all three.
		/// </summary>
		public static float GAUGE_IMPACT_GOODZONE_MAXHALFTIME = GAUGE_IMPACT_NICEZONE_MAXHALFTIME * 1.8f;
		public static float GAUGE_IMPACT_NORMALZONE_HALFTIME = GAUGE_IMPACT_NICEZONE_MAXHALFTIME * 1.9f;
		public static float GAUGE_IMPACT_MISSZONE_HALFTIME = GAUGE_IMPACT_NICEZONE_MAXHALFTIME * 2f;
		public static float GAUGE_IMPACT_FADEOUTTIME = 2f;


		// 연출 배속 관련
		public static float SHOT_FLYING_SPEED = 1f;
		public static float SHOT_PUTT_SPEED = 1f;


		// Physics Constants
		public static bool PHYSICS_TEST = false;
		public static float T_UNIT_SEC = 0.005f; // Second Per One Simulation Time
		public static float SIMULATION_TIME = 2.0f; // sec
		public static int BALL_TRACE_LENGTH = 10000; // ball trace for display
		public static int BALL_BOUND_TRACE_LENGTH = 128;

		/// <summary>
		/// Rounded values: 3.14159 / 180 ≈ 0.0174533 and 180 / 3.14159 ≈ 57.2958, so D2R × R2D
		/// comes out close to 1.
		/// </summary>
		public static float D2R = 0.0174533f;
		public static float R2D = 57.2958f;
		public static float PI = 3.14159f;

		public static float DEFAULT_TEMPERATURE = 18f;
		public static float DEFAULT_HUMIDITY = 60f;

		public static float HOLE_DEPTH = 0.118f; // m
		public static float HOLE_RADIUS = 0.049f; // m
		/// <summary>
		/// With HOLE_RADIUS at 0.049 these come to 0.044 and 0.054. They must stay declared after
		/// HOLE_RADIUS, since they read it during static initialization.
		/// </summary>
		public static float HOLE_RADIUS_INNER = HOLE_RADIUS - 0.005f; // m : 공의 반지름 뺀 값
		public static float HOLE_RADIUS_OUTER = HOLE_RADIUS + 0.005f; // m : 공의 반지름 더한 값
		public static float HOLE_RADIUS_ARTIFITIALPHYSICS = HOLE_RADIUS_OUTER; // m : 홀인롤에서의 조준보정 처리를 할 범위
		public static float HOLE_DIFFICULTY_HIGHSPEED = 1.1f;
		public static float HOLE_DIFFICULTY_LOWSPEED = 2.2f;
		public static float BALL_RADIUS = 0.021336f; // m
		/// <summary>
		/// Copies BALL_RADIUS at initialization, so assigning a new BALL_RADIUS later does not
		/// change this field.
		/// </summary>
		public static float BALL_RADIUS_UNITY = BALL_RADIUS;
		public static float BALL_SURFACE = 0.0013267f; // m^2
		public static float BALL_WEIGHT = 0.05f; // kg
		public static float GRAVITY_ACCELLATION = 9.8e-6f; // m/s^2
		public static float FLY_WIND_ACCELEFFECT = 3.9e-8f;// m/m^2
		public static float FLY_WIND_SPINEFFECT = 1.5f; // m/m
		public static float FLY_SPIN_REDUCE = 0.0003f; // spin reduce per second 300 / min
		public static float ROLL_FRICTION_EFFECT = 1f; // m/m^2
		public static float ROLL_GRAVITY_EFFECT_ON_GREEN = 0.64f; // m/m
		public static float ROLL_GRAVITY_EFFECT_EXCEPT_GREEN = 0.16f;
		public static float ROLL_SPIN_EFFECT = 1e-9f; // m/m2
		public static float ROLL_SPIN_CHANGE = 0.985f; // rate of back spin to roll offset
		public static float ROLL_SLIPFRICTION_RATIO = 3f; // sliping / rolling (2 ~ 7)
		public static float BOUND_FIRSTBOUND_EFFECTH = 0.8f;
		public static float BOUND_FIRSTBOUND_EFFECTV = 0.7f;
		public static float BOUND_SPIN_EFFECT = 0.000167f; // m/m
		public static float BOUND_SPIN_CHANGE = 0.5f;
		public static float MAX_BOUND_NORMAL = 0.3f; // degree
		public static float MIN_BOUND_VELOCITY = 0.00012f; // m/s
		public static float MIN_BOUND_TOFLY_VELOCITY = 0.0006f; // m/s
		public static float MIN_BOUND_DEGREE = 10f; // Degree
		public static float MAX_STOP_VELOCITY = 0.00011f;
		public static float MAX_STOP_ACCELLATION = 4e-6f; // m/s^2
		public static float MIN_STOP_NORMAL = 0.2f; // degree
		public static float SHOT_FBLIE_EFFECT = 0.5f; // fb
		public static float SHOT_LRLIE_EFFECT = 0.5f; // lr

		public static int SHOT_BEZIERPOINT_COUNT = 10;


		/// <summary>
		/// Eleven entries each: 60 and 70 first, then 80 for the rest.
		/// </summary>
		public static float[] NORMALPROBABILITYPERCENT = { 60f, 70f, 80f, 80f, 80f, 80f, 80f, 80f, 80f, 80f, 80f };
		public static float[] NORMALRANGEPERCENT = { 60f, 70f, 80f, 80f, 80f, 80f, 80f, 80f, 80f, 80f, 80f };


		// Landing Angle
		public static float[] CLUBANGLEATMINDIST = { 13.25f, 15.25f, 17.52f, 18.24f, 20.23f, 21.22f, 23.28f, 25.33f, 27.36f, 30.43f, 38.53f, 41.58f, 45.58f, 0f, 0f, 0f };
		public static float[] CLUBANGLEATMAXDIST = { 6.14f, 8.14f, 11.08f, 11.24f, 12.57f, 13.89f, 15.17f, 15.78f, 17.03f, 18.2f, 21.91f, 24.91f, 28.91f, 0f, 0f, 0f };


		// Attack Angle
		public static float[] CLUBATTACKANGLE = { 2f, 1.5f, 1f, 0f, 0f, 0f, 0f, 0f, -2f, -4f, -8f, -10f, -12f, 0f, 0f, 0f };


		// Shot Distance Of Club
		public static float[] CLUBMINDIST = { 190f, 180.5f, 170.7f, 163.8f, 155.5f, 151.2f, 137.3f, 127.4f, 123.1f, 116.5f, 91.5f, 85.1f, 74.4f, 30f, 15f, 5f };
		public static float[] CLUBMAXDIST = { 420f, 384.8f, 302.7f, 273.2f, 253.4f, 230.9f, 213.8f, 206.9f, 197.2f, 190.9f, 170.5f, 162.7f, 150.9f, 30.1f, 15.1f, 5.1f };
		public static float[] CLUBSPEEDATMINDIST = { 193.9f, 185.28f, 180.97f, 172.57f, 165.89f, 163.74f, 155.12f, 147.36f, 145.43f, 143.49f, 135.73f, 135.73f, 135.73f, 100f, 100f, 100f };
		public static float[] CLUBSPEEDATMAXDIST = { 396.6f, 368.18f, 290.27f, 263.65f, 247.63f, 230.93f, 216.5f, 210.95f, 203.88f, 199.91f, 185.85f, 184.89f, 184.05f, 100f, 100f, 100f };

		// 스킬 관련
		public static int MAX_SKILLLEVEL = 10;

		/// <summary>
		/// Read from CLevelData on every access rather than stored, so it follows whatever level
		/// table CLevelData holds. MAX_LEVEL below is only another name for it.
		/// </summary>
		public static int MAX_PLAYER_LEVEL { get { return Singleton<CLevelData>.Instance.MAX_LEVEL; } }
		public static int MAX_LEVEL { get { return MAX_PLAYER_LEVEL; } }

		// 스킬 이미지명
		public static SKILL[] AUTOSKILL_ORDER = { SKILL.SKILL_BACKSPINBUNKERSHOT, SKILL.SKILL_ROUGHSHOT };
		/// <summary>
		/// Twenty-two names. The entries after the thirteenth reuse the earlier Fade, Draw, Low,
		/// Pitch and Lob images.
		/// </summary>
		public static string[] SKILLIMAGENAMEHEADBIG = {"ios_skillI_big_Drawshot", "ios_skillI_big_Fadeshot", "ios_skillI_big_Highshot", "ios_skillI_big_Lowshot",
													"ios_skillI_big_Backspinshot", "ios_skillI_big_Chipshot", "ios_skillI_big_Pitchshot", "ios_skillI_big_Lobshot",
													"ios_skillI_big_Roughshot", "ios_skillI_big_Bunkershot","ios_skillI_big_highFadeshot", "ios_skillI_big_highDrawshot", "ios_skillI_big_Overswingshot",
													"ios_skillI_big_Fadeshot", "ios_skillI_big_Fadeshot", "ios_skillI_big_Fadeshot", "ios_skillI_big_Drawshot", "ios_skillI_big_Drawshot", "ios_skillI_big_Lowshot",
													"ios_skillI_big_Lowshot", "ios_skillI_big_Pitchshot", "ios_skillI_big_Lobshot"};
	}
}
