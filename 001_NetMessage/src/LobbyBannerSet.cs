/*
 * Holds one lobby banner's settings, parsed from the attributes of an XML node. These cover the
 * background and image names, the text setup, a touch action and its target, a start and end
 * window by weekday, day and time, level and grade ranges, and an activation condition. The
 * constructor reads every attribute directly, so a missing one makes it throw, and numeric fields
 * go through int.Parse. Private helpers turn weekday names, day strings and time strings into
 * eDAYOFWEEK, DateTime and TimeSpan values. They also combine the X and Y alignment into the
 * single TextAnchor that the cell view applies.
 */
using System;
using System.Xml;
using UnityEngine;
using gs;
using NetMessage;

public class LobbyBannerSet
{
	/// <summary>
	/// Parsed from Touch_Action after upper-casing; the cell view acts on MOVE_PAGE, OPEN_URL,
	/// OPEN_EVENT, LIMITED_PAGE and PACKAGE_PAGE.
	/// </summary>
	public enum eTouchAction
    {
		NONE        = 0,
		MOVE_PAGE ,
		OPEN_POPUP,
		OPEN_URL,
        OPEN_EVENT,
        LIMITED_PAGE,
        PACKAGE_PAGE,
		MAX
	};
	
	/// <summary>
	/// Horizontal values (LEFT, CENTER, RIGHT) and vertical values (TOP, MIDDLE, BOTTOM) share one
	/// enum; GetTextAlign pairs one X value with one Y value.
	/// </summary>
	public enum eTextAlign
    {
		NONE = 0,
		LEFT,
        CENTER,
        RIGHT,
        TOP,
        MIDDLE,
        BOTTOM,
        MAX
	};

    public enum eTextType
    {
        NONE = 0,
        TIME,
        KEY,
        TEXT,
    };

	public bool mActive;
	public int mIndex;
	public int mPriority;
	public int mPriorityPercent;
    public eTextType mTextType1;
    public eTextType mTextType2;
    public eTextType mTextType3;
    /// <summary>
    /// Used by the cell view as both the font size and the best-fit maximum size.
    /// </summary>
    public int mRightTxtSize;

	public eTouchAction mTouchAction;
	public eDAYOFWEEK mS_DayOfWeek;
	public DateTime	mS_Day;
	public TimeSpan mS_Time;
	public eDAYOFWEEK mE_DayOfWeek;
	public DateTime	mE_Day;
	public TimeSpan	mE_Time;
    public int mLevelMin;
	public int mLevelMax;
	public int mGradeMin;
	public int mGradeMax;
	public int mChangeTime;

    public LobbyBannerSet ( XmlNode node )
	{
		mBG = "";
		mRightTxtKey = "";
        mTextDetail1 = "";
        mTextDetail2 = "";
        mTextDetail3 = "";
        // Alignment starts at CENTER and MIDDLE, the pair GetTextAlign maps to MiddleCenter.
        mRightTxtAlignX = LobbyBannerSet.eTextAlign.CENTER;
        mRightTxtAlignY = LobbyBannerSet.eTextAlign.MIDDLE;
		mLeftImg = "";
		mRightTxtAlign = TextAnchor.MiddleCenter;
		mActionTarget = "";
        mActiveCondition = "";
        mConditionValue = "";

		mActive 			= gs.XMLUtil.ParseBool( node.Attributes["Active"].Value );
        mIndex = int.Parse( node.Attributes["Index"].Value );
		mPriority 			= int.Parse( node.Attributes["Priority"].Value ) ;
		mPriorityPercent 	= int.Parse( node.Attributes["Priority_Percent"].Value ) ;

		mBG = (node.Attributes["Background_Image"].Value);
		mRightTxtKey = node.Attributes["Banner_Text_Key"].Value;

        // Each of the three text slots pairs a type, read after upper-casing, with a raw detail
        // string.
        gs.XMLUtil.StringToEnum<LobbyBannerSet.eTextType>(node.Attributes["Text_Type_1"].Value.ToUpper(), ref mTextType1);
        mTextDetail1 = node.Attributes["Text_Detail_1"].Value;

        gs.XMLUtil.StringToEnum<LobbyBannerSet.eTextType>(node.Attributes["Text_Type_2"].Value.ToUpper(), ref mTextType2);
        mTextDetail2 = node.Attributes["Text_Detail_2"].Value;

        gs.XMLUtil.StringToEnum<LobbyBannerSet.eTextType>(node.Attributes["Text_Type_3"].Value.ToUpper(), ref mTextType3);
        mTextDetail3 = node.Attributes["Text_Detail_3"].Value;

        mRightTxtSize = int.Parse(node.Attributes["Banner_Text_Size"].Value);

        gs.XMLUtil.StringToEnum<LobbyBannerSet.eTextAlign>(node.Attributes["Banner_Text_Align_X"].Value.ToUpper(), ref mRightTxtAlignX);
        gs.XMLUtil.StringToEnum<LobbyBannerSet.eTextAlign>(node.Attributes["Banner_Text_Align_Y"].Value.ToUpper(), ref mRightTxtAlignY);
        mLeftImg = (node.Attributes["Banner_Image"].Value);
        // This must follow the parsing of both align attributes. GetTextAlign also writes
        // mRightTxtAlign itself, so this assignment stores the same value again.
        mRightTxtAlign = GetTextAlign(mRightTxtAlignX, mRightTxtAlignY);

		gs.XMLUtil.StringToEnum<LobbyBannerSet.eTouchAction>(node.Attributes["Touch_Action"].Value.ToUpper(), ref mTouchAction);
        mActionTarget = node.Attributes["Action_Target"].Value;

		mS_DayOfWeek  = GetDayOfWeek( node.Attributes["S_Week"].Value );
		mS_Day        = ParseDay( node.Attributes["S_Day"].Value );
        // The start time passes true and the end time passes false. An unset (NONE) window then
        // runs from 00:00:00 to 23:59:59.
        mS_Time       = ParseTime(node.Attributes["S_Time"].Value, true);

		mE_DayOfWeek  = GetDayOfWeek( node.Attributes["E_Week"].Value );
		mE_Day        = ParseDay( node.Attributes["E_Day"].Value );
        mE_Time       = ParseTime(node.Attributes["E_Time"].Value, false);

        mLevelMin = int.Parse(node.Attributes["Level_Min"].Value);
        mLevelMax = int.Parse(node.Attributes["Level_Max"].Value);
        mGradeMin = int.Parse(node.Attributes["Grade_Min"].Value);
        mGradeMax = int.Parse(node.Attributes["Grade_Max"].Value);
        mChangeTime = int.Parse(node.Attributes["Change_Time"].Value);

        mActiveCondition = (node.Attributes["Active_Condition"].Value);
        mConditionValue = (node.Attributes["Contition_Value"].Value);
        
	}

    public string mBG;
    public string mRightTxtKey;
    public string mTextDetail1;
    public string mTextDetail2;
    public string mTextDetail3;
    private LobbyBannerSet.eTextAlign mRightTxtAlignX;
    private LobbyBannerSet.eTextAlign mRightTxtAlignY;
    public string mLeftImg;
    public TextAnchor mRightTxtAlign;
    public string mActionTarget;
    public string mActiveCondition;
    public string mConditionValue;

    /// <summary>
    /// Matches three-letter names in any case. Any other text, such as NONE or MONDAY, gives
    /// eDAYOFWEEK.MAX.
    /// </summary>
    private eDAYOFWEEK GetDayOfWeek( string strDayOfWeek )
	{
        if (strDayOfWeek.ToUpper().Equals("MON"))
            return eDAYOFWEEK.MON;
        else if (strDayOfWeek.ToUpper().Equals("TUE"))
            return eDAYOFWEEK.TUE;
        else if (strDayOfWeek.ToUpper().Equals("WED"))
            return eDAYOFWEEK.WED;
        else if (strDayOfWeek.ToUpper().Equals("THU"))
            return eDAYOFWEEK.THU;
        else if (strDayOfWeek.ToUpper().Equals("FRI"))
            return eDAYOFWEEK.FRI;
        else if (strDayOfWeek.ToUpper().Equals("SAT"))
            return eDAYOFWEEK.SAT;
        else if (strDayOfWeek.ToUpper().Equals("SUN"))
            return eDAYOFWEEK.SUN;
        else
            return eDAYOFWEEK.MAX;
	}

	/// <summary>
	/// NONE, 0 or empty give DateTime(0), which is zero ticks. Otherwise the text is split on
	/// space, underscore, colon or hyphen, and the first three parts are year, month and day. Extra
	/// parts, such as a trailing time, are ignored. Fewer than three parts throw
	/// IndexOutOfRangeException, and an impossible month or day throws from the DateTime
	/// constructor.
	/// </summary>
	public DateTime ParseDay ( string strTime )
	{
		if ( strTime.Equals("NONE") || strTime.Equals("0") || strTime.Equals(string.Empty) )
			return new DateTime(0);
		
		char[] delimiterChars = {' ', '_', ':', '-'};
		string[] words = strTime.Split(delimiterChars);

		int year	= int.Parse(words[0]);
		int month	= int.Parse(words[1]);
		int day		= int.Parse(words[2]);

		return new DateTime(year, month, day);
	}

    /// <summary>
    /// sTime marks a start time, and it only matters for NONE. "0" or empty give zero for both
    /// start and end. For example, "13:05:30" splits into 13, 5 and 30 and gives 13h 5m 30s. Fewer
    /// than three parts throw.
    /// </summary>
    private TimeSpan ParseTime(string strTime, bool sTime)
	{
        if (strTime.Equals("NONE"))
        {
            if (sTime)
                return new TimeSpan(0);
            else 
                return new TimeSpan(23, 59, 59);
        }
        else if (strTime.Equals("0") || strTime.Equals(string.Empty))
			return new TimeSpan(0);
            
		char[] delimiterChars = {' ', '_', ':', '-'};
		string[] words = strTime.Split(delimiterChars);

		int hour	= int.Parse(words[0]);
		int min		= int.Parse(words[1]);
		int sec		= int.Parse(words[2]);

		return new TimeSpan(hour, min, sec);
	}

    /// <summary>
    /// For example, x RIGHT with y TOP gives UpperRight. Any pair outside the three-by-three grid,
    /// such as x LEFT with y NONE, or x TOP, falls through to MiddleCenter. Every return path also
    /// stores its result in mRightTxtAlign.
    /// </summary>
    private TextAnchor GetTextAlign(LobbyBannerSet.eTextAlign x, LobbyBannerSet.eTextAlign y)
    {
        if (x == LobbyBannerSet.eTextAlign.LEFT)//왼쪽
        {
            if (y == LobbyBannerSet.eTextAlign.TOP)
                return mRightTxtAlign = TextAnchor.UpperLeft;
            else if (y == LobbyBannerSet.eTextAlign.MIDDLE)//중앙
                return mRightTxtAlign = TextAnchor.MiddleLeft;
            else if (y == LobbyBannerSet.eTextAlign.BOTTOM)//아래
                return mRightTxtAlign = TextAnchor.LowerLeft;
        }
        else if (x == LobbyBannerSet.eTextAlign.CENTER)//중앙
        {
            if (y == LobbyBannerSet.eTextAlign.TOP)
                return mRightTxtAlign = TextAnchor.UpperCenter;
            else if (y == LobbyBannerSet.eTextAlign.MIDDLE)//중앙
                return mRightTxtAlign = TextAnchor.MiddleCenter;
            else if (y == LobbyBannerSet.eTextAlign.BOTTOM)//아래
                return mRightTxtAlign = TextAnchor.LowerCenter;
        }
        else if (x == LobbyBannerSet.eTextAlign.RIGHT)//오른쪽
        {
            if (y == LobbyBannerSet.eTextAlign.TOP)
                return mRightTxtAlign = TextAnchor.UpperRight;
            else if (y == LobbyBannerSet.eTextAlign.MIDDLE)//중앙
                return mRightTxtAlign = TextAnchor.MiddleRight;
            else if (y == LobbyBannerSet.eTextAlign.BOTTOM)//아래
                return mRightTxtAlign = TextAnchor.LowerRight;
        }

        return mRightTxtAlign = TextAnchor.MiddleCenter;
    }

}
