/*
 * Lays out and draws bitmap-font text and caches the layouts. FontInfo's constructor expands the
 * player-name macro, records where line-feed and colour macros sit, and collects glyphs. It then
 * works out a start offset for each line from the alignment and calls SetSize for the bounding
 * size; DrawFont replays the same walk to place the glyphs. FontStorageMgr keeps FontInfo objects
 * per font and reuses one when IsSame matches. It either draws at once or, with USEBUFFER on,
 * queues TempFontInfo entries until Flush draws and clears them. Every walk skips a macro by
 * advancing both the glyph index and the text position by four.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using gs;

//-----------------------------------------------------------------------------
public class FontInfo
{
	public	ExFont	mFont;
	public	string	mStr;
	public	Color	mColor;
	public	TextureMgr.AlignOPT	mAlignOpt;
	public	int		mGap;
    public  float   mScaleY;
    public  float mScaleX;
	public	bool	mUseColorMacro;
	public	int		mLineHeight;
	public	bool	mDraw;
	public	bool	mZeroGap;

	/// <summary>
	/// Height of one text line in screen units: the font size times TextureMgr.SCALE times the Y
	/// scale.
	/// </summary>
	private float	lineHeight;
	/// <summary>
	/// Extra spacing added between lines, scaled like lineHeight; it is 2 units before scaling when
	/// the caller passes -1.
	/// </summary>
	private float	nLineHeight;
	/// <summary>
	/// How many lines fit in Screen.height; DrawFont uses it to limit the lines it draws once the
	/// text has more line feeds than this.
	/// </summary>
	private int		mMaxLineCount;

    private Vector2 mSize = new Vector2();

	/// <summary>
	/// Glyphs for the characters the font has presets for, in text order; macro characters are
	/// included and skipped over by the walks.
	/// </summary>
	private List<TexInfo>	mGlyphList = new List<TexInfo>();
	/// <summary>
	/// Text positions where each line-feed macro starts, in ascending order.
	/// </summary>
	private List<int>		LineFeedPos = new List<int>();
	/// <summary>
	/// Start offset of each line from the draw position, set by the alignment; DrawFont moves to
	/// the next entry at each line feed.
	/// </summary>
	private List<Vector2>	startPos = new List<Vector2>();

	/// <summary>
	/// Colour-macro start positions mapped to their colours, filled by TextureMgr.FindColorMacro.
	/// </summary>
	private Dictionary<int, Color> dicColorMacro = new Dictionary<int,Color>();

	/// <summary>
	/// Added to the caller's gap on every advance; with the default gap of 1, each glyph advances
	/// by xAdvance - 1 before scaling.
	/// </summary>
	protected int mTextXGap = -2;
	
	//-----------------------------------------------------------------------------
	public FontInfo(ExFont font, float x, float y, string str, Color color, TextureMgr.AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro, int nLineHeight_, bool bDraw, bool bZeroGap)
	{
		mFont = font;
		mStr = str;
		mColor = color;
		mAlignOpt = alignOpt;
		mGap = xGap;
		mScaleX = fScaleX;
		mScaleY = fScaleY;
		mUseColorMacro = useColorMacro;
		mLineHeight = nLineHeight_;
		mDraw = bDraw;
		mZeroGap = bZeroGap;

		mGlyphList.Clear();
		// Empty text still gets one start position, so GetRect can read startPos[0]; the glyph
		// list, line feeds and macros stay empty.
		if(str == string.Empty || str == null)
		{
			mSize.x = 0f;
			mSize.y = 0f;

			startPos.Add(new Vector2(0f, 0f));
			return;
		}

		// A gap of 0 becomes 1 unless a zero gap is asked for; DrawFont and SetSize apply the same
		// rule, so all three walks agree.
		if(xGap == 0 && !bZeroGap)
		{
			xGap = 1;
		}

		// The nickname is expanded before any positions are recorded, so line-feed and colour
		// positions refer to the expanded text kept in mStr.
		str = str.Replace(gsString.PlayerNameMacro, RoomManager.Instance.MyPlayer.m_strNick);
		mStr = str;

		string ss = gsString.LineFeedMacro;
		int startIdx = str.IndexOf(ss);
		while(startIdx != -1)
		{
			LineFeedPos.Add(startIdx);
			// The search resumes four characters on, past the macro just found.
			startIdx = str.IndexOf(ss, startIdx + 4);
		}

		if(useColorMacro)
		{
			TextureMgr.Instance.FindColorMacro(str, ref dicColorMacro);
		}

		FontTexInfo info;
		char c;
		foreach(char cc in str)
		{
			c = cc;
			// Characters with no preset are left out of mGlyphList.
			if(!font.GetPreset(c, out info)) continue;			
			mGlyphList.Add((TexInfo)info);
		}
		lineHeight = font.fontSize;
		lineHeight *= TextureMgr.Instance.SCALE * fScaleY;
		nLineHeight = nLineHeight_ != -1 ? ((float)nLineHeight_ * TextureMgr.Instance.SCALE * fScaleY) : 2f * TextureMgr.Instance.SCALE * fScaleY;
		// Example: a Screen.height of 720 and a line height of 20 give 36 lines.
		mMaxLineCount = (int)(Screen.height / lineHeight);
		List<float> lineWidths = new List<float>();
		float lineWidth = 0f;
		
		int cnt = 0;
		// i walks mGlyphList while cnt tracks the position in the text; a macro adds 3 to i (the
		// loop adds the fourth) and 4 to cnt, so macro characters add no width.
		for (int i = 0; i < mGlyphList.Count; i++)
		{
			FontTexInfo fontinfo = mGlyphList[i] as FontTexInfo;

			if (LineFeedPos.Contains(cnt))
			{
				// Closes the current line and scales its raw width: with xAdvance 10, mTextXGap -2
				// and xGap 1, three glyphs give 27 times SCALE times the X scale.
				lineWidth *= TextureMgr.Instance.SCALE * fScaleX;

				lineWidths.Add(lineWidth);
				lineWidth = 0;
				cnt += 4;
				i += 3;
			}
			else if (dicColorMacro.ContainsKey(cnt))
			{
				cnt += 4; //Length of Color Macro
				i += 3;
			}
			else
			{
				lineWidth += fontinfo.xAdvance + (mTextXGap+xGap);
				cnt++;
			}
		}

        // The text after the last line feed, or the whole text when there is none, is the final
        // line.
        lineWidth *= TextureMgr.Instance.SCALE * fScaleX;
        lineWidths.Add(lineWidth);
        
        for(int i = 0; i < lineWidths.Count; i++)
        {
            Vector2 v = new Vector2(0.0f, 0.0f);
            // Centre alignment shifts a line left by half its width and right alignment by its
            // full width; left alignment keeps 0.
            if( alignOpt == TextureMgr.AlignOPT.CENTER_BOT ||
                alignOpt == TextureMgr.AlignOPT.CENTER_MID ||
                alignOpt == TextureMgr.AlignOPT.CENTER_TOP)
            {
                v.x = -lineWidths[i] / 2.0f;
            }
            else if(alignOpt == TextureMgr.AlignOPT.RIGHT_BOT ||
            alignOpt == TextureMgr.AlignOPT.RIGHT_MID ||
            alignOpt == TextureMgr.AlignOPT.RIGHT_TOP)
            {       
                v.x = -lineWidths[i];
            }
            
            // The vertical offset depends on the total line count, not on the line index, so every
            // entry gets the same y and DrawFont adds the per-line step; top alignment keeps 0.
            // Example, middle alignment with lineHeight 20, nLineHeight 2 and one line feed:
            // -(22)/2 * 2 = -22.
            if( alignOpt == TextureMgr.AlignOPT.LEFT_MID ||
                alignOpt == TextureMgr.AlignOPT.CENTER_MID||
                alignOpt == TextureMgr.AlignOPT.RIGHT_MID)
            {
                if( LineFeedPos.Count == 0 )
                    v.y = -(lineHeight/2.0f) * (LineFeedPos.Count+1);
                else
                    v.y = -(lineHeight+nLineHeight)/2.0f * (LineFeedPos.Count+1);
            }
            else if(alignOpt == TextureMgr.AlignOPT.RIGHT_BOT ||
                alignOpt == TextureMgr.AlignOPT.CENTER_BOT ||
                alignOpt == TextureMgr.AlignOPT.LEFT_BOT)
            {
                // Bottom alignment lifts the block by its full height: one line of 20 gives -20,
                // and two lines with nLineHeight 2 give -44.
                if( LineFeedPos.Count == 0 )
                    v.y = -lineHeight * (LineFeedPos.Count+1);
                else
                    v.y = -(lineHeight+nLineHeight) * (LineFeedPos.Count+1);
            }
                    
            startPos.Add(v);
        }
       // The size is measured from the stored members, so it matches the expanded text in mStr.
       SetSize(mFont, mStr, mColor, mAlignOpt, mGap, mScaleX, mScaleY, mUseColorMacro, mLineHeight, mDraw, mZeroGap);
	}
	
	//-----------------------------------------------------------------------------
	public void DrawFont(ExFont font, float x, float y, string str, Color color, TextureMgr.AlignOPT alignOpt, int xGap, float fScale, bool useColorMacro, int nLineHeight_, bool bDraw, bool bZeroGap)
	{
		// Nothing is drawn while CEngine.DrawFont is false.
		if(!CEngine.DrawFont) return;
		
		if(xGap == 0 && !bZeroGap)
		{
			xGap = 1;
		}

		if(str == null) return;

		// fx is the pen offset within the line, cnt the startPos index of the current line and
		// cnt2 the position in the text.
		float fx = 0f;
		int cnt = 0;
		int cnt2 = 0;
		bool bColorMacro = false;
		Color changedColor = color;
		
		int startIndex = 0;
		int lastIndex = mGlyphList.Count;
		// When there are more line feeds than fit on screen, only the lines near the visible area
		// are walked.
		if(LineFeedPos.Count > mMaxLineCount)
		{
			int catasHeight = 0;
			// When y lies more than one line above 0, whole lines are skipped. With lineHeight 20
			// and y -65, catasHeight is 3, so drawing starts at LineFeedPos[2], cnt becomes 2 and
			// y moves down two line steps. The loop then meets that feed and adds the third step.
			if(y < -lineHeight)
			{
				catasHeight = Math.Min((int)(-y / lineHeight), LineFeedPos.Count);
				startIndex = LineFeedPos[catasHeight - 1];
				cnt = catasHeight - 1;
				float fLineHeight = lineHeight + nLineHeight;
				y += (catasHeight - 1) * fLineHeight;
				cnt2 = startIndex;
				fx = 0f;
			}
			// Drawing stops at the line feed mMaxLineCount lines further on, capped at the last
			// recorded feed.
			int endy = Math.Min(catasHeight + mMaxLineCount, LineFeedPos.Count - 1);
			lastIndex = LineFeedPos[endy];
		}
		
		for(int i = startIndex; i < lastIndex; ++i)
		{
			FontTexInfo fontInfo = mGlyphList[i] as FontTexInfo;
            // A line feed resets the pen, moves y down one line step and moves on to the next
            // line's start offset.
            if (LineFeedPos.Contains(cnt2)) {
				float fLineHeight = lineHeight + nLineHeight;
				fx = 0f;
                y += fLineHeight;
				cnt2 += 4;
				i += 3;
				cnt++;
            } else if(dicColorMacro.ContainsKey(cnt2)) {
				bColorMacro = !bColorMacro;
				if (bColorMacro)
					changedColor = dicColorMacro[cnt2];
				else
					changedColor = color;
				cnt2 += 4;
				i += 3;
			} else {
                // The glyph is drawn at one scale for both axes (Draw passes mScaleY); the advance
                // uses mScaleX, as the layout widths do.
                TextureMgr.Instance.DrawInfo((TexInfo)fontInfo, new Vector2(x + fx, y) + (fontInfo.offset * TextureMgr.Instance.SCALE * fScale) + startPos[cnt], new Vector2(fScale, fScale), changedColor, TextureMgr.AlignOPT.LEFT_TOP);
				fx += (fontInfo.xAdvance + (mTextXGap+xGap)) * TextureMgr.Instance.SCALE * mScaleX;
				cnt2++;
			}
		}

	}
	
    /// <summary>
    /// Measures the widest line and the block height with the same walk as the layout, and stores
    /// them in mSize for GetRect.
    /// </summary>
    public void SetSize(ExFont font, string str, Color color, TextureMgr.AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro, int nLineHeight_, bool bDraw, bool bZeroGap)
    {
		if(!CEngine.DrawFont)
		{
			mSize.x = 0f;
			mSize.y = 0f;
			return;
		}
		
		if(xGap == 0 && !bZeroGap)
		{
			xGap = 1;
		}

		if(str == null)
		{
			mSize.x = 0f;
			mSize.y = 0f;
			return;
		}

		float fx = 0f;
		int cnt = 0;
		int cnt2 = 0;
		bool bColorMacro = false;
		Color changedColor = color;

		float maxWidth = 0f;
		// The height starts at one line step when line feeds exist and grows by one step per feed:
		// lineHeight 20, nLineHeight 2 and two feeds give 22 + 44 = 66.
		float totalHeight = LineFeedPos.Count == 0 ? lineHeight : (lineHeight + nLineHeight);

        for (int i = 0; i < mGlyphList.Count; i++) {
			FontTexInfo fontinfo = mGlyphList[i] as FontTexInfo;
            if (LineFeedPos.Contains(cnt2)) {			
				float fLineHeight = lineHeight + nLineHeight;
				maxWidth = Mathf.Max(maxWidth, fx);

				totalHeight += fLineHeight;
				fx = 0f;
				cnt2 += 4;
				i += 3;
				cnt++;
			} else if (dicColorMacro.ContainsKey(cnt2)) {
				bColorMacro = !bColorMacro;
				if (bColorMacro)
					changedColor = dicColorMacro[cnt2];
				else
					changedColor = color;
				cnt2 += 4; //Length of Color Macro
				i += 3;
			} else {
				fx += (fontinfo.xAdvance + (mTextXGap+xGap)) * TextureMgr.Instance.SCALE * fScaleX;
				cnt2++;
			}
		}

        // A single line measures just lineHeight, with no line spacing.
        if (LineFeedPos.Count == 0) {
            maxWidth = fx;
            totalHeight = lineHeight;
        }
        else {
            maxWidth = Mathf.Max(maxWidth, fx);
        }

        mSize.x = maxWidth;
        mSize.y = totalHeight;
	}
	
	//-----------------------------------------------------------------------------
	public void Draw(float x, float y)
	{
        DrawFont(mFont, x, y, mStr, mColor, mAlignOpt, mGap, mScaleY, mUseColorMacro, mLineHeight, mDraw, mZeroGap);
	}

    /// <summary>
    /// The rectangle starts at the first line's aligned offset from (x, y) and spans the size from
    /// SetSize; for empty text it is (x, y, 0, 0).
    /// </summary>
    public Rect GetRect(float x, float y)
    {
        return new Rect(startPos[0].x + x, startPos[0].y + y, mSize.x, mSize.y);
    }
	
	//-----------------------------------------------------------------------------
    public bool IsSame(string str, Color color, float fScaleX, float fScaleY, TextureMgr.AlignOPT alignOpt, int iGap)
	{
        // Compares only text, colour, scales, alignment and gap; a cached entry is reused even
        // when the macro flag, line height or zero-gap flag differ. mStr holds the
        // nickname-expanded text, so the name macro in str is expanded before comparing.
        string expanded = (str != null && str.Contains(gsString.PlayerNameMacro)) ? str.Replace(gsString.PlayerNameMacro, RoomManager.Instance.MyPlayer.m_strNick) : str;
        if(mStr == expanded && mColor == color && fScaleX == mScaleX && fScaleY == mScaleY && alignOpt == mAlignOpt && mGap == iGap)
			return true;
        
		return false;
	}
}





//-----------------------------------------------------------------------------
public class FontInfoList : List<FontInfo>
{
}

//-----------------------------------------------------------------------------
public class TempFontInfo
{
	/// <summary>
	/// The position at which Flush draws the queued layout.
	/// </summary>
	public	float		x;
	public	float		y;
	public	FontInfo	fontinfo;
	
	//-----------------------------------------------------------------------------
	public TempFontInfo(float _x, float _y, FontInfo info)
	{
		x = _x;
		y = _y;
		fontinfo = info;
	}
}

//-----------------------------------------------------------------------------
public class TempFontList : List<TempFontInfo>
{
}



//-----------------------------------------------------------------------------
public class FontStorageMgr : Singleton<FontStorageMgr>
{
	/// <summary>
	/// Cached layouts per font; Add appends entries and only Clear removes them.
	/// </summary>
	private Dictionary<ExFont, FontInfoList>	mMap = new Dictionary<ExFont, FontInfoList>();
	/// <summary>
	/// When true, Draw queues calls in mCache until Flush.
	/// </summary>
	private bool	mUseBuffer = false;
	private bool	mUseThis = true;
	/// <summary>
	/// Draw calls queued per font while buffering is on.
	/// </summary>
	private Dictionary<ExFont, TempFontList >	mCache = new Dictionary<ExFont, TempFontList >();

	
	//-----------------------------------------------------------------------------
	public FontStorageMgr()
	{
		CacheClear();
	}
	
	//-----------------------------------------------------------------------------
	public bool USETHIS
	{
		get { return mUseThis; }
		set { mUseThis = value; }
	}

	//-----------------------------------------------------------------------------
	public bool USEBUFFER
	{
		get { return mUseBuffer; }
		set { 
			mUseBuffer = value;
			// Turning buffering off drops any queued draws without drawing them.
			if (!mUseBuffer) CacheClear();
		}
	}
	
	//-----------------------------------------------------------------------------
    public FontInfo GetInfo(ExFont font, float x, float y, string str, Color color, TextureMgr.AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro, int nLineHeight_, bool bDraw, bool bZeroGap)
	{
		if(mMap.ContainsKey(font) == false)
		{
            return Add(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
		}
		
		FontInfoList infolist = mMap[font];
		
		// Linear search through the font's cached layouts; the first one that IsSame accepts is
		// returned, otherwise a new layout is built and cached.
		foreach(FontInfo info in infolist)
		{
            if (info.IsSame(str, color, fScaleX, fScaleY, alignOpt, xGap))
            {
                return info;
            }    
		}
		
        return Add(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
	}
	
	//-----------------------------------------------------------------------------
	public FontInfo Add(ExFont font, float x, float y, string str, Color color, TextureMgr.AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro, int nLineHeight_, bool bDraw, bool bZeroGap)
	{
        FontInfo info = new FontInfo(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
		
		if(mMap.ContainsKey(font) == false)
		{
			mMap.Add(font, new FontInfoList());
		}
		
		FontInfoList list = mMap[font];
		list.Add(info);
		
		return info;
	}
	
	//-----------------------------------------------------------------------------
	public void Draw(FontInfo info, float x, float y) 
	{
		// Without buffering, the text is drawn at once.
		if(mUseBuffer == false)
		{
			info.Draw(x, y);
			return;
		}
		
		if(mCache.ContainsKey(info.mFont) == false)
		{
			mCache.Add(info.mFont, new TempFontList());
		}

		TempFontList list = mCache[info.mFont];
		
		list.Add(new TempFontInfo(x, y, info));
	}
	
	//-----------------------------------------------------------------------------
	public void Flush()
	{
		// Queued draws run grouped by font, in queue order within each font.
		foreach(KeyValuePair<ExFont, TempFontList > kv in mCache)
		{
			foreach(TempFontInfo info in kv.Value)
			{
				info.fontinfo.Draw(info.x, info.y);
			}
		}
		
		CacheClear();
	}
	
	//-----------------------------------------------------------------------------
	void CacheClear()
	{
		mCache.Clear();
	}
	
	//-----------------------------------------------------------------------------
	public void Clear()
	{
		// Drops the queued draws and every cached layout.
		mCache.Clear();
		mMap.Clear();
	}
}
