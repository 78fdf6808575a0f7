/*
 * Gathers the client's shared helpers behind one lazily created instance. They cover XZ-plane
 * geometry and spring smoothing, immediate-mode drawing of numbers and textures scaled from a
 * fixed base layout, message and wait boxes, inventory, price and stack checks before goods are
 * bought or granted, reward icon and name lookups, bit-array access, native device calls,
 * safe-area rects, row and column layout, item tooltips and a JSON POST. Most checks read live
 * state from other singletons such as RoomManager, InvenManager, GoodsManager and ItemManager, and
 * several report the locker to expand through InvenManager.ExpensionItemType as a side effect. The
 * instance tracks open message and wait boxes for TryReconnect; a wait box turns UI events off
 * until RemoveWaitState turns them back on. SafeAreaDeviceCheck must fill the safe-area rect
 * before the rect getters are used, and RequestJson stores one callback that the Post coroutine
 * invokes after saving the parsed reply.
 */
using Ionic.Zip; using UnityEngine; using System.Collections; using System.Collections.Generic; using System.IO; using System.Net; using System.Net.NetworkInformation; using System.Security.Cryptography; using System.Text; using System; using System.Linq; using System.Reflection;
using UnityEngine.Networking; using UnityEngine.UI; using DG.Tweening; using UnityEngine.Events;
using System.Globalization;


public class CUtil
{
    /// <summary>
    /// Checked by TryReconnect, which opens the chat-close box only while this is null, and reset
    /// to null by RemoveMessageBox.
    /// </summary>
    public UI_MessageBoxBase mMessageBox = null;
    public bool mLoging = false;
    /// <summary>
    /// Holds the single wait box. While it is non-null, UI events stay disabled and
    /// CreateMessageBoxWait will not open another one.
    /// </summary>
    public UI_MessageBoxWait mWaitState = null;
    /// <summary>
    /// Assigned only on the legacy branch of CreateMessageBoxOK, so a UGUI-path box leaves it
    /// unchanged. TryReconnect treats a non-null value as a box still open.
    /// </summary>
    public UI_MessageBoxOK mMessageBoxOK = null;
    /// <summary>
    /// Set by TryReconnect when the chat connection closes on the lobby screen.
    /// </summary>
    public UI_MessageBoxOnCloseChatSocket mChatClosemMessageBox = null;
    /// <summary>
    /// Original screen size, 0 until SetOriginalScreenSize stores it; read back through
    /// OriginalScreenWidth and OriginalScreenHeight.
    /// </summary>
    protected int m_nScreenHeight = 0;
	protected int m_nScreenWidth = 0;

    ///@brief Safe Area를 처리하기위한 변수
    public bool mIsSafeArea = false;
    /// <summary>
    /// Filled by SafeAreaDeviceCheck. Before that call it is an all-zero Rect, and GetSafeAreaRect,
    /// GetSafeAreaRect_UGUI and GetSafeAreaScale would work from that.
    /// </summary>
    private Rect mSafeAreaRect;

   
    /// <summary>
    /// Replaced by a fresh object each time a Post coroutine finishes; GetLastReceivedJSonInfo
    /// hands out whichever reply finished last.
    /// </summary>
    protected LastReceivedJSonInfo m_LastReceivedJSonInfo = null;
    /// <summary>
    /// One shared callback slot that RequestJson overwrites. If a second request starts before the
    /// first reply arrives, both replies invoke the second callback.
    /// </summary>
    protected LastRcvJSONCompleteCall m_LastRcvJSonCompleteCall = null;
    private static CUtil s_Instance = null;
    public delegate void LastRcvJSONCompleteCall();
        
    /// <summary>
    /// Indexes m_sTex_Number and the NUMBER_* size tables; NT_COUNT is 2, the length of each.
    /// </summary>
    public enum NUMBERTYPE { NT_DISTANCE, NT_HEIGHTDIFFERENCE, NT_COUNT }

    /// <summary>
    /// Bit flags. The four corner values combine a horizontal and a vertical bit, e.g. LEFTUP = 17
    /// = LEFT (1) | UP (16), and GetUIReposition tests each bit separately.
    /// </summary>
    public enum UISortType
    {
        LEFT = 1,
        RIGHT = 2,
        ROWCENTER = 4,
        COLCENTER = 8,
        UP = 16,
        DOWN = 32,
        LEFTUP = 17,
        LEFTDOWN = 33,
        RIGHTUP = 18,
        RIGHTDOWN = 34,
    }

    /// <summary>
    /// Per NUMBERTYPE, the size of one glyph cell in the number texture. Digit d is read from
    /// column d * width and the dot from column 10 * width, so each strip holds eleven cells in a
    /// row.
    /// </summary>
    public static int[] NUMBER_CHARWIDTH = { 12, 8 };
    public static int[] NUMBER_CHARHEIGHT = { 16, 11 };
    /// <summary>
    /// Screen advance after each digit and after the dot, per NUMBERTYPE; DrawNumber sums them into
    /// the width it returns.
    /// </summary>
    public static int[] NUMBER_CHARGAP = { 8, 6 };
    public static int[] NUMBER_DOTGAP = { 5, 3 };
    /// <summary>
    /// Filled by the constructor, one texture per NUMBERTYPE. DrawNumber reads width and height
    /// from these, so they must be loaded before any number is drawn.
    /// </summary>
    public Texture[] m_sTex_Number = new Texture[2];

    protected int m_nLastSelectedIndexDesc = 0;

    /// <summary>
    /// One server club type for each client club, so GetClientClubType finds the club back.
    /// </summary>
    private Dictionary<gs.CLUBTYPE, NetMessage.eCLUB_TYPE> SERVERCLUBTYPEDICTIONARY = new Dictionary<gs.CLUBTYPE, NetMessage.eCLUB_TYPE>(new CLUBTYPEComparer()) { 
        { gs.CLUBTYPE.CT_1W, NetMessage.eCLUB_TYPE.CLUB_1W },
        { gs.CLUBTYPE.CT_3W, NetMessage.eCLUB_TYPE.CLUB_3W },
        { gs.CLUBTYPE.CT_5W, NetMessage.eCLUB_TYPE.CLUB_5W },
        { gs.CLUBTYPE.CT_3I, NetMessage.eCLUB_TYPE.CLUB_3I },
        { gs.CLUBTYPE.CT_4I, NetMessage.eCLUB_TYPE.CLUB_4I },
        { gs.CLUBTYPE.CT_5I, NetMessage.eCLUB_TYPE.CLUB_5I },
        { gs.CLUBTYPE.CT_6I, NetMessage.eCLUB_TYPE.CLUB_6I },
        { gs.CLUBTYPE.CT_7I, NetMessage.eCLUB_TYPE.CLUB_7I },
        { gs.CLUBTYPE.CT_8I, NetMessage.eCLUB_TYPE.CLUB_8I },
        { gs.CLUBTYPE.CT_9I, NetMessage.eCLUB_TYPE.CLUB_9I },
        { gs.CLUBTYPE.CT_PW, NetMessage.eCLUB_TYPE.CLUB_PW },
        { gs.CLUBTYPE.CT_AW, NetMessage.eCLUB_TYPE.CLUB_AW },
        { gs.CLUBTYPE.CT_SW, NetMessage.eCLUB_TYPE.CLUB_SW },
        { gs.CLUBTYPE.CT_LP, NetMessage.eCLUB_TYPE.CLUB_PTL },
        { gs.CLUBTYPE.CT_MP, NetMessage.eCLUB_TYPE.CLUB_PTM },
        { gs.CLUBTYPE.CT_SP, NetMessage.eCLUB_TYPE.CLUB_PTS }
    };

    public static CUtil Instance
    {
        get
        {
            // Created on first access, which is also when the constructor's Resources.Load calls
            // run.
            if (s_Instance == null)
            {
                s_Instance = new CUtil();
            }
            return s_Instance;
        }

    }

    // private constructor
    CUtil()
    {
        // Each Resources.Load result lands at its NUMBERTYPE index; a path that does not load
        // leaves that slot null.
        m_sTex_Number[(int)NUMBERTYPE.NT_DISTANCE] = Resources.Load<Texture>("TexturesGUI/img_number_0001");
        m_sTex_Number[(int)NUMBERTYPE.NT_HEIGHTDIFFERENCE] = Resources.Load<Texture>("TexturesGUI/img_number_0002");
    }

    #region 수학관련 함수
	// 실제 거리를 산출한다.(2D평면거리)
	public float GetMagnitudeXZ(Vector3 p0)
	{
		// Vector3 is a struct, so clearing y changes only the local copy; e.g. (3, 10, 4) gives 5,
		// the length on the XZ plane.
		p0.y = 0;
		return Vector3.Magnitude(p0);
	}
    public float GetAngleXZ(Vector3 p0, Vector3 p1)
    {
        // A vector with no horizontal part has no direction on the XZ plane, so either one yields
        // 0 before y is flattened.
        if ((p0.x == 0 && p0.z == 0) || (p1.x == 0 && p1.z == 0))
        {
            return 0;
        }

        p0.y = 0;
        p1.y = 0;
        // Unsigned angle between the flattened vectors, in the 0..180 range Vector3.Angle returns.
        return Vector3.Angle(p0, p1);
    }
    public float GetAngleY(Vector3 p0, Vector3 p1)
    {
        // Replacing x with 1 and z with 0 turns each y into a rise over a unit run, so the result
        // compares the two heights as slopes. For example, y0 = 0 and y1 = 1 give the angle
        // between (1,0,0) and (1,1,0), 45.
        p0.x = 1;
        p0.z = 0;
        p1.x = 1;
        p1.z = 0;
        return Vector3.Angle(p0, p1);
    }
	/// <summary>
	/// 월드좌표를 스크린 좌표로 변환
	/// </summary>
	/// <returns>The screen position.</returns>
	/// <param name="worldpos">Worldpos.</param>
	public Vector2 GetScreenPosition(Vector3 worldpos)
	{
        // WorldToScreenPoint measures y upward from the bottom edge of the screen.
        Vector3 lkPosition = CameraManager.Instance.MainCam.GetComponent<Camera>().WorldToScreenPoint(worldpos);
		// Subtracting from Screen.height moves the origin to the top-left corner that GUI
		// coordinates use; z is dropped.
		return new Vector2(lkPosition.x, Screen.height - lkPosition.y);
	}

    /// <summary>
    /// 주어진 Time의 남은 시간을 계산하여 리턴
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public string GetRemainTimeString(System.DateTime time)
    {
        // Measured against local DateTime.Now, so the deadline passed in should be local time as
        // well.
        System.TimeSpan ts = (time - System.DateTime.Now);
        // Past deadlines clamp to zero, giving 00:00:00 rather than negative fields.
        if (ts.TotalSeconds < 0)
        {
            ts = new System.TimeSpan(0, 0, 0);
        }
     
        // Hours use TotalHours, so days fold into the hour field: one day, two hours, three
        // minutes and four seconds ahead prints 26:03:04.
        string strResult = string.Format("{0:00}:{1:00}:{2:00}",(int)ts.TotalHours,ts.Minutes,ts.Seconds);

        return strResult;
    }

    public string GetStrRemainTime(System.TimeSpan time)
    {
        string remainTimeStr = string.Empty;
        
        // With whole days left, seconds are dropped: the localized day-unit pattern receives the
        // day count, then hours and minutes follow, so 2 days 5 h 7 m gives the unit text and
        // 05:07.
        if (time.Days > 0)
        {
            string unitText = Singleton<LocalizedMgr>.Instance.GetLocalText("Day_Unit", true);
            remainTimeStr = string.Format(unitText, time.Days);
            remainTimeStr = string.Format("{0} {1:00}:{2:00}", remainTimeStr, time.Hours, time.Minutes);
        }
        else
        {
            // Under one day, Hours is the 0..23 component, so the result stays hh:mm:ss.
            remainTimeStr = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        }

        return remainTimeStr;
    }

    //지형 기울기 계산. 파라메터는 왼손 좌표계.
    public void GetSlope(Vector3 pos, Vector3 normal, Vector3 forward, out float slopelr, out float slopefb)
    {
        Vector3 temp1 = new Vector3();
        Vector3 temp2 = new Vector3();

        // lr is the sideways axis, perpendicular to world up and forward; with forward (0,0,1) it
        // is (1,0,0).
        Vector3 lr = Vector3.Cross(Vector3.up, forward);

        // forward × (normal × forward) is the part of the normal perpendicular to forward, scaled
        // by forward's squared length. Its lean toward lr gives the side slope.
        temp1 = Vector3.Cross(normal, forward);
        temp2 = Vector3.Cross(forward, temp1);

        // Acos needs a dot in -1..1, so normal and forward are expected to be unit length. For
        // flat ground (normal up, forward (0,0,1)), temp2 is (0,1,0) and the dot is 0. The slope
        // is then acos(0) * R2D - 90, which is zero when R2D maps a quarter turn to 90.
        slopelr = Mathf.Acos(Vector3.Dot(lr, temp2)) * gs.CConst.R2D - 90;

        // fb runs along the ground in the forward direction, and lr × fb rebuilds the ground's up
        // direction across that line. Its lean toward forward is the front-back slope; flat ground
        // again gives a dot of 0.
        Vector3 fb = Vector3.Cross(normal, lr);
        temp1 = Vector3.Cross(lr, fb);
        slopefb = Mathf.Acos(Vector3.Dot(forward, temp1)) * gs.CConst.R2D - 90;
    }

    //두 점간의 거리가 fLimit 이내인지 확인
    public bool IsNearVector3(Vector3 kSrc, Vector3 kDst, float fLimit)
    {
        if (Vector3.Distance(kSrc, kDst) <= fLimit)
        {
            return true;
        }
        
        return false;
    }

    //점을 특정 축에 회전해주는 함수 
    public Vector3 GetVectorRotateAroundYAxis(Vector3 p0, Vector3 pivotpos, float angle)
    {
        // Only the horizontal offset from the pivot is rotated; y is carried over unchanged.
        Vector3 dir = p0 - pivotpos;
        // Standard 2D rotation in the x-z plane after scaling angle by D2R. When the scaled angle
        // is a quarter turn, (1,0,0) about the origin goes to (0,0,1).
        Vector3 np0 = pivotpos + new Vector3(dir.x * Mathf.Cos(angle * gs.CConst.D2R) - dir.z * Mathf.Sin(angle * gs.CConst.D2R), dir.y, dir.x * Mathf.Sin(angle * gs.CConst.D2R) + dir.z * Mathf.Cos(angle * gs.CConst.D2R));
        return np0;
    }

    /// <summary>
    /// Grouping relies on the numeric order of gs.CLUBTYPE. Each branch catches every value up to
    /// its boundary that an earlier branch did not take, so reordering the enum changes the groups.
    /// Values past CT_SP get EQ_CLUB_MAX.
    /// </summary>
    public NetMessage.eEQ_CLUB_TYPE GetClubGroup(gs.CLUBTYPE clubtype)
    {
        if (gs.CLUBTYPE.CT_1W == clubtype)
        {
            return NetMessage.eEQ_CLUB_TYPE.EQ_DRIVER;
        }
        else if (gs.CLUBTYPE.CT_5W >= clubtype)
        {
            return NetMessage.eEQ_CLUB_TYPE.EQ_WOODS;
        }
        else if (gs.CLUBTYPE.CT_AW >= clubtype)
        {
            return NetMessage.eEQ_CLUB_TYPE.EQ_IRON;
        }
        else if (gs.CLUBTYPE.CT_SW >= clubtype)
        {
            return NetMessage.eEQ_CLUB_TYPE.EQ_WEDGE;
        }
        else if (gs.CLUBTYPE.CT_SP >= clubtype)
        {
            return NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER;
        }

        return NetMessage.eEQ_CLUB_TYPE.EQ_CLUB_MAX;
    }

    public NetMessage.eCLUB_TYPE GetServerClubType(gs.CLUBTYPE clubtype)
    {
        // The dictionary indexer throws KeyNotFoundException for a client club type that has no
        // entry.
        return SERVERCLUBTYPEDICTIONARY[clubtype];
    }

    /// <summary>
    /// Linear reverse search: it returns the first key met for the server type. For a server type
    /// with no entry, it logs an error and falls back to CT_SP instead of throwing.
    /// </summary>
    public gs.CLUBTYPE GetClientClubType(NetMessage.eCLUB_TYPE serverclubtype)
    {
        // Every entry may be visited because the dictionary is keyed on the client type, not the
        // server type.
        foreach (KeyValuePair<gs.CLUBTYPE, NetMessage.eCLUB_TYPE> item in SERVERCLUBTYPEDICTIONARY)
        {
            if (item.Value == serverclubtype)
            {
                return item.Key;
            }
        }

        Debug.LogError("GetClientClubType Exception : " + serverclubtype);
        return gs.CLUBTYPE.CT_SP;
    }
    #endregion

    public float SpringDamp(float curvalue, float targetvalue, float springconst, float runtime)
    {
        // Returns at once when already on target, skipping the loop.
        if (curvalue == targetvalue) return curvalue;

        int FRAME = 300;
        // The step count is the runtime in milliseconds, capped at 300. A runtime under 0.001
        // gives 0 steps and returns curvalue unchanged.
        int fTime = (int)(runtime * 1000.0f);
        int maxF = Mathf.Min(FRAME, fTime);

        // Each step moves gap times the remaining distance. A springconst above 25 makes gap
        // exceed 1, and gap is then set to 0, so nothing moves at all.
        float gap = 0.04f * springconst;
        if (gap > 1.0f) gap = 0.0f;

        // Geometric approach: with cur 0, target 10, springconst 5 (gap 0.2) and 2 steps, the
        // value goes to 2, then 3.6. After n steps, 10 * 0.8^n remains.
        for (int i = 0; i < maxF; i++)
        {
            float v = Mathf.Abs(curvalue - targetvalue);
            float length = gap * v;

            if (curvalue < targetvalue)
                curvalue += length;
            else
                curvalue -= length;
        }
        return curvalue;
    }
	
	//springlen : 길이 유지를 위한 상수.
	//투사체를 벡터와 강제하기 위한 스프링 함수.
	public Vector3 SpringDamp(Vector3 curpos, Vector3 targetpos, float springconst, float springlen, float runtime)
	{
		Vector3 v;
		float length;
		
		// Same step-count and gap rules as the float overload.
		int FRAME = 300;
        int fTime = (int)(runtime * 1000.0f);
        int maxF = Mathf.Min(FRAME, fTime);
		
		float gap = 0.04f * springconst;
        if (gap > 1.0f) gap = 0.0f;

		for(int i = 0; i < maxF; ++i)
		{
			v = curpos - targetpos;
			
			length = v.magnitude;
			
			// Stops once the point is closer than springlen. With springlen 0 this never triggers,
			// since a length is never negative.
			if(springlen > length) break;
			
			// The step is negative when the point is farther than springlen, and v points away
			// from the target, so adding it pulls the point in. At distance 10 with springlen 0
			// and gap 0.2, the point moves 2 toward the target.
			length = gap * (springlen - length);
			
			curpos = curpos + (v.normalized * length);
		}
		
		return curpos;
	}

    public Vector2 SpringDamp(Vector2 curpos, Vector2 targetpos, float springconst, float runtime)
    {
		// Lifts both points to z = 0 and passes springlen 0, so the loop runs its full step count
		// and the point converges on the target geometrically.
		Vector3 vcurpos = new Vector3(curpos.x, curpos.y, 0.0f);
		Vector3 vtargetpos = new Vector3(targetpos.x, targetpos.y, 0.0f);
				
        Vector3 result = SpringDamp(vcurpos, vtargetpos, springconst, 0.0f, runtime);

        return new Vector2(result.x, result.y);
    }

	
	//child Transform을 Root를 기준으로 경로찾기.
	public string GetTransformPath(Transform roottransform, string childname)
	{	
		// If no transform carries childname, the bare name comes back.
		string path = childname;
	    // Includes inactive children and the root itself, in depth-first order; the first name
	    // match wins.
	    Transform[] trs = roottransform.GetComponentsInChildren<Transform>(true);		
		for(int i = 0; i < trs.Length; ++i)
	    {
			if(trs[i].name.Equals(childname) == true)
			{
				// Prepends each ancestor name up to, but not including, the root. For root/A/B/C
				// and childname C the result is A/B/C, a path that Transform.Find on the root
				// accepts.
				for(Transform t = trs[i].parent; t != roottransform && t != null; t = t.parent)
				{
					path = t.name + "/" + path;
				}
				break;
			}
	    }
		return path;
	}

    public int DrawNumber(NUMBERTYPE type, int x, int y, float floatnumber, TextAlignment format, int decimalsize, Color color)
    {
        int power = 1;
        int divide = 1;

        int CHAR_WIDTH = NUMBER_CHARWIDTH[(int)type];
        int CHAR_HEIGHT = NUMBER_CHARHEIGHT[(int)type];
        int GAP = NUMBER_CHARGAP[(int)type];
        // The dot glyph sits in the cell after digit 9, at column 10 * cell width.
        int DOT_X = NUMBER_CHARWIDTH[(int)type] * 10;
        int DOT_WIDTH = NUMBER_CHARWIDTH[(int)type];
        int DOT_GAP = NUMBER_DOTGAP[(int)type];

        int texWidth = m_sTex_Number[(int)type].width;
        int texHeight = m_sTex_Number[(int)type].height;

        // Only the magnitude is drawn; no minus sign is produced.
        if (floatnumber < 0) floatnumber *= -1;
        // Shifts the wanted decimals into the integer part, then truncates: 12.34 with decimalsize
        // 1 becomes 123.4, then 123.
        for (int i = 0; i < decimalsize; i++)
        {
            floatnumber *= 10;
        }
        int number = (int)floatnumber;

        // Counts digits. power starts at 1 and grows while higher digits remain or until there are
        // decimalsize + 1 digits: 123 with decimalsize 1 ends at power 3 and divide 100. Likewise
        // 0.5 with decimalsize 2 becomes 50 and still draws three digits, 0.50.
        int i1 = (int)(number / 10);
        while (i1 > 0 || power < (decimalsize + 1))
        {
            power++;
            divide *= 10;
            i1 /= 10;
        }

        // Total width computed before drawing, used for alignment: 3 digits of NT_DISTANCE give 3
        // * 8 + 5 = 29.
        int drawsize = power * GAP + DOT_GAP;

        // Center shifts x left by half the width and Right by all of it; Left keeps x as the
        // start.
        if (format == TextAlignment.Center)
        {
            x = x - (int)(drawsize / 2);
        }
        else if (format == TextAlignment.Right)
        {
            x = x - drawsize;
        }


        for (int i = 0; i < power; i++)
        {			
            // The source x picks the digit's cell: for 123 the first digit is 123 / 100 = 1, read
            // from column 12 in the NT_DISTANCE strip.
            DrawTexture(m_sTex_Number[(int)type], x, y, (number / divide) * CHAR_WIDTH, 0, CHAR_WIDTH, CHAR_HEIGHT, color);

            x += GAP;
            // Strips the digit just drawn and moves to the next lower power of ten: 123 becomes 23
            // with divide 10.
            number -= (number / divide) * divide;
            divide /= 10;

            // The dot goes after the digit that leaves exactly decimalsize digits still to draw;
            // for 123 with decimalsize 1 that is after the 2, giving 12.3.
            if (power - 1 - i == decimalsize)
            {
                DrawTexture(m_sTex_Number[(int)type], x, y, DOT_X, 0, DOT_WIDTH, CHAR_HEIGHT, color);
                x += DOT_GAP;

            }

        }

        return drawsize;

    }

	//동적 해상도 조절전에 만든 ui를 강제로 통일하기 위한 메소드. (스크린사이즈 1280 * 720이 기준) - 서버상의 호환성 유지를 위함.
	public bool GuiButton(Rect rect, string str)
	{
		// Coordinates are authored for a fixed base size and multiplied by gs.CConst.GUI_SCALE.
		// Width is at least 170 and height at least 17, and x is capped at Screen.width - 180, so
		// a 170-wide button keeps a 10-pixel right margin.
		return GUI.Button(new Rect(Mathf.Min(Screen.width - 170 - 10, rect.x * gs.CConst.GUI_SCALE), rect.y * gs.CConst.GUI_SCALE, Mathf.Max(170, rect.width * gs.CConst.GUI_SCALE), Mathf.Max(17, rect.height * gs.CConst.GUI_SCALE)), str);
	}
	
	//동적 해상도 조절전에 만든 ui를 강제로 통일하기 위한 메소드. (스크린사이즈 1280 * 720이 기준) - 서버상의 호환성 유지를 위함.
	public bool GuiButton(Rect rect, GUIContent content, GUIStyle style)
	{
		// Scales all four values by GUI_SCALE, with no minimum size or clamping, unlike the string
		// overload.
		return GUI.Button(new Rect(rect.x * gs.CConst.GUI_SCALE, rect.y * gs.CConst.GUI_SCALE, rect.width * gs.CConst.GUI_SCALE, rect.height * gs.CConst.GUI_SCALE), content, style);
	}

    // Texture의 경우(1280 * 720)을 기준으로 Ratio 맞추기.
    public void DrawTexture(Texture texture, int x, int y, Color color)
    {
        // A fully transparent color draws nothing.
        if (color.a > 0.0f)
        {
			// At a screen width of exactly 1024, position and size are used unscaled; every other
			// width multiplies them by GUI_SCALE.
			if(Screen.width == 1024)
			{
            	// The source rect 0,0,1,1 draws the whole texture, with border values of 0.
            	Graphics.DrawTexture(new Rect(x, y, texture.width, texture.height), texture, new Rect(0.0f, 0.0f, 1.0f, 1.0f), 0, 0, 0, 0, color);
			}
			else
			{
				Graphics.DrawTexture(new Rect(gs.CConst.GUI_SCALE * x, gs.CConst.GUI_SCALE * y, gs.CConst.GUI_SCALE * texture.width, gs.CConst.GUI_SCALE * texture.height), texture, new Rect(0.0f, 0.0f, 1.0f, 1.0f), 0, 0, 0, 0, color);
			}
        }
    }

    // Texture의 경우(1280 * 720)을 기준으로 Ratio 맞추기.
    public void DrawTexture(Texture texture, int x, int y, int inimgx, int inimgy, int inimgw, int inimgh, Color color)
    {
        if (color.a > 0.0f)
        {	
			if(Screen.width == 1024)
			{
            	// Source coordinates are pixels measured from the top, while the normalized source
            	// rect measures v from the bottom, so y is flipped. A 16-high cell at inimgy 0 in
            	// a 32-high texture maps to v 0.5 with height 0.5, the top half.
            	Graphics.DrawTexture(new Rect(x, y, inimgw, inimgh), texture, new Rect((float)inimgx / (float)texture.width, (float)(texture.height - (inimgy + inimgh)) / (float)texture.height, (float)inimgw / (float)texture.width, (float)inimgh / (float)texture.height), 0, 0, 0, 0, color);	
			}
			else
			{
				Graphics.DrawTexture(new Rect(gs.CConst.GUI_SCALE * x, gs.CConst.GUI_SCALE * y, gs.CConst.GUI_SCALE * inimgw, gs.CConst.GUI_SCALE * inimgh), texture, new Rect((float)inimgx / (float)texture.width, (float)(texture.height - (inimgy + inimgh)) / (float)texture.height, (float)inimgw / (float)texture.width, (float)inimgh / (float)texture.height), 0, 0, 0, 0, color);				
			}        
		}
    }

    public string GetScoreToString(int score)
	{
		// Zero shows localized text and positive scores get an explicit plus sign; negative
		// numbers already carry their minus.
		if(score == 0)					return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2660");//"EVEN";
		else if(score > 0)				return "+" + score;
		return score.ToString();
	}

    public void Assert(bool checkvalue)
    {
        if (!checkvalue)
        {
            // Logs first, then dereferences a null GameObject, which throws NullReferenceException
            // and unwinds the caller.
            Singleton<LogManager>.Instance.LogUnity("Asserting Fail");
            GameObject a = null;
            a.active = true;
        }
    }

    public bool Intersect(Rect rect1, Rect rect2)
    {
        // Uses strict comparisons, so rects that only share an edge do not count: (0,0,10,10) and
        // (10,0,5,5) return false.
        float posx1 = rect1.x + rect1.width;
        float posy1 = rect1.y + rect1.height;
        float posx2 = rect2.x + rect2.width;
        float posy2 = rect2.y + rect2.height;

        if (rect2.x < posx1 && posx2 > rect1.x && rect2.y < posy1 && posy2 > rect1.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns an empty rect at 0,0 when there is no overlap. The overlap size runs from the later
    /// start to the earlier end on each axis.
    /// </summary>
    public Rect IntersectRect(Rect rect1, Rect rect2)
    {
        bool bintersect = Intersect(rect1, rect2);

        if (bintersect == true)
        {
            float posx1 = rect1.x + rect1.width;
            float posy1 = rect1.y + rect1.height;
            float posx2 = rect2.x + rect2.width;
            float posy2 = rect2.y + rect2.height;

            float width = Mathf.Min(posx1, posx2) - Mathf.Max(rect1.x, rect2.x);
            float height = Mathf.Min(posy1, posy2) - Mathf.Max(rect1.y, rect2.y);

            return new Rect(Mathf.Max(rect1.x, rect2.x), Mathf.Max(rect1.y, rect2.y), width, height);
        }

        return new Rect(0.0f, 0.0f, 0.0f, 0.0f);
    }

	public void CreateDebugMessageBoxOK(string msg, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.ExceptionHandle)
		{
		// No box is shown: LogManager formats the message and writes it as an error log.
		string logMsg = Singleton<LogManager>.Instance.MakeLog(msg);
		
		//파일로그
		Singleton<LogManager>.Instance.LogError(logMsg);
		}
    /// <summary>
    /// 메세지박스 생성
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="eType"></param>
	public void CreateMessageBoxOK_BackBtnIgnore(string msg, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.ExceptionHandle)
	{
        // The box is created and not stored, so it cannot be reached through mMessageBoxOK.
        UI_MessageBoxOKExclusive lMessageBox = new UI_MessageBoxOKExclusive(msg, eType, false, true);
    }
	
	//메시지 박스 생성 - But Inapp 스타일 Message, 하위버전의 CreateMessageBoxOk 대체.
	public void CreateMessageBoxOK(string msg, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.ExceptionHandle, UnityAction YesFunc = null)
	{
        //MAT진입시 UGUI버전으로
        if (!GestureMgr.Instance.Enable)
        {
            // With gestures disabled, the UGUI popup is used and YesFunc goes with it; the legacy
            // box below receives no callback.
            UIManager.Instance.OnYes(msg, string.Empty, eType, YesFunc);
        }
        else
        {
            // Overwrites mMessageBoxOK with the newest legacy box.
            mMessageBoxOK = new UI_MessageBoxOK(msg, eType, false);
        }
	}

    //메세지 박스 생성 (확인 닫기 버튼 5.7.0 이후 버전)
    public void CreateMessageBoxOkClose(string msg, string okBtnMsg, ConstEHeader.EHTYPE eOKType = ConstEHeader.EHTYPE.ExceptionHandle, ConstEHeader.EHTYPE eCloseType = ConstEHeader.EHTYPE.ExceptionHandle)
    {
        //MAT 진입시 UGUI버젼으로
        if (!GestureMgr.Instance.Enable)
        {
            // The UGUI path gets no custom button text; okBtnMsg reaches only the legacy box.
            UIManager.Instance.OnYesClose(msg, string.Empty, eOKType, eCloseType);
        }
        else
        {
            UI_MessageBoxOKClose lMessageBox = new UI_MessageBoxOKClose(msg, okBtnMsg, eOKType, eCloseType, false);
        }
    }

    ///@brief 버튼이 2개 뜨는 메시지 박스
    public void CreateMessageBoxOkCloseEX(string msg, string okBtnMsg, ConstEHeader.EHTYPE eOKType = ConstEHeader.EHTYPE.ExceptionHandle, ConstEHeader.EHTYPE eCloseType = ConstEHeader.EHTYPE.ExceptionHandle)
    {
        //MAT진입시 UGUI버전으로
        if (!GestureMgr.Instance.Enable)
        {
            // Unlike CreateMessageBoxOkClose, this UGUI path also receives okBtnMsg, as its last
            // argument.
            UIManager.Instance.OnYesClose(msg, string.Empty, eOKType, eCloseType, null, okBtnMsg);
        }
        else
        {
            UI_MessageBoxOKCloseEX lMessageBox = new UI_MessageBoxOKCloseEX(msg, okBtnMsg, eOKType, eCloseType, false);
        }
    }
    
	//대기 메시지 박스 생성 - But Inapp 스타일 Message, 하위버전의 CreateMessageBoxWait 서버끊겼을때 대체.
	public void CreateMessageBoxWait(string msg="NOT_MSG")
	{
        // The literal NOT_MSG is a default sentinel that is replaced with a localized wait text;
        // passing that exact string has the same effect.
        if (msg == "NOT_MSG")
        {
            msg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_139");	
        }
		     	
		// Opens a box only when none is tracked, so repeated calls do not stack boxes.
		if(mWaitState == null)
		{
			CUtil.Instance.RemoveWaitState();
			
			// Until CDNChecker reports DownLoadOK, no box is created and events stay enabled.
			if (SingletonMonoBehaviour<CDNChecker>.Instance.DownLoadOK)
			{
				mWaitState = new UI_MessageBoxWait(msg , 0.5f );
				// Paired with RemoveWaitState, which re-enables events; until that call, UI input
				// stays off.
				UIManager.Instance.EventEnable(false);
			}
		}
	}

    public void TryReconnect(int iServerType)
    {
        // Clears any wait box first, so events are enabled again before a reconnect box appears.
        RemoveWaitState();

        // For iServerType 5000, a box appears only on the MainMenu scene in the main-menu state,
        // with no message, OK or wait box tracked and a chat popup present; otherwise nothing is
        // shown.
        if (iServerType == 5000)
        {
			//이 경우 MainMenu이면서 Intro가 끝나고 게임로비가 떠있는 상태
            if ((CSceneMgr.Instance.CurrentScene.SceneResourceName == "MainMenu") &&
                (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_MAINMENU) &&
                CUtil.Instance.mMessageBox == null &&
                CUtil.Instance.mMessageBoxOK == null &&
                CUtil.Instance.mWaitState == null &&
                Singleton<ChatManager>.Instance.ChatPopup != null)
            {
                mChatClosemMessageBox = new UI_MessageBoxOnCloseChatSocket();
                // The server type is a static field set after the box is constructed, so the
                // constructor cannot read the new value. Each such box also shares the last value
                // set.
                UI_MessageBoxOnCloseChatSocket.m_iServerType = iServerType;
            }
        }
        else
        {
            // Every other server type opens the general socket-closed box, with no further
            // condition.
            UI_MessageBoxOnCloseSocket lMessageBox = new UI_MessageBoxOnCloseSocket();
            UI_MessageBoxOnCloseSocket.m_iServerType = iServerType;
        }        
    }

    public void RemoveWaitState()
    {
        // Returns at once when no wait box is tracked, so a stray call does not re-enable events.
        if (mWaitState == null) return;
        mWaitState.DestroyCtrl();
        mWaitState = null;
        UIManager.Instance.EventEnable(true);
    }

    /// <summary>
    /// Closes every message box but exceptBox (none with null).
    /// </summary>
    public void RemoveMessageBox(GuiControl exceptBox = null)
    {
        int nCtrlCount = GuiManager.Instance.Canvas.GetChildControlCount();
        // Walks from the last child down, so a box that DestroyCtrl removes from the canvas at
        // once does not shift the indices still to be visited.
        for (int i = nCtrlCount - 1; i >= 0; i--)
        {
            GuiControl ctrl = GuiManager.Instance.Canvas.GetChildControl(i);
            UI_MessageBox msgBox = ctrl as UI_MessageBox;
            if (msgBox != null && msgBox != exceptBox)
            {
                msgBox.DestroyCtrl();
            }
        }
        // Both fields are cleared even when exceptBox was one of them, so a kept box is no longer
        // tracked.
        mMessageBox = null;
        mMessageBoxOK = null;
    }
    
	public void RemovePopupBox()
    {
        int nCtrlCount = GuiManager.Instance.Canvas.GetChildControlCount();
        for (int i = nCtrlCount - 1; i >= 0; i--)
        {
            GuiControl ctrl = GuiManager.Instance.Canvas.GetChildControl(i);
            PopupBase msgBox = ctrl as PopupBase;
            if (msgBox != null)
            {
                // Each popup is destroyed first, then its Confirm runs.
                msgBox.DestroyCtrl();
				msgBox.Confirm();
            }
        }
		// After the sweep, the popup queue is asked to dequeue again.
		Singleton<PopUpQueMgr>.Instance.RepeatDequeue();
    }
	
    public bool IsOpenMessageBox()
    {
        // True as soon as any canvas child is a UI_MessageBox.
        int nCtrlCount = GuiManager.Instance.Canvas.GetChildControlCount();

        for (int i = nCtrlCount - 1; i >= 0; i--)
        {
            GuiControl ctrl = GuiManager.Instance.Canvas.GetChildControl(i);
            UI_MessageBox msgBox = ctrl as UI_MessageBox;
            if (msgBox != null)
            {
                return true;
            }
        }
        return false;
    }

    // (현재 보유하고 있는 소모 아이템) >= NeedCount
    public bool CheckItemCondition(ItemUse item, int NeedCount)
    {
        // An item missing from the inventory fails, even for a NeedCount of 0.
        InvenUseItem IU = Singleton<InvenManager>.Instance.GetUseItemByItemID(item.m_iID);
        if (IU == null)
            return false;

        if (IU.m_Inven.itemCount >= NeedCount)
            return true;
        else
            return false;
    }

    public bool CheckPriceCondition(int nMoney, gs.PRICE_TYPE eType)
    {
        if (eType == gs.PRICE_TYPE.PRICE_GOLD)
        {
            // Free and paid gold are pooled: 300 + 200 covers a price of 450.
            if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) >= nMoney)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (eType == gs.PRICE_TYPE.PRICE_STAR)
        {
            // Stars likewise pool the free and paid amounts.
            if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) >= nMoney)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // Any other price type fails.
        return false;
    }


	public bool CheckPriceCondition(int nMoney, gs.eMoneyType eType)
	{
		if (eType == gs.eMoneyType.MONEY_TYPE_GOLD)
		{
			if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) >= nMoney)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else if (eType == gs.eMoneyType.MONEY_TYPE_STAR)
		{
			if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) >= nMoney)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        else if (eType == gs.eMoneyType.MONEY_TYPE_DRINK)
        {
            // Drink has no paid part, so only its one balance counts; any other money type fails.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= nMoney)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		
		return false;
	}

    public bool CheckPriceCondition(int Price, NetMessage.eMONEY_TYPE moneyType)
    {
        // Same pooling rules as the other overloads, keyed by the network money enum; unlisted
        // types return false.
        switch (moneyType)
        {
            case NetMessage.eMONEY_TYPE.MONEY_GOLD:
                return (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) >= Price;
            case NetMessage.eMONEY_TYPE.MONEY_STAR:
                return (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) >= Price;
            case NetMessage.eMONEY_TYPE.MONEY_DRINK:
                return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= Price;
        }

        return false;
    }
	
	public Color GetCheckPriceColor(int Price, NetMessage.eMONEY_TYPE moneyType)
    {
        // Orange when affordable and red otherwise, so the color matches the CheckPriceCondition
        // result.
        if (CheckPriceCondition(Price, moneyType))
        {
			return gs.gsColor.Orange;
        }
        else
        {
            return Color.red;
        }
    }

	public bool CheckClubInventoryCondition(int iCount)
	{
		// Counts clubs and bags but not covers, unlike the overload without arguments.
		int iClubItemCount = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount();
		int iClubMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();
		
		// Fails when the incoming items would pass the limit: 48 held plus 3 against 50 fails,
		// while plus 2 fits exactly.
		if(iClubItemCount + iCount > iClubMaxInventory)
		{
			// Records which locker needs expanding so the caller can offer the matching expansion.
			Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.GOLF;
			return false;
        }
		return true;
	}
	
	public bool CheckClubInventoryCondition()
	{
        // Includes covers and fails once the locker is already full, so it checks for room for one
        // more item.
        int iClubItemCount = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount();
        int iClubMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();

        if (iClubItemCount >= iClubMaxInventory)
        {
			Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.GOLF;
			return false;
        }
		return true;
	}
    /// <summary>
    /// 지급/구매 하기전에 체크한다. 확장 페이지도 지원한다.
    /// </summary>
    /// <param name="type">지급/구매 하려는 아이템의 클래스 타입</param>
    /// <param name="count">체크 횟수</param>
    /// <returns></returns>
    public bool CheckInvenCondition(gs.ITEM_LOCKER_TYPE type, int count = 1) //동일 아이템은 계산되면 중복됨.
    {
        int iItemCount = 0;
        int iMaxInventory = 0;

        // Any other locker type leaves count and limit at 0, so any positive count fails.
        switch (type)
        {
            case gs.ITEM_LOCKER_TYPE.GENERAL: //골프용품
                iItemCount = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount();
                iMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();

                break;
            case gs.ITEM_LOCKER_TYPE.USE: //소모품
                iItemCount = Singleton<InvenManager>.Instance.GetUseItemCount();
                iMaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();

                break;
        }

        // Example: 95 used slots and limit 100 pass with count 5 (100 is not above 100) but fail
        // with count 6.
        if (iItemCount + count > iMaxInventory)
        {
            return false;
        }

        return true;
    }

    public bool CheckHeartCountCondition(GoodsBase goods)
    {
        int iHeartCount = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;

        // No bonus list means nothing is added, so the check passes.
        if (goods._lstPlusItem == null)
        {
            return true;
        }

        int plusHeartCount = 0;
        for (int j = 0; j < goods._lstPlusItem.Count; j++)
        {
            if (goods._lstPlusItem[j]._plusType == NetMessage.ePLUS_TYPE.HEART)
            {
                plusHeartCount = plusHeartCount + goods._lstPlusItem[j]._nPlusCount;
            }
            // The 9999 cap is tested after each entry, and only HEART entries add to the sum.
            // Drink 9990 with two +5 hearts therefore fails at the second one.
            if (iHeartCount + plusHeartCount > 9999)
            {
                return false;
            }
        }

        return true;        
    }

    public bool CheckHeartCountCondition(InAppData inappdata)
    {
        int iHeartCount = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;

        if (inappdata._lstPlusItem == null)
        {
            return true;
        }

        int plusHeartCount = 0;
        for (int j = 0; j < inappdata._lstPlusItem.Count; j++)
        {
            if (inappdata._lstPlusItem[j]._plusType == NetMessage.ePLUS_TYPE.HEART)
            {
                plusHeartCount = plusHeartCount + inappdata._lstPlusItem[j]._nPlusCount;
            }
            if (iHeartCount + plusHeartCount > 9999)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 패키지 있을경우에는 구매하기전에, 없을 경우 지급하기전에 체크한다.
    /// </summary>
    /// <param name="aGoodsUse">패키지 인경우 구매하려는 패키지, 아닐경우 지급 하려는 GoodsBase</param>
    /// <returns></returns>
    public bool CheckInventoryCondition(GoodsBase aGoodsUse)
    {
        // Only goods whose item is an ItemUse are considered, packages included; anything else
        // fails.
        if (aGoodsUse == null) return false;
        ItemUse lItemUse = aGoodsUse.m_Item as ItemUse;
        // Single goods check only that the use locker has a free slot; no stack limit is tested on
        // this path.
        if (lItemUse == null) return false;

        //패키지가 아닐 때는 소모품
        if (!aGoodsUse.m_bPackage)
        {
            //소모품 지급때 체크
            if (!CheckUseInventoryCondition(lItemUse.m_iID, aGoodsUse.m_iBuyValue))
            {
                return false;
            }
        }
        else
        {
            // itemtypecount counts use items not yet owned, each needing a fresh slot, and
            // clubtypecount counts clubs and bags. Covers are not counted here, although clubItems
            // below includes them.
            int itemtypecount = 0;
            int clubtypecount = 0;
            int useMaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();
            int clubMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();
            int useItems = Singleton<InvenManager>.Instance.GetUseItemCount();

            int clubItems = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount();

            // A lucky pack skips the contents scan. Its largest group count must fit in the free
            // space of both lockers, the use locker tested first.
            LuckyPackData lLucky = Singleton<PackageExpansionManager>.Instance.GetLuckyPackData(aGoodsUse.m_iGoodsID);
            int luckyCountItem = Singleton<PackageExpansionManager>.Instance.GetMaxLuckyPackGroupCount(aGoodsUse.m_iGoodsID);
            if (lLucky != null)
            {
                // Example: limit 100 with 97 used leaves 3 free slots, so a group count of 4 fails
                // and marks the use locker for expansion.
                if (luckyCountItem > (useMaxInventory - useItems))
                {
                    Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.USE;
                    return false;
                }
                if (luckyCountItem > (clubMaxInventory - clubItems))
                {
                    Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.GOLF;
                    return false;
                }
                return true;            
            }

            // Reads m_iPackage[0..9], so a package array needs at least ten entries; ids the goods
            // table does not know are skipped.
            for (int i = 0; i < 10; i++)
            {
                GoodsBase lTemp = Singleton<GoodsManager>.Instance.GetGoods(aGoodsUse.m_iPackage[i]);

                if (lTemp != null && lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_USE && !Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_Item.m_iID))
                {
                    itemtypecount++;
                }
                else if (lTemp != null)
                {
                    if (lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_BAG)
                    {
                        clubtypecount++;
                    }
                }
            }

            // The second pass checks each content against the totals gathered in the first pass.
            for (int i = 0; i < 10; i++)
            {
                GoodsBase lTemp = Singleton<GoodsManager>.Instance.GetGoods(aGoodsUse.m_iPackage[i]);

                if (lTemp != null && lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_USE)
                {
                    if (Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_Item.m_iID))
                    {
                        InvenUseItem lInvenUseItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(lTemp.m_Item.m_iID);

                        // An owned use item must keep its stack at 9999 or below. This path alone
                        // shows a localized message box before failing.
                        if (lInvenUseItem != null && 9999 < lInvenUseItem.m_Inven.itemCount + lTemp.m_iBuyValue)
                        {
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_652"));
                            return false;
                        }
                    }

                    // Recurses for the content goods itself, then checks the use locker against
                    // all new kinds together: limit 100 with 98 used and 3 new kinds fails, since
                    // 100 < 101.
                    if (!CheckInventoryCondition(lTemp) || useMaxInventory < useItems + itemtypecount)
                    {
                        Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.USE;
                        return false;
                    }
                }
                else if (lTemp != null)
                {
                    if (lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_BAG)
                    {
                        // Fails when the club locker is already full or the new clubs and bags do
                        // not fit: limit 50 with 48 held and 3 new fails.
                        if (!CheckClubInventoryCondition() || clubMaxInventory < clubItems + clubtypecount)
                        {
                            Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.GOLF;
                            return false;
                        }
                    }
                }
            }
        }

        return true;
    }

    public bool CheckInvenCondition(gs.ITEM_TYPE type, out gs.ITEM_TYPE extensiontype, int count = 1)
    {
        int ItemCount = 0;
        int MaxInventory = 0;
        // Starts at ITEM_MAX, which callers see when the check passes or the type is not a locker
        // type.
        extensiontype = gs.ITEM_TYPE.ITEM_MAX;

        switch (type)
        {
            // Clubs, bags and covers share one locker, so each reports ITEM_CLUB when it
            // overflows.
            case gs.ITEM_TYPE.ITEM_CLUB:
            case gs.ITEM_TYPE.ITEM_BAG:
            case gs.ITEM_TYPE.ITEM_COVER:
                ItemCount = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount();
                MaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();

                // Example: 49 held and limit 50 fit count 1; count 2 fails.
                if (ItemCount + count > MaxInventory)
                {                    
                    extensiontype = gs.ITEM_TYPE.ITEM_CLUB;
                    return false;
                }
                break;
            case gs.ITEM_TYPE.ITEM_USE:
                ItemCount = Singleton<InvenManager>.Instance.GetUseItemCount();
                MaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();

                if (ItemCount + count > MaxInventory)
                {
                    extensiontype = gs.ITEM_TYPE.ITEM_USE;
                    return false;
                }
                break;
        }
        // Types outside the two locker groups pass without a check.
        return true;
    }

    public bool CheckInvenCondition(GoodsBase aGoodsUse, out gs.ITEM_TYPE extensionType)
    {
        // Same checks as CheckInventoryCondition(GoodsBase), but the locker to expand comes back
        // in extensionType instead of InvenManager.ExpensionItemType. Null goods and non-use items
        // fail with ITEM_MAX.
        extensionType = gs.ITEM_TYPE.ITEM_MAX;

        if (aGoodsUse == null)
        {
            return false;
        }
        ItemUse lItemUse = aGoodsUse.m_Item as ItemUse;

        if (lItemUse == null)
        {
            return false;
        }

        //패키지가 아닐 때는 소모품
        if (!aGoodsUse.m_bPackage)
        {
            //소모품 지급때 체크
            if (!CheckUseInventoryCondition(lItemUse.m_iID, aGoodsUse.m_iBuyValue))
            {
                extensionType = gs.ITEM_TYPE.ITEM_USE;
                return false;
            }
        }
        else
        {            
            int itemtypecount = 0;
            int clubtypecount = 0;
            int useMaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();
            int clubMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();
            int useItems = Singleton<InvenManager>.Instance.GetUseItemCount();

            int clubItems = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount() + Singleton<InvenManager>.Instance.GetCoverItemCount();

            LuckyPackData lLucky = Singleton<PackageExpansionManager>.Instance.GetLuckyPackData(aGoodsUse.m_iGoodsID);
            int luckyCountItem = Singleton<PackageExpansionManager>.Instance.GetMaxLuckyPackGroupCount(aGoodsUse.m_iGoodsID);
            if (lLucky != null)
            {
                if (luckyCountItem > (useMaxInventory - useItems))
                {
                    extensionType = gs.ITEM_TYPE.ITEM_USE;
                    return false;
                }
                if (luckyCountItem > (clubMaxInventory - clubItems))
                {
                    extensionType = gs.ITEM_TYPE.ITEM_CLUB;
                    return false;
                }
                return true;
            }
            

            for (int i = 0; i < 10; i++)
            {
                GoodsBase lTemp = Singleton<GoodsManager>.Instance.GetGoods(aGoodsUse.m_iPackage[i]);

                if (lTemp != null && lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_USE && !Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_Item.m_iID))
                {
                    itemtypecount++;                    
                }
                else if (lTemp != null)
                {
                    // This variant counts covers together with clubs and bags.
                    if (lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_BAG || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_COVER)
                    {
                        clubtypecount++;
                    }
                }
            }

            for (int i = 0; i < 10; i++)
            {
                GoodsBase lTemp = Singleton<GoodsManager>.Instance.GetGoods(aGoodsUse.m_iPackage[i]);

                if (lTemp != null && lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_USE)
                {
                    if (Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_Item.m_iID))
                    {
                        InvenUseItem lInvenUseItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(lTemp.m_Item.m_iID);

                        // A stack overflow fails here with no message box, and extensionType stays
                        // ITEM_MAX.
                        if (lInvenUseItem != null && 9999 < lInvenUseItem.m_Inven.itemCount + lTemp.m_iBuyValue)
                        {
                            return false;
                        }
                    }

                    // The nested CheckInventoryCondition still writes
                    // InvenManager.ExpensionItemType as a side effect.
                    if (!CheckInventoryCondition(lTemp) || useMaxInventory < useItems + itemtypecount)
                    {
                        extensionType = gs.ITEM_TYPE.ITEM_USE;
                        return false;
                    }
                }
                else if (lTemp != null)
                {
                    if (lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_BAG || lTemp.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_COVER)
                    {
                        if (!CheckClubInventoryCondition() || clubMaxInventory < clubItems + clubtypecount)
                        {
                            extensionType = gs.ITEM_TYPE.ITEM_CLUB;
                            return false;
                        }
                    }
                }
            }
        }

        return true;
    }



    public bool CheckInventoryCondition(InAppData aInAppData)
    {
        // Checks an in-app product's bonus list, taking each entry's _nPlusValue as an item id and
        // its _nPlusCount as the amount.
        int itemtypecount = 0;
        int clubtypecount = 0;

        int useMaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();
        int clubMaxInventory = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();
        int useItems = Singleton<InvenManager>.Instance.GetUseItemCount();
        // Counts clubs and bags only; covers are left out of this total and out of clubtypecount.
        int clubItems = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount();


        for (int i = 0; i < aInAppData._lstPlusItem.Count; i++)
        {
            ItemBase lTemp = Singleton<ItemManager>.Instance.GetItem(aInAppData.GetPlusItem(i)._nPlusValue);

            // Entries with no item behind the id are skipped in both passes.
            if (lTemp == null)
            {
                continue;
            }

            if (lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_USE && !Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_iID))
            {
                itemtypecount++;      
                
            }
            else if (lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_BAG)
            {
                clubtypecount++;
            }     
        }

        for (int i = 0; i < aInAppData._lstPlusItem.Count; i++)
        {
            ItemBase lTemp = Singleton<ItemManager>.Instance.GetItem(aInAppData.GetPlusItem(i)._nPlusValue);

            if (lTemp == null)
            {
                continue;
            }

            if (lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_USE)
            {
                if (Singleton<InvenManager>.Instance.IsHaveUseItem(lTemp.m_iID))
                {
                    InvenUseItem lInvenUseItem = Singleton<InvenManager>.Instance.GetUseItemByItemID(lTemp.m_iID);

                    // Keeps owned stacks at 9999 or below: 9990 held plus 10 fails.
                    if (lInvenUseItem != null && 9999 < lInvenUseItem.m_Inven.itemCount + aInAppData.GetPlusItem(i)._nPlusCount)
                    {
                        return false;
                    }
                }

                // Same slot rule as the goods version: all new use kinds together must fit within
                // the use limit.
                if (!CheckUseInventoryCondition(lTemp.m_iID, aInAppData.GetPlusItem(i)._nPlusCount) || useMaxInventory < useItems + itemtypecount)
                {
                    Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.USE;
                    return false;
                }
            }
            else if (lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_CLUB || lTemp.m_eItemType == gs.ITEM_TYPE.ITEM_BAG)
            {
                // CheckClubInventoryCondition() includes covers and fails once the locker is full,
                // while the sum beside it leaves covers out.
                if (!CheckClubInventoryCondition() || clubMaxInventory < clubItems + clubtypecount)
                {
                    Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.GOLF;
                    return false;
                }
            }
        }    
        return true;
    }


    public bool CheckUseInventoryCondition(int nItemID, int nCount = 1)
    {
        // Only whether the use locker is already full decides the result; at the limit, the USE
        // locker is marked for expansion.
        int UseItemCoumt = Singleton<InvenManager>.Instance.GetUseItemCount();
        int UseMaxInventory = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();

        if (UseItemCoumt >= UseMaxInventory)
        {
            Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.USE;
            return false;
        }

        return true;
    }

    public TexInfo GetRewardTypeTex(gs.eREWARD_TYPE rewardType, int rewardValue, bool bigicon = false )
	{
		string texname = string.Empty;
		
		// Money types map to fixed icon names, with the larger result-popup icon when bigicon is
		// set. REWARD_ITEM asks gs.gsString for the item's texture name.
		switch (rewardType) {
		case gs.eREWARD_TYPE.REWARD_MONEY_CASH:				texname = (bigicon)? ("ios_img_popup_result_cash") : ("ios_img_main_cashmark");			break;
		case gs.eREWARD_TYPE.REWARD_MONEY_COIN:				texname = (bigicon)? ("ios_img_popup_result_coin") : ("ios_img_main_chancemark");			break;
		case gs.eREWARD_TYPE.REWARD_MONEY_HEART:			texname = (bigicon)? ("ios_img_popup_result_drink") : ("ios_img_main_drink");	break;
		case gs.eREWARD_TYPE.REWARD_MONEY_GOLD:				texname = (bigicon)? ("ios_img_popup_result_gp") : ("ios_img_main_gpmark");				break;
		case gs.eREWARD_TYPE.REWARD_ITEM:					texname = gs.gsString.GetItemTextureName(rewardValue);	break;
        case gs.eREWARD_TYPE.REWARD_TROPHY: texname = "ios_img_tour_ranking_trophy"; break;
        // A package shows the image of its first non-zero content that the goods table knows; if
        // none is found, texname stays empty.
        case gs.eREWARD_TYPE.REWARD_PACKAGE:
            {
                GoodsBase gb = Singleton<GoodsManager>.Instance.GetGoods(rewardValue);
                if (gb != null)
                {
                    for (int i = 0; i < gb.m_iPackage.Length; i++)
                    {
                        if (gb.m_iPackage[i] == 0)
                            continue;

                        GoodsBase gb_item = Singleton<GoodsManager>.Instance.GetGoods(gb.m_iPackage[i]);
                        if (gb_item == null)
                            continue;

                        texname = gb_item.m_Item.m_strImageFile;
                        break;
                    }
                }                    
            }
            break;
		// Any other type treats rewardValue as an item id in ItemManager and uses its image file.
		default:											ItemBase ib = Singleton<ItemManager>.Instance.GetItem(rewardValue); texname = ib.m_strImageFile; break;
		}
		// In every case the chosen name is resolved through TaiManager.GetInfo.
		return TaiManager.Instance.GetInfo(texname);
	}		

    public TexInfo GetRewardTypeTex(NetMessage.eATTACH_ITEM_TYPE rewardType, int rewardValue, bool bigicon = false)
    {
        string texname = string.Empty;

        // Mirrors the gs.eREWARD_TYPE overload; REWARD_EXPENSION and REWARD_EMBLEM also resolve
        // through the item texture name.
        switch (rewardType)
        {
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_MONEY_CASH: texname = (bigicon) ? ("ios_img_popup_result_cash") : ("ios_img_main_cashmark"); break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_MONEY_COIN: texname = (bigicon) ? ("ios_img_popup_result_coin") : ("ios_img_main_chancemark"); break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_MONEY_HEART: texname = (bigicon) ? ("ios_img_popup_result_drink") : ("ios_img_main_drink"); break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_MONEY_GOLD: texname = (bigicon) ? ("ios_img_popup_result_gp") : ("ios_img_main_gpmark"); break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_ITEM:
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_EXPENSION:
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_EMBLEM:
                texname = gs.gsString.GetItemTextureName(rewardValue);
                break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_TROPHY: texname = "ios_img_tour_ranking_trophy"; break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_PACKAGE:
                {
                    GoodsBase gb = Singleton<GoodsManager>.Instance.GetGoods(rewardValue);
                    if (gb != null)
                    {
                        for (int i = 0; i < gb.m_iPackage.Length; i++)
                        {
                            if (gb.m_iPackage[i] == 0)
                                continue;

                            GoodsBase gb_item = Singleton<GoodsManager>.Instance.GetGoods(gb.m_iPackage[i]);
                            if (gb_item == null)
                                continue;

                            texname = gb_item.m_Item.m_strImageFile;
                            break;
                        }
                    }
                }
                break;
            default: ItemBase ib = Singleton<ItemManager>.Instance.GetItem(rewardValue); texname = ib.m_strImageFile; break;
        }
        return TaiManager.Instance.GetInfo(texname);
    }
    



    public string GetRewardTypeItemName(NetMessage.eATTACH_ITEM_TYPE rewardType, int itemIdx)
    {
        string itemname = string.Empty;

        switch (rewardType)
        {
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_TROPHY:
                {
                    // A trophy missing from TrophyMgr returns null rather than a localized string.
                    TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(itemIdx);
                    if (data == null)
                    {
                        return null;
                    }

                    itemname = data.trophyName;
                }
                break;
            case NetMessage.eATTACH_ITEM_TYPE.REWARD_PACKAGE:
                {
                    // A package is named after its first non-zero content known to the goods
                    // table; if none is found, itemname stays empty.
                    GoodsBase gb = Singleton<GoodsManager>.Instance.GetGoods(itemIdx);
                    if (gb != null)
                    {
                        for (int i = 0; i < gb.m_iPackage.Length; i++)
                        {
                            if (gb.m_iPackage[i] == 0)
                                continue;

                            GoodsBase gb_item = Singleton<GoodsManager>.Instance.GetGoods(gb.m_iPackage[i]);
                            if (gb_item == null)
                                continue;

                            itemname = gb_item.m_Item.m_strName;
                            break;
                        }
                    }
                }
                break;
            default:
                {
                    // Other types read the item name from ItemManager.
                    ItemBase ib = Singleton<ItemManager>.Instance.GetItem(itemIdx);
                    itemname = ib.m_strName;
                }
                break;
        }

        // The names are localization keys, so the result is the text for the current language.
        return Singleton<LocalizedMgr>.Instance.GetLocalText(itemname);
    }


    
	public string GetRewardTypeItemName(gs.eREWARD_TYPE rewardType, int itemIdx)
	{
		string itemname = string.Empty;
		
		// Same lookup as the network-enum overload, keyed by gs.eREWARD_TYPE.
		switch (rewardType) {
        case gs.eREWARD_TYPE.REWARD_TROPHY:
            {
                TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(itemIdx);
                if (data == null)
                {
                    return null;
                }

                itemname = data.trophyName;
            }
            break;
        case gs.eREWARD_TYPE.REWARD_PACKAGE:
            {
                GoodsBase gb = Singleton<GoodsManager>.Instance.GetGoods(itemIdx);
                if (gb != null)
                {
                    for (int i = 0; i < gb.m_iPackage.Length; i++)
                    {
                        if (gb.m_iPackage[i] == 0)
                            continue;

                        GoodsBase gb_item = Singleton<GoodsManager>.Instance.GetGoods(gb.m_iPackage[i]);
                        if (gb_item == null)
                            continue;

                        itemname = gb_item.m_Item.m_strName;
                        break;
                    }
                }
            }
            break;
        default:
            {
                ItemBase ib = Singleton<ItemManager>.Instance.GetItem(itemIdx);
                itemname = ib.m_strName;
            }
            break;
        }

		return Singleton<LocalizedMgr>.Instance.GetLocalText(itemname);
	}

    public NetMessage.eQUEST_REWARD GetRewardType(string strReward)
    {
        // Matching is case-insensitive through ToUpper, so gp and Gp both give GP. Unknown words
        // give MAX, and a null string throws on ToUpper.
        if (strReward.ToUpper().Equals("EXP") == true)
        {
            return NetMessage.eQUEST_REWARD.EXP;
        }
        else if (strReward.ToUpper().Equals("GRADE") == true)
        {
            return NetMessage.eQUEST_REWARD.GRADE;
        }
        else if (strReward.ToUpper().Equals("ITEM") == true)
        {
            return NetMessage.eQUEST_REWARD.ITEM;
        }
        else if (strReward.ToUpper().Equals("GP") == true)
        {
            return NetMessage.eQUEST_REWARD.GP;
        }
        else if (strReward.ToUpper().Equals("STAR") == true)
        {
            return NetMessage.eQUEST_REWARD.STAR;
        }
        else if (strReward.ToUpper().Equals("PAIDGP") == true)
        {
            return NetMessage.eQUEST_REWARD.PAIDGP;
        }
        else if (strReward.ToUpper().Equals("PAIDSP") == true)
        {
            return NetMessage.eQUEST_REWARD.PAIDSP;
        }
        else if (strReward.ToUpper().Equals("CHIP") == true)
        {
            return NetMessage.eQUEST_REWARD.CHIP;
        }
        else if (strReward.ToUpper().Equals("SKILL") == true)
        {
            return NetMessage.eQUEST_REWARD.SKILL;
        }
        else if (strReward.ToUpper().Equals("HEART") == true)
        {
            return NetMessage.eQUEST_REWARD.HEART;
        }
        else if (strReward.ToUpper().Equals("PACKAGE") == true)
        {
            return NetMessage.eQUEST_REWARD.PACKAGE;
        }
        else if (strReward.ToUpper().Equals("TROPHY") == true)
        {
            return NetMessage.eQUEST_REWARD.TROPHY;
        }
        else if (strReward.ToUpper().Equals("EMBLEM") == true)
        {
            return NetMessage.eQUEST_REWARD.EMBLEM;
        }
        else if (strReward.ToUpper().Equals("ICON") == true)
        {
            return NetMessage.eQUEST_REWARD.ICON;
        }
        else
        {
            return NetMessage.eQUEST_REWARD.MAX;
        }
    }
	public void GetAspectRatio(int screenX, int screenY, out int aspectX, out int aspectY)
	{
		// The original sides are kept in x and y; screenX and screenY are then reused for Euclid's
		// algorithm.
		int x = screenX, y = screenY;
		
		int t = 0;
		
		// Puts the larger side first. screenY must not be 0 here, since % by zero throws.
		if (screenX < screenY)
		{
			t = screenX;
			screenX = screenY;
			screenY = t;
		}
		
		// Euclid's algorithm: 1920 by 1080 goes through 1080/840, 840/240 and 240/120. Then 240 %
		// 120 is 0, leaving 120 as the common divisor.
		while (true)
		{
			t = screenX % screenY;
			if (t == 0)
				break;
			else
			{
				screenX = screenY;
				screenY = t;	
			}
		}
		// int.MinValue >> 31 is -1, so i & sign is int.MinValue, which is even. The first
		// condition therefore holds, and the test reduces to negating screenY when its sign bit is
		// set.
		int sign = int.MinValue;
		int i = sign>>31;
		if (1 != ((int)i&sign)%2 && (screenY & sign) == sign)
			screenY = -screenY;
		
		// Dividing the original sides keeps the input orientation: 1920 by 1080 gives 16 and 9,
		// while 1080 by 1920 gives 9 and 16.
		aspectX = x/screenY;
		aspectY = y/screenY;				
	}
	
	//"2012_08_20_02_49_43"
	public DateTime ParseDate(string strTime)
	{
		// 0 or an empty string means no date and yields a DateTime of zero ticks,
		// DateTime.MinValue.
		if(strTime.Equals("0") || strTime.Equals(string.Empty))
		{
			return new DateTime(0);
		}
		
		// Any of space, underscore, colon and hyphen separates fields, in any mix.
		char[] delimiterChars = {' ', '_' , ':' , '-' };

		string[] strTimeParse;
		strTimeParse = strTime.Split(delimiterChars);
		// Needs six numeric fields in year, month, day, hour, minute, second order. Fewer throws
		// IndexOutOfRangeException, non-digits throw FormatException, and an impossible date
		// throws from the DateTime constructor.
		int nYear = int.Parse(strTimeParse[0]);
		int nMonth = int.Parse(strTimeParse[1]);
		int nDay = int.Parse(strTimeParse[2]);
		int nHour = int.Parse(strTimeParse[3]);
		int nMinute = int.Parse(strTimeParse[4]);
		int nSec = int.Parse(strTimeParse[5]);
		return new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSec);
	}
	
	//비트열 참거짓 구하기.
	public bool IsBit(int nIndex, sbyte[] bitList)
	{
		// Bits are numbered from the least significant bit of byte 0, so index 10 reads byte 1,
		// bit 2.
		if(bitList == null) return false;
		
		sbyte null_sbyte = 0;
		int nArrayIndex = (int)(nIndex / 8);
		int nByteIndex = (int)(nIndex % 8);

        try
        {
            // An index past the end of the array reads as false instead of throwing.
            if (bitList.Length <= nArrayIndex) return false;
            null_sbyte = bitList[nArrayIndex];
            // Shifting a negative sbyte fills with ones, but only the lowest bit is kept, so bit 7
            // still reads correctly.
            if ((null_sbyte >> nByteIndex & 1) == 1)
            {
                return true;
            }

            return false;
        }
        catch
        {
            // Any exception from the lookup also reads as false.
            return false;
        }
	}
	
	//비트열 On Off(False) 상태 셋.
	public void SetBit(int nIndex, sbyte[] bitList)
	{
		byte temp = 0;
		int nArrayIndex = (int)(nIndex / 8);
		int nByteIndex = (int)(nIndex % 8);

        // The empty catch swallows a null array or an out-of-range index, leaving the array
        // unchanged.
        try
        {
            temp = (byte)bitList[nArrayIndex];
            // The chain amounts to temp |= 1 << nByteIndex for 0..7. Going through byte lets bit 7
            // (128) become a negative sbyte on the way back, and index 10 sets bit 2 of byte 1.
            if (nByteIndex == 0)
                temp |= 1;
            else if (nByteIndex == 1)
                temp |= 2;
            else if (nByteIndex == 2)
                temp |= 4;
            else if (nByteIndex == 3)
                temp |= 8;
            else if (nByteIndex == 4)
                temp |= 16;
            else if (nByteIndex == 5)
                temp |= 32;
            else if (nByteIndex == 6)
                temp |= 64;
            else if (nByteIndex == 7)
                temp |= 128;

            bitList[nArrayIndex] = (sbyte)temp;
        }
        catch { };
	}
	
	
	
	/// <summary>
	/// 지정된 rect width 만큼 문자열을 출력 하게 하기 위해, 최대라인 수만큼 넘지 않도록 줄바꿈 문자를 넣어준다.
	/// </summary>
	/// <returns>The string line feed.</returns>
	/// <param name="text">Text.</param>
	/// <param name="maxline">Maxline.</param>
	/// <param name="linewidth">Linewidth.</param>
	/// <param name="strfont">Strfont.</param>
	/// <param name="xgap">Xgap.</param>
	/// <param name="fscale">Fscale.</param>
	public string InsertStringLineFeed(string text, int maxline, int linewidth, string strfont, int xgap, float fscale)
	{
		Rect rect;
		// front marks the start of the current line, and back advances one character at a time
		// until the measured width passes the line width.
		int front 	= 0, back = 0;
		string str 	= string.Empty;
		int nLineCount = 1;	
		
		// Makes at most maxline - 1 breaks; whatever text remains after that is appended unbroken,
		// however wide it is.
		for(;(nLineCount < maxline) && (back < text.Length); nLineCount++)
		{
			while(true)
			{
                // Measures the substring from front to back inclusive and compares its width
                // against linewidth times TextureMgr.SCALE.
                rect = TextureMgr.Instance.GetDrawFontRect(strfont, text.Substring(front, back - front + 1), TextureMgr.AlignOPT.LEFT_TOP, xgap, fscale, true);
				if(rect.width > linewidth * TextureMgr.Instance.SCALE)		break;
						
				back++;		
				if(back >= text.Length)										break;
			}

			// back is the first character that did not fit, so the line ends before it and the
			// next line starts there; each line is followed by gs.gsString.LineFeedMacro.
			str += text.Substring(front, back - front) + gs.gsString.LineFeedMacro;			front = back;
		}
		
		// Appends the remainder after the last break; with maxline 1 the text comes back
		// unchanged.
		str += text.Substring(front);
		return str;
	} 

    public bool IsIPad()
    {
        // Substring match on SystemInfo.deviceModel.
        if (SystemInfo.deviceModel.Contains("iPad"))
        {
            return true;
        }

        return false;
    }

    public bool IsIPhone()
    {
        if (SystemInfo.deviceModel.Contains("iPhone") == true)
        {
            return true;
        }

        return false;
    }

    // 지정된 시간만큼 딜레이를 반복한다.
    public IEnumerator Sleep(float fTime)
    {
        // Never finishes on its own; a coroutine running it waits in steps of fTime until it is
        // stopped.
        while (true)
        {
            yield return new WaitForSeconds(fTime);
        }
    }
	
	//스크린샷 저장.
	public void ScreenShot( )
	{
		DateTime time = Singleton<TimeManager>.Instance.GetCurrentTime();
		
		// Writes into Application.persistentDataPath. The file name is built from the time fields
		// without zero padding.
		string filepath = Application.persistentDataPath + "/";		
		string filename = String.Format("Golfstar{0}{1}{2}{3}{4}{5}.png",time.Year,time.Month,time.Day,time.Hour,time.Minute,time.Second);
		Application.CaptureScreenshot(filepath + filename);
	}	
	
	public string GetMacAddress()	//Android 에서의 맥주소 추출.
	{
		string macAddr = string.Empty;
		// Android only: fetches the current activity through UnityPlayer and passes it to a static
		// Java helper that returns the address string.
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
		cls = new AndroidJavaClass("com.galrarex.module.util.WrapperUtility");
		macAddr = cls.CallStatic<string>("getMacAddress", new object[] { obj });
		return macAddr;
	}
	
	public NetMessage.eLANGUAGE_CODE GetDeviceLanguage()
	{		
		NetMessage.eLANGUAGE_CODE lang = NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
		// Chinese without a script maps to simplified and Portuguese maps to BRAZIL; any unlisted
		// language falls back to English.
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Korean:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_KOR;
			break;

		case SystemLanguage.Japanese:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_JPN;
			break;

		case SystemLanguage.ChineseTraditional:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW;
			break;

		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.Chinese:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN;
			break;                        
			
		case SystemLanguage.French:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_FRN;
			break;
			
		case SystemLanguage.German:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_GER;
			break;
			
        case SystemLanguage.Portuguese:
            lang = NetMessage.eLANGUAGE_CODE.BRAZIL;
            break;
            
        case SystemLanguage.Thai:
            lang = NetMessage.eLANGUAGE_CODE.THAI;
            break;

        case SystemLanguage.Indonesian:
            lang = NetMessage.eLANGUAGE_CODE.INDONESIA;
            break;
			
		default:
			lang = NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
			break;
		}
		
		return lang;
	}
	
	public string StringReduece(string fontSize, string strSrc, float fMaxWidth, TextureMgr.AlignOPT alignOpt = TextureMgr.AlignOPT.LEFT_TOP, int gap = 0, float scale = 1.0f)
	{
		string strDst = string.Empty;
		strDst = strSrc;
		
        // Measured once at full length; text that already fits is returned unchanged.
        Rect rect = TextureMgr.Instance.GetDrawFontRect(fontSize, strSrc, alignOpt, gap, scale, true);
        if (strDst.Length > 0 && rect.width > fMaxWidth)
        {
            // Drops characters from the end, trims trailing spaces and appends two dots until the
            // shortened text fits. If even one character plus the dots is too wide, that
            // one-character form is returned.
            for (int i = strSrc.Length - 1; i > 0; i--)
			{
                strDst = strSrc.Substring(0, i).TrimEnd() + "..";

                rect = TextureMgr.Instance.GetDrawFontRect(fontSize, strDst, alignOpt, gap, scale, true);
                if (rect.width <= fMaxWidth)
				{
					break;
				}
			}
		}
		return strDst;
	}
	
	/// <summary>
	/// Whether str (4 characters from a '#') is one of the macros the texts carry: a line feed, the
	/// player's name or a colour.
	/// </summary>
	public bool IsMacro(string str)
	{
		return str.Equals(gs.gsString.LineFeedMacro) || str.Equals(gs.gsString.PlayerNameMacro) || TextureMgr.Instance.IsColorMacro(str);
	}

	/// <summary>
	/// value kept within min..max; all three of one type.
	/// </summary>
	public T GetMinMaxRestriction<T>(T value, T min, T max) where T : IComparable<T>
	{
		// min is checked first, so if min exceeds max, a low value returns min. Example: 5 within
		// 0..3 returns 3, and -1 returns 0.
		if (value.CompareTo(min) < 0)
			return min;
		if (value.CompareTo(max) > 0)
			return max;
		return value;
	}

	public gs.eDAYOFWEEK GetDayOfWeek(DateTime time)
	{		
		switch(time.DayOfWeek)
		{
			case DayOfWeek.Monday: 		return gs.eDAYOFWEEK.MONDAY;
			case DayOfWeek.Tuesday: 	return gs.eDAYOFWEEK.TUESDAY;
			case DayOfWeek.Wednesday: 	return gs.eDAYOFWEEK.WEDNESDAY;			
			case DayOfWeek.Thursday: 	return gs.eDAYOFWEEK.THURSDAY;
			case DayOfWeek.Friday: 		return gs.eDAYOFWEEK.FRIDAY;
			case DayOfWeek.Saturday: 	return gs.eDAYOFWEEK.SATURDAY;
			case DayOfWeek.Sunday: 		return gs.eDAYOFWEEK.SUNDAY;
			default:					break;			
		}
		
		// Reached only for a DayOfWeek outside the seven named values, such as one produced by a
		// cast.
		return gs.eDAYOFWEEK.WEEK_MAX;
	}

    /// <summary>
    /// 엔트리 정보를 지정된 키로 XOR 변형시킴
    /// </summary>
    /// <param name="data_"></param>
    /// <param name="len_"></param>
    /// <returns></returns>
	public int DataXOR( byte[] data_ , int len_ )
	{
		// Two 8-character key rows alternate by block: block 0 uses row 0, block 1 row 1, block 2
		// row 0 again.
		char[,] md5 = new char[,]{{'K', 'E', 'Y', '_', 'P', 'A', 'R', '1'}, {'K', 'E', 'Y', '_', 'P', 'A', 'R', '2'}};
		
		// Only whole 8-byte blocks change, so with len_ 20, bytes 16 to 19 pass through. XOR with
		// the same rows restores the data, so the same call both scrambles and unscrambles.
		for(int i = 0 ; i < len_ / 8 ; ++i)
		{
			
			int c = i % 2;
			
			for(int j = 0 ; j < 8 ; ++j)
			{
				// len_ must not exceed the array length, or the write throws
				// IndexOutOfRangeException.
				data_[i * 8 + j] = (byte)((byte)md5[c, j] ^ data_[i * 8 + j]);
			}
        }
		
        // The result is written into data_ in place; the return value carries nothing.
        return 0;
	}
	
	public string MD5HashFunc(byte[] data)
	{		
		StringBuilder buildString = new StringBuilder();
		
		MD5 md5Value = new MD5CryptoServiceProvider();		
		// MD5 gives 16 bytes, written out as 32 lowercase hex characters.
		byte[] Hash = md5Value.ComputeHash( data );
		for(int i = 0 ; i < Hash.Length ; ++i)
		{
			buildString.Append(Hash[i].ToString("x2"));
		}
		
		return buildString.ToString();
	}

    /// <summary>
    /// 기기가 Sleep 상태로 들어가지 않도록 조정
    /// </summary>
    /// <param name="bLock"></param>
    public void SetWakeLock(bool bLock)
    {
        if (bLock)
        {
            // NeverSleep keeps the screen on; SystemSetting hands control back to the device's own
            // timeout.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        else
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }


    /// <summary>
    /// Native로 메세지를 보냄 (result값 - 1 : 정상, 2 : 기기에 카카오 어플 없음, 3 : Callback 등록이 되지 않음, 4 : 웹 전송 적용(웹에서 알아서 해줘서 의미없음), 9 : 알 수 없는 오류 
    /// </summary> 
    public int SendKakaoMSG()	
	{
		int result = 0;

        // The marker #$#$ in the build text stands for a line break and is replaced before
        // sending.
        string body = BuildInfo.GetSendKakaoMSG();
        string sms = string.Empty;

        body = body.Replace("#$#$", "\n");

        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
        // Calls a static method on the app's MainActivity with the body, package name, client
        // version, download links and a link built from the package name; sms is passed empty. The
        // native return code is logged and returned.
        result = cls.CallStatic<int>("sendKakao", new object[] { body, BuildInfo.GetPackageName(), gs.CConst.CL_STR_VERSION_, "Golfstar", "utf-8", 
																BuildInfo.GetIOSDownloadLink(), sms, BuildInfo.GetAndroidDonwloadLink(), (BuildInfo.GetPackageName() + "://starActivity")});

        Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);

        Singleton<LogManager>.Instance.LogUnity("SendKakaoMSG >> body : " + body);

        return result;
	}

    /// <summary>
    /// Native 이메일 발송( result값 - 1 : 정상, 3 : Callback 등록이 되지 않음, 4 : 웹 전송 적용(웹에서 알아서 해줘서 의미없음), 9 : 알 수 없는 오류 )
    /// </summary>
    public int SendEmailLog( string log )
    {
        int result = 0;

        // Fixed subject; the whole log text becomes the body.
        string subject = "Log!!!!";
        string body = log;

        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
        result = cls.CallStatic<int>("sendMail", new object[] { subject, body });

        Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        Singleton<LogManager>.Instance.LogUnity("SendEmailLog >> subject : " + subject);
        Singleton<LogManager>.Instance.LogUnity("SendEmailLog >> body : " + body);

        return result;
    }

    /// <summary>
    /// Native 이메일 발송( result값 - 1 : 정상, 3 : Callback 등록이 되지 않음, 4 : 웹 전송 적용(웹에서 알아서 해줘서 의미없음), 9 : 알 수 없는 오류 )
    /// </summary>
    public int SendEmailMSG(string log = "null")
    {
        int result = 0;

        string subject = BuildInfo.GetSendEmailSubjectMSG();
        string body = BuildInfo.GetSendEmailBodyMSG();
        subject = subject.Replace("#$#$", "\n");
        body = body.Replace("#$#$", "\n");

        // The string "null" is a sentinel, not a null reference, and keeps the build-info subject
        // and body. Any other value replaces the subject with the send time as unpadded h:m:s and
        // the body with the log.
        if (log != "null")
        {
            DateTime dt = Singleton<TimeManager>.Instance.GetCurrentTime();
            subject = "Send Time : " + dt.Hour + ":" + dt.Minute + ":" + dt.Second;
            body = log;
        }

        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
        result = cls.CallStatic<int>("sendMail", new object[] { subject, body });

        Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        Singleton<LogManager>.Instance.LogUnity("SendEmailMSG >> subject : " + subject);
        Singleton<LogManager>.Instance.LogUnity("SendEmailMSG >> body : " + body);

        return result;
    }

    public int SendSmsMSG()
    {
        int result = 0;

        // The body comes from BuildInfo with #$#$ markers turned into line breaks and goes to the
        // native SMS method.
        string body = BuildInfo.GetSendSmsMSG();

        body = body.Replace("#$#$", "\n");

        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
        result = cls.CallStatic<int>("sendSMS", new object[] { body });

        Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        Singleton<LogManager>.Instance.LogUnity("SendSmsMSG >> body : " + body);

        return result;
    }

    /// <summary>
    /// 대표님 주문. 일반초대를 sms로도 보냄.
    /// </summary>
    /// <returns></returns>
    public int SendSmsMsgForFriendsInviteGame()
    {
        int result = 0;

        string id = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        string body = null;

        // A null body sends nothing; the method then logs the null body and returns 0.
        body = BuildInfo.GetSendSmsMsgForFriendsInviteGame();

        if (body != null)
        {
            body = body.Replace("#$#$", "\n");
            AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
            result = cls.CallStatic<int>("sendSMS", new object[] { body });
            
            Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        }

        Singleton<LogManager>.Instance.LogUnity("SendSmsMsgForFriendsInviteGame >> body : " + body);

        return result;
    }

    /// <summary>
    /// 대표님 주문. 일반초대를 sms로도 보냄. 갤러리에서 초대 출력
    /// </summary>
    /// <returns></returns>
    public int SendSmsMsgForFriendsGallaryInviteGame()
    {
        int result = 0;

        string id = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        string body = null;

        // Same flow as SendSmsMsgForFriendsInviteGame, with a different BuildInfo text.
        body = BuildInfo.GetSendSmsMsgForFriendsGallaryInviteGame();

        if (body != null)
        {
            body = body.Replace("#$#$", "\n");
            AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
            result = cls.CallStatic<int>("sendSMS", new object[] { body });

            Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        }

        Singleton<LogManager>.Instance.LogUnity("SendSmsMsgForFriendsInviteGame >> body : " + body);

        return result;
    }

    /// <summary>
    /// 대표님 주문. 커스텀을 sms로도 보냄.
    /// </summary>
    /// <returns></returns>
    public int SendSmsMsgForCustomInviteGame()
    {
        int result = 0;

        string id = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        string body = null;

        // Same flow as SendSmsMsgForFriendsInviteGame, with a different BuildInfo text.
        body = BuildInfo.GetSendSmsMsgForCustomInviteGame();

        if (body != null)
        {
            body = body.Replace("#$#$", "\n");
            AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
            result = cls.CallStatic<int>("sendSMS", new object[] { body });

            Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        }

        Singleton<LogManager>.Instance.LogUnity("SendSmsMsgForFriendsInviteGame >> body : " + body);

        return result;
    }

    /// <summary>
    /// 대표님 주문. 커스텀을 sms로도 보냄. 갤러리에서 초대 출력
    /// </summary>
    /// <returns></returns>
    public int SendSmsMsgForCustomGallaryInviteGame()
    {
        int result = 0;

        string id = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        string body = null;

        // Same flow as SendSmsMsgForFriendsInviteGame, with a different BuildInfo text.
        body = BuildInfo.GetSendSmsMsgForCustomGallaryInviteGame();

        if (body != null)
        {
            body = body.Replace("#$#$", "\n");
            AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
            result = cls.CallStatic<int>("sendSMS", new object[] { body });

            Singleton<LogManager>.Instance.LogUnity("[dev] result : " + result);
        }

        Singleton<LogManager>.Instance.LogUnity("SendSmsMsgForFriendsInviteGame >> body : " + body);

        return result;
    }

    /// <summary>
    /// kakao facebook 키보드 띄워줌. (431, 437)
    /// </summary>
    /// <param name="id"></param>
    public void KeyboardShow_434(int id)
    {
        Singleton<LogManager>.Instance.LogUnity("KeyboardShow_434 >> id : " + id);

        // Passes id straight to the native KeyboardShow method; nothing is returned.
        AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
        cls.CallStatic("KeyboardShow", new object[] { id });
    }

    public void SetOriginalScreenSize(int w, int h)
	{
		m_nScreenWidth = w;
		m_nScreenHeight = h;
	}

	public int OriginalScreenWidth 
	{
		get
		{
			return m_nScreenWidth;
		}
	}

	public int OriginalScreenHeight 
	{
		get
		{
			return m_nScreenHeight;
		}
	}
	
	///@brief SafeAreaDeviceCheck에서 호출하는 함수
    private Rect GetSafeArea() 
	{
		// Returns the full screen at the origin and logs its four values.
		float x = 0f;
        float y = 0f;
        float w = Screen.width;
        float h = Screen.height;
		string strLogmessage = string.Format("GetSafeAreaImpl -- {0} , {1} , {2} , {3}",x,y,w,h);
        Singleton<LogMgrEX>.Instance.AddLog(strLogmessage , "SafeArea_Info");
        return new Rect(x, y, w, h);
    }

    public void SafeAreaDeviceCheck()
    {
        mSafeAreaRect = GetSafeArea();

        // Flags a safe area when the rect's width differs from the screen width. This must run
        // before GetSafeAreaRect or its variants return anything but a zero rect.
        if(Screen.width != mSafeAreaRect.width)
        {
            mIsSafeArea = true;
        }
        else
        {
            mIsSafeArea = false;
        }
    }
    
    public Rect GetSafeAreaRect()
    {
        Rect rect = mSafeAreaRect;
        if(mIsSafeArea)
        {
            // When flagged, y is reset to 0 and the height grows by 30.
            rect = new Rect(mSafeAreaRect.x, 0.0f, mSafeAreaRect.width, mSafeAreaRect.height + 30.0f);
        }

        return rect;
    }

    public Rect GetSafeAreaRect_UGUI()
    {
        Rect rect = mSafeAreaRect;

        if(mIsSafeArea)
        {
            // The UGUI variant moves y down by 30 instead of resetting it, with the same height
            // gain.
            rect = new Rect(mSafeAreaRect.x, mSafeAreaRect.y - 30.0f, mSafeAreaRect.width, mSafeAreaRect.height + 30.0f);
        }

        return rect;
    }

    public Vector2 GetSafeAreaScale() 
	{ 
	    Vector2 scale = Vector2.one;
        Rect rect = GetSafeAreaRect();
		// Ratios of the GetSafeAreaRect size to the screen size; an unflagged full-screen rect
		// gives 1, 1.
		scale.x = (float)rect.width / (float)Screen.width;
		scale.y = (float)rect.height / (float)Screen.height;

	    return scale;
	}
	
	public string MakeCullingMaskString(int iMask)
	{
		// LayerMask.NameToLayer returns -1 for a name with no layer, and since C# masks shift
		// counts, 1 << -1 tests bit 31.
		string[] strs = {"Default","TransparentFX","Ignore Raycast","Water","Background","Object","GUI","Player","Shadow","3DUI", "PVPResultPlayer", "Ball", "Flag" };
		string strMessage = string.Empty;
		foreach(string s in strs)
		{
			int iLayerIndex = LayerMask.NameToLayer(s);
            if ((iMask & (1 << iLayerIndex)) != 0)
			{
				// Names come out in list order, each followed by a space.
				strMessage += (s + " ");
			}
		}
		return strMessage;
	}
	
	public long GetAvailStorageSize()
	{
		long    availStorageSize        = -1;
				
		AndroidJavaClass cls            = new AndroidJavaClass(BuildInfo.GetPackageName() + ".MainActivity");
		// All four sizes are fetched and logged, but only the external one becomes the result.
		long    internalMemorySize      = cls.CallStatic<long>("getInternalMemorySize");		
		long    externalMemorySize      = cls.CallStatic<long>("getExternalMemorySize");
		long    downloadCacheMemorySize = cls.CallStatic<long>("getDownloadCacheMemorySize");	
		long    rootMemorySize          = cls.CallStatic<long>("getRootMemorySize");

		Singleton<LogManager>.Instance.LogUnity("GetAvailStorageSize >> internalMemorySize : " + (internalMemorySize));
        Singleton<LogManager>.Instance.LogUnity("GetAvailStorageSize >> externalMemorySize : " + (externalMemorySize));
        Singleton<LogManager>.Instance.LogUnity("GetAvailStorageSize >> downloadCacheMemorySize : " + (downloadCacheMemorySize));
        Singleton<LogManager>.Instance.LogUnity("GetAvailStorageSize >> rootMemorySize : " + (rootMemorySize));

        availStorageSize = externalMemorySize;

		// -1 passes through unchanged; any other value is divided from bytes to megabytes, e.g.
		// 2147483648 becomes 2048.
		if(availStorageSize != -1) 
		{
			availStorageSize /= 1048576; // 1024 * 1024    (M단위)
		}

		Singleton<LogManager>.Instance.LogUnity("GetAvailStorageSize >> availStorageSize : " + (availStorageSize));

        return availStorageSize;
	}
	
	public bool IsDownloadable()
	{
		long availSize  = GetAvailStorageSize();

		// Needs at least 1500 in GetAvailStorageSize's units, so -1 fails.
		if(availSize >= 1500) 
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public string GetPlusItemIconName(NetMessage.ePLUS_TYPE type)
	{
		// Unlisted plus types give an empty name.
		if(type == NetMessage.ePLUS_TYPE.COIN)
		{
			return "ios_img_main_chancemark";
		}
		else if(type == NetMessage.ePLUS_TYPE.HEART)
		{
			return "ios_img_main_drink";	
		}
		else if(type == NetMessage.ePLUS_TYPE.EXP)
		{
			return "ios_img_main_exp";	
		}
		else if(type == NetMessage.ePLUS_TYPE.SCORE)
		{
			return "img_item_40013";
		}
		else if(type == NetMessage.ePLUS_TYPE.DRIVINGRANGE_SCORE)
		{
			return "img_item_40010";	
		}

		return string.Empty;
	}
	
	public Color GetPlusTypecolor(NetMessage.ePLUS_TYPE plusType)
	{
		// SCORE, HEART and DRIVINGRANGE_SCORE have their own tints; EXP and every other type are
		// white.
		if(plusType == NetMessage.ePLUS_TYPE.SCORE)
		{
			return new Color(0.686f, 1.0f, 0.352f);
		}
		else if(plusType == NetMessage.ePLUS_TYPE.HEART)
		{
			return new Color(1.0f, 0.392f, 0.0f);
		}
		else if(plusType == NetMessage.ePLUS_TYPE.DRIVINGRANGE_SCORE)
		{
			return new Color(1.0f, 0.784f, 0.0f);
		}
		else if(plusType == NetMessage.ePLUS_TYPE.EXP)
		{
			return Color.white;
		}
			
		return Color.white;
	}

	///@brief 돈종류를 넣으면 해당돈 텍스쳐정보를 돌려줌
	public static TexInfo GetMoneyTex(NetMessage.eMONEY_TYPE moneyType)
	{
		switch(moneyType)
		{
		// Gold and star icons go through GetTexInfo, coin and drink through GetInfo; unlisted
		// types fall back to the gold icon.
		case NetMessage.eMONEY_TYPE.MONEY_GOLD: return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");
		case NetMessage.eMONEY_TYPE.MONEY_STAR: return TaiManager.Instance.GetTexInfo("ios_img_main_cashmark");
		case NetMessage.eMONEY_TYPE.MONEY_COIN: return TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		case NetMessage.eMONEY_TYPE.MONEY_DRINK:return TaiManager.Instance.GetInfo("ios_img_main_drink");
		}
		return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");
	}

    public List<Vector2> GetUIReposition(List<TexInfo> children, UISortType type, Vector2 offset)
    {
        // 전체 width 계산
        float totalWidth = 0f;
        // The totals include one offset per child, so the centering below subtracts one offset to
        // get the span from first edge to last.
        float totalHeight = 0f;
        for (int i = 0; i < children.Count; i++)
        {
            totalWidth += children[i].Width + offset.x;
            totalHeight += children[i].Height + offset.y;
        }


        float x = 0f;
        float y = 0f;
        // ROWCENTER starts x at minus half the span. Widths 100 and 50 with offset.x 10 give a
        // span of 170 - 10 = 160, so x starts at -80.
        if (((int)type & (int)UISortType.ROWCENTER) != 0)
            x = -((totalWidth - offset.x) / 2);

        // COLCENTER starts y at plus half the span; y grows upward, and children are laid downward
        // from there.
        if (((int)type & (int)UISortType.COLCENTER) != 0)
            y = (totalHeight-offset.y) / 2;

        List<Vector2> positionList = new List<Vector2>();
        for (int i = 0; i < children.Count; i++)
        {
            // The bounds are centered on zero, so center is 0 and extents are half the size; each
            // position is a child's center.
            Bounds childBound = new Bounds(new Vector3(0,0,0), new Vector3(children[i].Width, children[i].Height, 0f));
            Vector2 position = Vector2.zero;

            if (type == UISortType.LEFT || type == UISortType.RIGHT || type == UISortType.ROWCENTER)
            {
                position.y = 0;
            }
            else if (type == UISortType.UP || type == UISortType.DOWN || type == UISortType.COLCENTER)
            {
                position.x = 0;
            }


            // LEFT lays children out leftward from 0: each center sits half a width left of x,
            // then x moves left by width plus offset.
            if (((int)type & (int)UISortType.LEFT) != 0)
            {
                position.x = x + childBound.center.x - childBound.extents.x;

                x -= (childBound.size.x + offset.x);
            }

            // ROWCENTER lays children out rightward from its start. With the example above, the
            // centers land at -30 and 55, covering -80 to 80.
            if (((int)type & (int)UISortType.ROWCENTER) != 0)
            {
                position.x = x + childBound.extents.x - childBound.center.x;

                x += (childBound.size.x + offset.x);
            }

            // RIGHT lays children out rightward from 0, like ROWCENTER without the centered start.
            if (((int)type & (int)UISortType.RIGHT) != 0)
            {
                position.x = x + childBound.extents.x - childBound.center.x;

                x += (childBound.size.x + offset.x);
            }

            

            // UP stacks children upward. x is reset to 0 after a horizontal branch has placed the
            // child, so a combined type such as RIGHTUP gives each child an x of half its own
            // width right of 0, forming one column.
            if (((int)type & (int)UISortType.UP) != 0)
            {
                x = 0f;
                position.y = y + childBound.extents.y - childBound.center.y;

                y += (childBound.size.y + offset.y);
            }

            if (((int)type & (int)UISortType.COLCENTER) != 0)
            {
                // COLCENTER moves downward: heights 40 and 20 with offset.y 10 start y at 35 and
                // put the centers at 15 and -25, covering 35 down to -35.
                position.y = y + childBound.center.y - childBound.extents.y;

                y -= (childBound.size.y + offset.y);
            }

            if (((int)type & (int)UISortType.DOWN) != 0)
            {
                // DOWN stacks children downward from 0 and, like UP, resets x for combined types.
                x = 0f;
                position.y = y + childBound.center.y - childBound.extents.y;

                y -= (childBound.size.y + offset.y);
            }

            positionList.Add(position);
        }

        return positionList;
    }



    /// <summary>
    /// 텍스쳐 정보를 Bounds로 변경
    /// </summary>
    /// <param name="tex">텍스쳐 정보</param>
    /// <param name="scale">크기 배율</param>
    /// <returns></returns>
    public Bounds GetTexInfoToBounds(TexInfo tex, Vector2 scale)
    {
        // Builds zero-centered bounds sized by the scaled texture, ready for the Bounds overload
        // of GetUIReposition.
        return new Bounds(Vector2.zero, new Vector2(tex.Width * scale.x, tex.Height * scale.y));
    }

    /// <summary>
    /// Bounds에 Anchor 정보를 추가 특정 방향으로 정렬
    /// type으로 넣을수 있는 값은 Left,Right,Rowcenter,Up,Down,Colcenter, UISortType 참조바람.
    /// LeftUp, LeftDown, RightUp, RightDown,
    /// 여기에서 Row는 컨텐츠가 item으로 표시되는 것을 의미하고, Col은 item의 열을 의미함.
    /// 2번째 아이템부터의 위치는 첫번째 아이템의 위치를 기준으로 결정됨.
    /// </summary>
    /// <param name="children"></param>
    /// <param name="type"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public List<Vector2> GetUIReposition(List<Bounds> children, UISortType type, Vector2 offset)
    {
        // 전체 width 계산
        float totalWidth = 0f;
        float totalHeight = 0f;
        for (int i = 0; i < children.Count; i++)
        {
            totalWidth += children[i].size.x + offset.x;
            totalHeight += children[i].size.y + offset.y;
        }

        // Same walk as the TexInfo overload, except each child's own center is used. Bounds not
        // centered on zero shift their positions by that center, while zero-centered bounds give
        // identical results.
        float x = 0f;
        float y = 0f;
        if (((int)type & (int)UISortType.ROWCENTER) != 0)
            x = -((totalWidth - offset.x) / 2);

        if (((int)type & (int)UISortType.COLCENTER) != 0)
            y = (totalHeight - offset.y) / 2;

        List<Vector2> positionList = new List<Vector2>();
        for (int i = 0; i < children.Count; i++)
        {
            Vector2 position = Vector2.zero;

            if (type == UISortType.LEFT || type == UISortType.RIGHT || type == UISortType.ROWCENTER)
            {
                position.y = 0;
            }
            else if (type == UISortType.UP || type == UISortType.DOWN || type == UISortType.COLCENTER)
            {
                position.x = 0;
            }


            if (((int)type & (int)UISortType.LEFT) != 0)
            {
                position.x = x + children[i].center.x - children[i].extents.x;

                x -= (children[i].size.x + offset.x);
            }

            if (((int)type & (int)UISortType.ROWCENTER) != 0)
            {
                position.x = x + children[i].extents.x - children[i].center.x;

                x += (children[i].size.x + offset.x);
            }

            if (((int)type & (int)UISortType.RIGHT) != 0)
            {
                position.x = x + children[i].extents.x - children[i].center.x;

                x += (children[i].size.x + offset.x);
            }



            if (((int)type & (int)UISortType.UP) != 0)
            {
                x = 0f;
                position.y = y + children[i].extents.y - children[i].center.y;

                y += (children[i].size.y + offset.y);
            }

            if (((int)type & (int)UISortType.COLCENTER) != 0)
            {
                position.y = y + children[i].center.y - children[i].extents.y;

                y -= (children[i].size.y + offset.y);
            }

            if (((int)type & (int)UISortType.DOWN) != 0)
            {
                x = 0f;
                position.y = y + children[i].center.y - children[i].extents.y;

                y -= (children[i].size.y + offset.y);
            }

            positionList.Add(position);
        }

        return positionList;
    }

    public GameObject CreateGameObject(string prefabPath, GameObject parent = null)
    {
        // Loads through ResourceLoader; if the loaded object is not a GameObject, the as cast
        // yields null.
        UnityEngine.Object resource = ResourceLoader.Load(prefabPath);
        GameObject obj = null;

        if (parent != null)
        {
            // worldPositionStays false keeps the prefab's local position, rotation and scale under
            // the parent.
            obj = UnityEngine.Object.Instantiate(resource, parent.transform, false) as GameObject;
        }
        else
        {
            obj = UnityEngine.Object.Instantiate(resource) as GameObject;
        }

        return obj;
    }

    public T CreateGameObject<T>(string prefabPath, GameObject parent = null) where T : Component
    {
        GameObject obj = CreateGameObject(prefabPath, parent);
        T component = obj.GetComponent<T>();
        // Reuses a component already on the prefab root and adds one only when it is missing.
        if (component == null)
        {
            component = obj.AddComponent<T>();
        }

        return component;
    }

	
	///@brief 문자열에 포함된 라틴 알파벳을 원하는 문자로 치환해준다. (인니에서 영문이름때문에 신고들어옴)
	public void LatinAlphabetFilter(ref string aMsg, char aNewChar)
	{
        Singleton<LogManager>.Instance.Log("######## LatinAlphabetFilter : " + aMsg);
        // Runs only when LocalizedMgr.LocalIndex is 2; for any other index the message is returned
        // untouched.
        if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)//인니면
		{
			// foreach keeps walking the string it started with, so reassigning aMsg inside the
			// loop does not disturb the walk. Each letter's Replace changes all its copies at
			// once.
			foreach(char c in aMsg)
			{
				UnicodeCategory type = CharUnicodeInfo.GetUnicodeCategory(c);
				// Any uppercase or lowercase letter counts, not just A to Z. Uncased scripts such
				// as Hangul (category OtherLetter) are left alone, so with '*' the text ab plus a
				// Hangul syllable becomes ** plus the syllable.
				if(type == UnicodeCategory.LowercaseLetter || type == UnicodeCategory.UppercaseLetter)
				{
					aMsg = aMsg.Replace(c, aNewChar);
					
				}
			}	
		}
	}

    /// <summary>
    /// 입력받은 DateTime에 대해 시,분,초를 제거하고, 기본값 0을 대입해서 반환한다.
    /// Date만 사용하는 루틴들의 경우 시,분,초값에 Parse해석시 문제가 발생하기 때문
    /// 정기맞춤형 마케팅 슬라이드 노출 시간대 체크루틴
    /// </summary>
    /// <param name="aDate"></param>
    public DateTime GetDateZeroTime(DateTime aDate)
    {
        // The new DateTime has Kind Unspecified, whatever aDate's Kind was.
        return new DateTime(aDate.Year, aDate.Month, aDate.Day, 0, 0, 0);
    }

    /// <summary>
    /// 입력받은 DateTime이 있는 달의 1일 0시 0분 0초 시각을 반환한다.
    /// 월정액 결제시 아이템 지급이 언제 일어났는지 체크하기 위함
    /// </summary>
    /// <param name="aDate"></param>
    /// <returns></returns>
    public DateTime GetMonthlyFirstDayTime(DateTime aDate)
    {
        // Returns midnight on day 1 of aDate's month, for any day in that month.
        return new DateTime(aDate.Year, aDate.Month, 1, 0, 0, 0);

    }
    /// <summary>
    /// 각 인수에 쓰이는 값은 [0-255] 범위로 그대로 사용합니다. 외부에서 255로 나눌 필요가 없습니다.
    /// 특히 alpha값의 경우 투명하지 않는 Color의 경우 255를 사용합니다.
    /// Font Color의 경우 대부분 255를 사용합니다.
    /// 사용예)
    /// Color fontColor = new Color();
    /// fontColor = CUtil.Instance.Get255Color(46, 45, 43);
    /// </summary>
    /// <param name="_r"></param>
    /// <param name="_g"></param>
    /// <param name="_b"></param>
    /// <param name="_a"></param>
    /// <returns></returns>
    public Color Get255Color(float _r, float _g, float _b, float _a = 255.0f)
    {
        // Each channel is divided by 255: (255, 128, 0) gives about (1, 0.502, 0), with alpha 1 by
        // default.
        Color color = new Color(_r / 255.0f, _g / 255.0f, _b / 255.0f, _a / 255.0f);
        return color;
    }

    /// <summary>
    /// RequestJson을 하기전에 콜백 변수를 셋업한다. 그리고 멀티 태스킹 하기 때문에 API 서버로 다른 리퀘스트를 하려고 한다면 이 이전에 사용된 RequestJson이 재호출이 완료될때 까지 사용해서는 안되고, 재호출이 완료되고 난 후 이 함수로 시작하는 RequestJson 함수를 리퀘스트 해야함
    /// </summary>
    /// <param name="aPostUrl"></param>
    /// <param name="aJSonObjectBody"></param>
    /// <param name="aCompleteAlram">saved Json 정보 return 됨</param>
    public void RequestJson( string aPostUrl, string aJSonObjectBody, LastRcvJSONCompleteCall aCompleteAlram )
    {
        // The callback is stored before the coroutine starts, so it is in place when Post
        // finishes.
        m_LastRcvJSonCompleteCall       = aCompleteAlram;

        // Runs on CEngine's MonoBehaviour, so the request runs under that object's coroutines.
        CEngine.Instance.StartCoroutine(Post(aPostUrl, aJSonObjectBody));        
    }

    /// <summary>
    /// Post로 원본 URL에 데이터를Body에 넣고 Request하는 함수. 이때 Pristine한 URL 상태로 Request함. 다만 Body만 JSon형식으로 저장해서 보냄
    /// </summary>
    /// <param name="aUrl">Request할 Url</param>
    /// <param name="aBodyJSonString">Json Body 문자열</param>
    /// <returns></returns>
    IEnumerator Post(string aUrl, string aBodyJSonString)
    {
        Debug.Log("#### aUrl : " + aUrl);
        Debug.Log("#### aBodyJsonString : " + aBodyJSonString);

        UnityWebRequest lRequest            = new UnityWebRequest(aUrl, UnityWebRequest.kHttpVerbPOST);            
        // The JSON text goes out as the raw UTF-8 body, and the URL is sent as given.
        byte[] lBodyRaw                     = new System.Text.UTF8Encoding().GetBytes(aBodyJSonString);
        lRequest.uploadHandler              = new UploadHandlerRaw(lBodyRaw);
        lRequest.downloadHandler            = new DownloadHandlerBuffer();
        lRequest.SetRequestHeader("Content-Type", "application/json");

        // Resumes once the request has completed.
        yield return lRequest.Send();

        // The reply body is decoded as UTF-8 and parsed into a JSONObject, stored alongside the
        // HTTP status code.
        string lstrData                     = System.Text.Encoding.UTF8.GetString(lRequest.downloadHandler.data);
        m_LastReceivedJSonInfo              = new LastReceivedJSonInfo();

        if (m_LastReceivedJSonInfo != null)
        {
            m_LastReceivedJSonInfo.m_LastRcvJSonObject = new JSONObject(lstrData);
            m_LastReceivedJSonInfo.m_LastRcvJSonResponseCode = lRequest.responseCode;

            Debug.Log("######### m_LastRcvJSONObject : " + m_LastReceivedJSonInfo.m_LastRcvJSonObject.print(false));
        }
        
        Debug.Log("### lRequest.responseCode :" + lRequest.responseCode);

        // Invoked after the new info is stored, so the callback can read it through
        // GetLastReceivedJSonInfo.
        m_LastRcvJSonCompleteCall();
    }

    /// <summary>
    /// RequestJson이 성공하고 completeCallback 시 이 함수를 불러서 Json 정보를 확인 할 수 있음
    /// </summary>
    /// <returns></returns>
    public LastReceivedJSonInfo GetLastReceivedJSonInfo()
    {
        return m_LastReceivedJSonInfo;
    }

    /// <summary>
    /// ChestReward 출력, 보상함수에서 내부 출력 호출
    /// </summary>
    /// <param name="aSameNodeSelected">Click으로 Selected된 Node가 현재 Tooltip이 출력중인 Node와 같을 경우 True. Not이아니라 Same임</param>
    /// <param name="aToolTipControl"></param>
    /// <param name="aItemValue"></param>
    /// <param name="aItemType"></param>
    /// <param name="aAnchoredPosition3D"></param>
    /// <param name="aParents"></param>
    /// <param name="aHorizontalFilp"></param>
    /// <param name="aVerticalFilp"></param>
    /// <returns></returns>
    public bool OnShowItemDesc(bool aSameNodeSelected, ToolTipControl aToolTipControl, int aItemValue, NetMessage.eQUEST_REWARD aItemType, Vector3 aAnchoredPosition3D, Transform aParents,
        bool aHorizontalFilp, bool aVerticalFilp)
    {
        if(null == aToolTipControl)
		{
			return false;
		}
		
		// Acts as a toggle: a visible tooltip is hidden first, and a tap on the same node stops
		// there with false, leaving it closed.
		if(aToolTipControl.gameObject.activeSelf || aSameNodeSelected)
        {
            aToolTipControl.gameObject.SetActive(false);
            if(aSameNodeSelected)
                return false;
        }

        // Non-positive values and every reward type except ITEM leave the tooltip hidden and
        // return false.
        if (aItemValue <= 0)
            return false;

        //Item만 툴팁 활성화
        if(aItemType != NetMessage.eQUEST_REWARD.ITEM)
            return false;

        // A vertical flip mirrors the background on y.
        float lFlipValue    = 1.0f;
        if (aVerticalFilp)
            lFlipValue = -1.0f;
            
        aToolTipControl.transform.SetParent(aParents);
        aToolTipControl.transform.SetAsLastSibling();
        
        //Horizontal은 좌우 방향을 뜻함
        if (aHorizontalFilp)
        {
            // A horizontal flip mirrors the background on x and places it at x 60 instead of 50.
            aToolTipControl.m_ImgBg.transform.localScale                    = new Vector3(-1.0f, lFlipValue, aToolTipControl.m_ImgBg.transform.localScale.z);
            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D
                                                                            = new Vector3(60.0f, aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y,
                                                                                            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.z);
        }
        else
        {
            aToolTipControl.m_ImgBg.transform.localScale                    = new Vector3(1.0f, lFlipValue, aToolTipControl.m_ImgBg.transform.localScale.z);
            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D
                                                                            = new Vector3(50.0f, aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y,
                                                                                            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.z);
        }

        // Positions by anchoredPosition3D within the new parent, then shows the tooltip.
        aToolTipControl.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D = aAnchoredPosition3D;
        aToolTipControl.transform.localScale = Vector3.one;
        aToolTipControl.gameObject.SetActive(true);
               

        // The item is set after activation. SetData fills the tooltip, and the return reports
        // whether it is still active afterwards.
        aToolTipControl.m_ItemBase                  = Singleton<ItemManager>.Instance.GetItem(aItemValue);
        aToolTipControl.SetData();

        return aToolTipControl.gameObject.activeSelf;
    }

    public void ShowItemDesc(RectTransform aRectTransform, float aHalfSize, float aOffsetX, float aOffsetY, float aOverHalfOffsetX, float aOverHalfOffsetY,
         ref int aLastSelectedIndex, int aSelectedIndex, ToolTipControl aToolTipControl, int aRewardValue, NetMessage.eQUEST_REWARD aType, Transform lTranform, 
         bool aVerticalFlip = false)
    {
        RectTransform lNodeTransform        = aRectTransform;

        Vector3 lAnchoredPosition3D         = Vector3.zero;
        
        bool lHorizontalFlip                = false;

        // Nodes whose anchored x is past aHalfSize take the over-half offsets and a horizontally
        // mirrored tooltip.
        if (lNodeTransform.anchoredPosition.x > aHalfSize)
        {
            lAnchoredPosition3D             = new Vector3(lNodeTransform.anchoredPosition3D.x + aOverHalfOffsetX, lNodeTransform.anchoredPosition3D.y + aOverHalfOffsetY, lNodeTransform.anchoredPosition3D.z);
            lHorizontalFlip                 = true;
        }
        else
        {
            lAnchoredPosition3D             = new Vector3(lNodeTransform.anchoredPosition3D.x + aOffsetX, lNodeTransform.anchoredPosition3D.y + aOffsetY, lNodeTransform.anchoredPosition3D.z);
        }

        // Passing whether this index matches the last one makes a second tap on the same node
        // close the tooltip.
        bool lOpenResult                    = OnShowItemDesc(aLastSelectedIndex == aSelectedIndex, aToolTipControl, aRewardValue, aType, lAnchoredPosition3D, lTranform, lHorizontalFlip, aVerticalFlip);

        //해당 Index를 눌렀을 때 출력되었는지 체크
        if (lOpenResult)
        {
            // Example: tapping index 3 opens the tooltip and stores 3, tapping 3 again closes it
            // and stores -1, and a third tap opens it again.
            aLastSelectedIndex              = aSelectedIndex;
        }
        else
        {
            aLastSelectedIndex              = -1;
        }

        Singleton<LogManager>.Instance.Log("### lOpenResult : " + lOpenResult + " ## aLastSelectedIndex : " + aLastSelectedIndex);
    }

    /// <summary>
    /// ChestReward 출력, 보상함수에서 내부 출력 호출
    /// </summary>
    /// <param name="aToolTipControl"></param>
    /// <param name="aItemValue"></param>
    /// <param name="aItemType"></param>
    /// <param name="aAnchoredPosition3D"></param>
    /// <param name="aParents"></param>
    /// <param name="aHorizontalFilp"></param>
    /// <param name="aVerticalFilp"></param>
    /// <returns></returns>
    public bool OnShowItemDesc(ToolTipControl aToolTipControl, int aItemValue, byte aItemType, Vector3 aAnchoredPosition3D, Transform aParents,
        bool aHorizontalFilp, bool aVerticalFilp)
    {
        if (null == aToolTipControl)
        {
            return false;
        }

        // There is no toggle here: a visible tooltip is hidden and then reopened for the new item.
        if (aToolTipControl.gameObject.activeSelf)
        {
            aToolTipControl.gameObject.SetActive(false);
        }


        if (aItemValue <= 0)
            return false;        

        float lFlipValue = 1.0f;
        if (aVerticalFilp)
            lFlipValue = -1.0f;

        aToolTipControl.transform.SetParent(aParents);
        aToolTipControl.transform.SetAsLastSibling();
        
        //Horizontal은 좌우 방향을 뜻함
        if (aHorizontalFilp)
        {
            aToolTipControl.m_ImgBg.transform.localScale = new Vector3(-1.0f, lFlipValue, aToolTipControl.m_ImgBg.transform.localScale.z);
            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D
                                                                            = new Vector3(60.0f, aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y,
                                                                                            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.z);
        }
        else
        {
            aToolTipControl.m_ImgBg.transform.localScale = new Vector3(1.0f, lFlipValue, aToolTipControl.m_ImgBg.transform.localScale.z);
            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D
                                                                            = new Vector3(50.0f, aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y,
                                                                                            aToolTipControl.m_ImgBg.transform.gameObject.GetComponent<RectTransform>().anchoredPosition3D.z);
        }

        // Uses the world position, where the other overload sets the anchored position.
        aToolTipControl.transform.position = aAnchoredPosition3D;
        aToolTipControl.transform.localScale = Vector3.one;
        aToolTipControl.gameObject.SetActive(true);

        ItemBase lItemBase = Singleton<ItemManager>.Instance.GetItem(aItemValue);
        // Ids unknown to ItemManager still open the tooltip, with the raw id and type stored for
        // SetData; known items clear those fields.
        if (null == lItemBase)
        {
            aToolTipControl.m_ItemBase = null;

            aToolTipControl.m_NotBaseItemId = aItemValue;
            aToolTipControl.m_NotBaseItemType = aItemType;
        }
        else
        {
            aToolTipControl.m_ItemBase = Singleton<ItemManager>.Instance.GetItem(aItemValue);
            aToolTipControl.m_NotBaseItemId = 0;
            aToolTipControl.m_NotBaseItemType = 0;
        }
        

        
        aToolTipControl.SetData();

        return aToolTipControl.gameObject.activeSelf;
    }

    public void ShowItemDesc(Transform aRectTransform, float aHalfSize, float aOffsetX, float aOffsetY, float aOverHalfOffsetX, float aOverHalfOffsetY,
        ToolTipControl aToolTipControl, int aRewardValue, byte aRewardType, Transform lTranform,
         bool aVerticalFlip)
    {
        Transform lNodeTransform = aRectTransform;

        Vector3 lAnchoredPosition3D = Vector3.zero;

        bool lHorizontalFlip = false;

        // Compares the local x with aHalfSize, but offsets from the world position.
        if (lNodeTransform.localPosition.x > aHalfSize)
        {
            lAnchoredPosition3D = new Vector3(lNodeTransform.position.x + aOverHalfOffsetX, lNodeTransform.position.y + aOverHalfOffsetY, lNodeTransform.position.z);
            lHorizontalFlip = true;
        }
        else
        {
            lAnchoredPosition3D = new Vector3(lNodeTransform.position.x + aOffsetX, lNodeTransform.position.y + aOffsetY, lNodeTransform.position.z);
        }

        // The result is ignored; this overload tracks nothing between taps.
        OnShowItemDesc(aToolTipControl, aRewardValue, aRewardType, lAnchoredPosition3D, lTranform, lHorizontalFlip, aVerticalFlip);
    }

    /// <summary>
    /// 상점에서 사용하는 goods의 언어 지역 체크
    /// </summary>
    /// <param name="aGoodsBase"></param>
    /// <returns></returns>
    public bool ShopLocalCondition(GoodsBase aGoodsBase)
    {
        if (null == aGoodsBase)
        {
            return false;
        }

        // NONE or an empty nation means the goods are sold everywhere.
        if (aGoodsBase.m_strSaleNation.Equals("NONE") || aGoodsBase.m_strSaleNation.Equals(string.Empty))
        {
            return true;
        }

        // Otherwise the nation must equal the game server country exactly, case included.
        if (Singleton<ConnectMgr>.Instance.m_strGameServerCountry.Equals(aGoodsBase.m_strSaleNation))
        {
            return true;
        }

        return false;
    }



    /// <summary>
    /// Child 중 원하는 Component 반환
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="parent"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public T GetFindChildComponent<T>(GameObject parent, string name) where T : UnityEngine.Object
    {
        // Searches inactive children too, and the root itself.
        var lChilds = parent.GetComponentsInChildren<Transform>(true);
        T lFindObj = default(T);
        // There is no break, so the last matching name in depth-first order wins. A later match
        // without the component overwrites an earlier hit with null.
        for (int i = 0; i < lChilds.Length; i++)
        {
            if (lChilds[i].name.CompareTo(name) == 0)
            {
                // When T is GameObject or a base class such as UnityEngine.Object, the GameObject
                // itself is returned instead of a component.
                if (typeof(T).IsAssignableFrom(typeof(GameObject)))
                {
                    lFindObj = lChilds[i].gameObject as T;
                }
                else
                {
                    lFindObj = lChilds[i].GetComponent<T>();
                }
            }
        }

        return lFindObj;
    }

    /// <summary>
    /// iPhoneX Check
    /// </summary>
    /// <returns></returns>
    public bool IsIphoneX()
    {
        // Matches only this exact landscape resolution; any other size returns false.
        if (Screen.width == 2436 && Screen.height == 1125)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 퍼팅클럽 보상 연출
    /// </summary>
    /// <param name="fX"></param>
    /// <param name="fY"></param>
    /// <param name="eType"></param>
    /// <param name="iValue"></param>
    /// <param name="iCount"></param>
    /// <param name="aTexTrophy"></param>
    /// <param name="aREWARD_ICON"></param>
    /// <param name="aIconScale"></param>
    /// <param name="aIsDrawCount"></param>
    public void DrawReward(float fX, float fY, NetMessage.eQUEST_REWARD eType, int iValue, int iCount, TexInfo aTexTrophy, TexInfo[] aREWARD_ICON, float aIconScale, bool aIsDrawCount = true)
    {
        // res 변경시 수정해주시길 부탁드립니다.
        float count_width = 35f;
        // Vertical offset of the count text. With count_width it places the count right of the
        // icon, both multiplied by TextureMgr.SCALE.
        float count_height = -5f;
        float scale = TextureMgr.Instance.SCALE;

        string str_reward_count = string.Empty;
        // 개수가 0이면 출력하지 않는다.
        if (iCount <= 0)
            str_reward_count = string.Empty;
        else
            str_reward_count = string.Format("x{0}", iCount);

        // aREWARD_ICON is indexed by the eQUEST_REWARD value, so it needs an entry at each type
        // used here.
        if (eType == NetMessage.eQUEST_REWARD.HEART || eType == NetMessage.eQUEST_REWARD.STAR)
        {
            TextureMgr.Instance.DrawInfo(aREWARD_ICON[(int)eType], fX, fY + (-11f * scale), Vector2.one * aIconScale * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            if (aIsDrawCount == true) 
            {
                TextureMgr.Instance.DrawFont("font30", fX + (count_width * scale), fY + (count_height * scale), str_reward_count, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true);
            }
        }


        else if (eType == NetMessage.eQUEST_REWARD.GP || eType == NetMessage.eQUEST_REWARD.CHIP)
        {
            // GP and CHIP draw larger, at 0.7 of aIconScale against 0.52 for HEART and STAR.
            TextureMgr.Instance.DrawInfo(aREWARD_ICON[(int)eType], fX, fY + (-11f * scale), Vector2.one * aIconScale * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            if (aIsDrawCount == true) 
            {
                TextureMgr.Instance.DrawFont("font30", fX + (count_width * scale), fY + (count_height * scale), str_reward_count, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true);
            }
        }
        else if (eType == NetMessage.eQUEST_REWARD.TROPHY)
        {
            // Trophies draw without the -11 lift and never show a count.
            TextureMgr.Instance.DrawInfo(aTexTrophy, fX, fY, Vector2.one * aIconScale * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (eType == NetMessage.eQUEST_REWARD.MAX)
        {

        }
        else
        {

            // Other types, ITEM included, look up iValue as an item; an unknown id draws a dash
            // and returns.
            ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(iValue);
            if (null == itemBase)
            {
                TextureMgr.Instance.DrawFont("font30", fX + (-30f * scale), fY + (count_height * scale), "-", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true);
                return;
            }

            TexInfo Info = TaiManager.Instance.GetTexInfo(itemBase.m_strImageFile);
            TextureMgr.Instance.DrawInfo(Info, fX, fY + (-11f * scale), Vector2.one * aIconScale * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            if (aIsDrawCount == true) 
            {
                TextureMgr.Instance.DrawFont("font30", fX + (count_width * scale), fY + (count_height * scale), str_reward_count, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true);
            }
        }
    }

    /// <summary>
    /// QuestReward를 Reward로 변경
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public gs.eREWARD_TYPE QuestRewardToReward(NetMessage.eQUEST_REWARD eType)
    {
        // Every branch overwrites the initial REWARD_MEDAL, and unmatched types such as TROPHY or
        // SKILL end up as REWARD_ITEM.
        gs.eREWARD_TYPE lReturn     = gs.eREWARD_TYPE.REWARD_MEDAL;

        if (eType == NetMessage.eQUEST_REWARD.GP)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_MONEY_GOLD;
        }
        else if (eType == NetMessage.eQUEST_REWARD.STAR)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_MONEY_CASH;
        }
        else if (eType == NetMessage.eQUEST_REWARD.GRADE)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_GRADE;
        }
        else if (eType == NetMessage.eQUEST_REWARD.EXP)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_EXP;
        }
        else if (eType == NetMessage.eQUEST_REWARD.HEART)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_MONEY_HEART;
        }
        else if (eType == NetMessage.eQUEST_REWARD.ITEM)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_ITEM;
        }
        else if (eType == NetMessage.eQUEST_REWARD.PACKAGE)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_PACKAGE;
        }
        else if (eType == NetMessage.eQUEST_REWARD.CHIP)
        {
            lReturn = gs.eREWARD_TYPE.REWARD_MONEY_COIN;
        }

        else
        {
            lReturn = gs.eREWARD_TYPE.REWARD_ITEM;
        }

        return lReturn;
    }
}
