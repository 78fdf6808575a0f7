using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//============================================================================
// 텍스쳐 매니저 : 다운된 텍스쳐를 관리
//============================================================================
public class TextureMgr : Singleton<TextureMgr>
{
    /// <summary>
    /// Nine anchor points laid out as a 3x3 grid. The first word picks the horizontal anchor (left
    /// edge, center, right edge) and the second picks the vertical one (top, middle, bottom).
    /// AdjRect, DrawInfo and the text drawers all read it this way.
    /// </summary>
    public enum AlignOPT
    {
        LEFT_TOP, CENTER_TOP, RIGHT_TOP,
        LEFT_MID, CENTER_MID, RIGHT_MID,
        LEFT_BOT, CENTER_BOT, RIGHT_BOT,
    }

    /// <summary>
    /// Font key equal to the "font20" literal that the item-grade drawers and ZhcnFontProcess pass
    /// by hand.
    /// </summary>
    public const string FONT_20 = "font20";

    /// <summary>
    /// Backing field for the static Instance property. The constructor sets it, so the first
    /// TextureMgr built becomes the one that every static helper and Instance caller uses.
    /// </summary>
    private static TextureMgr instance = null;

    // Texture에 사용되는 재질들
	private Dictionary<string, Material> mMaterials = new Dictionary<string, Material>();

    // 현재 사용하고 있는 재질
    string mSelectedMaterialName;

    /// <summary>
    /// Material that DrawLine, DrawRect, DrawGradation and DrawSolidRect select before drawing.
    /// Their look comes from the vertex colors laid over this texture.
    /// </summary>
    string mGeoMaterialName = "TexturesGUI/img_white_128";
    /// <summary>
    /// Material name for the fixed-grid fallback font used by the DrawFont(posx, posy, str, color)
    /// overload. The constructor builds it up front.
    /// </summary>
    string mTempFontName = "TempFont";

    bool mClippingUsed;
    /// <summary>
    /// Stack of clip rects pushed by PushClipRect and PushFriendsInfoClipRect. DrawClippedImage
    /// clips only while the stack is non-empty, and then it clips against mClipIntersectRect rather
    /// than against each entry.
    /// </summary>
    List<Rect> mClipRect = new List<Rect>();
    /// <summary>
    /// Effective clip area for the stack. It starts as the full screen, read when the object is
    /// built, and each Pop rebuilds it starting from a full-screen rect.
    /// </summary>
    Rect mClipIntersectRect = new Rect(0, 0, Screen.width, Screen.height);


    /// <summary>
    /// Screen width and height captured in the constructor. Nothing in this class updates them
    /// afterwards.
    /// </summary>
    public float OldX;
    public float OldY;

    /// <summary>
    /// UI scale factor set by SetScale. Every size given in layout units is multiplied by it.
    /// </summary>
    protected float mScale = 1.0f;
    /// <summary>
    /// Public copy of mScale, written alongside it in SetScale.
    /// </summary>
    public float mtScale = 1.0f;
    /// <summary>
    /// Read-only access to mScale. Change it through SetScale or SetResolution.
    /// </summary>
    public float SCALE
    {
        get { return mScale; }
    }
    /// <summary>
    /// Fixed factor returned regardless of screen size. SetScale does not affect it.
    /// </summary>
    public float BGSCALE
    {
        get { return 1.0996094f; }
    }
    
    // GS_OPT : Texture Info 의 추가 옵션
    private TexInfo abilityP;
    /// <summary>
    /// Ability icons and their neutral background, loaded by CommonTextureLoad and null until then.
    /// DrawAbility, DrawAbilityColum and DrawChangeAbility draw them.
    /// </summary>
    private TexInfo abilityI;
    private TexInfo abilityC;
    private TexInfo abilityS;
    private TexInfo abilityBG;

    /// <summary>
    /// Icons that DrawChangeAbility shows behind a positive or a negative change. A zero change
    /// shows abilityBG instead.
    /// </summary>
    private TexInfo plusTexInfo;
    private TexInfo minusTexInfo;

    /// <summary>
    /// Single background strip that ALLDrawAbility draws once under all four values.
    /// </summary>
    private TexInfo ALLAbillityBg;

    /// <summary>
    /// Twelve grade backgrounds indexed by grade number and filled by CommonTextureLoad.
    /// GetGradeRankingBG guards the index to 0..11, while DrawGradeAndLevel guards it to 1..11.
    /// </summary>
    private TexInfo[] texGradeLevel = new TexInfo[12];
    /// <summary>
    /// Six item-rank badges: slot n holds the texture named with suffix n+1. DrawItemGrade rejects
    /// ranks of 6 or more.
    /// </summary>
    private TexInfo[] mTexItemGrade = new TexInfo[6];

    protected Rect mIgnoreFontRect;
    protected bool mUseIgnoreFontRect;

    /// <summary>
    /// When true, DrawClippedImage draws quads whole, ignoring both the clip stack and the
    /// multi-clip list.
    /// </summary>
    protected bool mIgnoreClip;
    public bool IgnoreCilp
    {
        get { return mIgnoreClip; }
        set { mIgnoreClip = value; }
    }

    /// <summary>
    /// When non-null, SetTexture applies this material for every texture name. It leaves the
    /// per-name cache and mSelectedMaterialName untouched, so every sprite drawn meanwhile uses
    /// this material.
    /// </summary>
    public Material mExceptionMaterial;
    /// <summary>
    /// Chooses the clipping source in DrawClippedImage. True uses every rect in mMultiClipRectList
    /// in turn; false uses the clip stack.
    /// </summary>
    protected bool mUseMultiClip;

    /// <summary>
    /// Rects pushed by PushMultiClipRect. This list is independent of mClipRect and is read only
    /// while mUseMultiClip is set.
    /// </summary>
    private List<Rect> mMultiClipRectList = new List<Rect>();

    /// <summary>
    /// Cache limit for m_dicColorStrCashing. FindColorMacro evicts one entry once the count exceeds
    /// this value, so the cache tops out at eleven strings.
    /// </summary>
    const int MAX_COLOR_STR_CASHING = 10;
    /// <summary>
    /// Position and color of one macro occurrence, as returned by GetColorMacroMinPos.
    /// </summary>
    protected struct sColorMacro
    {
        public int nPos;
        public Color color;
    }
    /// <summary>
    /// Table from macro text to color, filled by SetColorMacro. Every key is four characters long,
    /// which is why the text drawers skip four positions on a match.
    /// </summary>
    private Dictionary<string, Color> m_dicColorMacro = new Dictionary<string, Color>();
    /// <summary>
    /// Results of FindColorMacro keyed by the full string, so repeated per-frame draws of the same
    /// text skip the search. Only strings containing at least one macro are stored.
    /// </summary>
    private Dictionary<string, Dictionary<int, Color>> m_dicColorStrCashing = new Dictionary<string, Dictionary<int, Color>>();

    public string exStr = "가가가가가가가가가가가가가가가가";

    // 폰트 출력에 사용되는 글자 목록
    private List<TexInfo> mGlyphList = new List<TexInfo>();
    /// <summary>
    /// Added to every glyph's xAdvance, together with the call's xGap, in both width measurement
    /// and drawing. With xGap promoted to 1, the net change is -1 per glyph.
    /// </summary>
    protected int mTextXGap = -2;


    //==========================
    // 생성자-소멸자
    //==========================
    public TextureMgr()
    {
        // A second instance only logs and returns, leaving its caches empty and its scale at 1.
        // Instance keeps returning the first object.
        if (instance != null)
        {
            Debug.LogError("Error! Cannot have two instances " + this.ToString());
            return;
		}
		// Assigned before the rest of setup, so Instance sees this object from here on.
		instance = this;

        OldX = Screen.width;
        OldY = Screen.height;

        // Builds the geometry and fallback-font materials up front, so the first shape or
        // fallback-text draw finds them in mMaterials.
        MakeMaterial(mGeoMaterialName);
        MakeMaterial(mTempFontName);

        // The device check runs first. The scale is then taken from the size of the rect returned
        // by CUtil.Instance.GetSafeAreaRect rather than from Screen.width and Screen.height.
        CUtil.Instance.SafeAreaDeviceCheck();
        Rect tempScreenSize = CUtil.Instance.GetSafeAreaRect();
        SetScale((int)tempScreenSize.width, (int)tempScreenSize.height);

        // The color macro table is filled last. SetColorMacro uses Add, so running it twice on one
        // object would throw on duplicate keys.
        SetColorMacro();
    }

    /// <summary>
    /// Fits the 960x640 reference layout inside the given size while keeping its aspect, so the
    /// smaller of the two ratios wins. For 1920x1080, 1920/960 = 2 and 1080/640 = 1.6875, so SCALE
    /// becomes 1.6875 and a 960-wide layout spans 1620 pixels.
    /// </summary>
    public void SetScale(int iWidth, int iHeight)
    {
        float tempScaleH = iHeight / 640f;
        float tempScaleW = iWidth / 960f;
        mScale = Mathf.Min(tempScaleW, tempScaleH);

        // GuiControl.SCALE, mScale and mtScale all hold the same value after this call.
        GuiControl.SCALE = mScale;
        mtScale = mScale;
    }

    /// <summary>
    /// Alias of SetScale.
    /// </summary>
    public void SetResolution(int iWidth, int iHeight)
    {
        SetScale(iWidth, iHeight);
    }

    public bool UseMultiClip
    {
        get { return mUseMultiClip; }
        set { mUseMultiClip = value; }
    }

    /// <summary>
    /// Lazy accessor. The constructor stores itself in instance, which is why the new object isn't
    /// kept here.
    /// </summary>
    public static TextureMgr Instance
    {
        get
        {
            if (instance == null)
            {
                new TextureMgr();
            }
            return instance;
        }
    }

    /// <summary>
    /// Looks up the shared ability, change and grade textures through TaiManager. Call it before
    /// any ability, item-grade or grade-level drawer, since those otherwise receive null TexInfo
    /// entries. Running it again just reloads the same names.
    /// </summary>
    public void CommonTextureLoad()
    {
        abilityP = TaiManager.Instance.GetInfo("ios_img_ability_P");
        abilityI = TaiManager.Instance.GetInfo("ios_img_ability_I");
        abilityC = TaiManager.Instance.GetInfo("ios_img_ability_C");
        abilityS = TaiManager.Instance.GetInfo("ios_img_ability_S");
        abilityBG = TaiManager.Instance.GetInfo("ios_img_ability_bg");

        plusTexInfo = TaiManager.Instance.GetInfo("ios_img_ability_+");
        minusTexInfo = TaiManager.Instance.GetInfo("ios_img_ability_-");

        ALLAbillityBg = TaiManager.Instance.GetInfo("ios_enchant_pics");

        for (int cnt = 0; cnt < (int)mTexItemGrade.Length; ++cnt)
        {
            // Item grade names are 1-based: slot 0 loads suffix _1, through slot 5 loading _6.
            string texureName = string.Format("ios_img_item_grade_{0}", cnt + 1);
            mTexItemGrade[cnt] = TaiManager.Instance.GetInfo(texureName);
        }

        for (int cnt = 0; cnt < (int)texGradeLevel.Length; ++cnt )
        {
            // Grade backgrounds take their name suffix from gs.gsString.GradeImgInitial for each
            // index 0..11, lowercased.
            string texureName = "ios_img_main_ranking_lvbg_" + gs.gsString.GradeImgInitial(cnt).ToLower();
            texGradeLevel[cnt] = TaiManager.Instance.GetInfo(texureName);
        }
    }

    /// <summary>
    /// Returns the background for a character grade, or null outside 0..11. Entries are also null
    /// until CommonTextureLoad has run.
    /// </summary>
    public TexInfo GetGradeRankingBG(NetMessage.eCHAR_GRADE eGrade)
    {
        if ((int)eGrade < 0 || (int)eGrade >= 12)
        {
            return null;
        }

        return texGradeLevel[(int)eGrade];
    }

    //-------------------------
    // Texture 메모리를 해제
    //-------------------------
    public void TextureRelease()
	{
 		// 재질 삭제
 		foreach (KeyValuePair<String, Material> mat in mMaterials)
 		{
 			// Destroys every cached material, including the geometry and fallback-font ones.
 			// SetTexture rebuilds any of them through MakeMaterial on its next request.
 			UnityEngine.Object.Destroy(mat.Value);
		}
		// mSelectedMaterialName is left as is, so call ResetSelectedMaterial or DrawStart before
		// drawing again. Otherwise a rebuilt material with that same name would not get its pass
		// applied.
		mMaterials.Clear();

        // Next, clears the downloaded images and the font textures held by other managers.
        // Finally, Unity unloads assets that nothing references and a garbage collection runs.
        TaiManager.Instance.WWWImgClear();

        // Font Texture 해제
        Singleton<FontStorageMgr>.Instance.Clear();

        Resources.UnloadUnusedAssets();
        GC.Collect();
	}

    //---------------------------
    // Clipping Rect 설정
    //---------------------------
    public void PushClipRect(Rect rt)
    {
        // Each push narrows the effective area: the new rect is combined with the current one
        // through CUtil.Instance.IntersectRect.
        mClipRect.Add(rt);

        mClipIntersectRect = CUtil.Instance.IntersectRect(mClipIntersectRect, rt);
    }

    public void PopClipRect()
    {
        // Popping an empty stack is ignored.
        if (mClipRect.Count > 0)
		{
			mClipRect.RemoveAt(mClipRect.Count - 1);
		}

        // An intersection can't be undone, so the effective rect is rebuilt from the full screen
        // across every rect still on the stack.
        mClipIntersectRect = new Rect(0, 0, Screen.width, Screen.height);
        for (int i = 0; i < mClipRect.Count; ++i)
        {
            mClipIntersectRect = CUtil.Instance.IntersectRect(mClipIntersectRect, mClipRect[i]);
        }
    }

    public void PushFriendsInfoClipRect(Rect rt)
    {
        // Unlike PushClipRect, the pushed rect replaces the effective area outright instead of
        // being intersected with it, so it can reach outside enclosing clip rects.
        mClipRect.Add(rt);
        mClipIntersectRect = rt;
    }

    public void PopFriendsInfoClipRect()
    {
        if (mClipRect.Count > 0)
        {
            mClipRect.RemoveAt(mClipRect.Count - 1);
        }

        // Restores the new top entry on its own, not the intersection of the whole stack. With an
        // empty stack the area falls back to the full screen, and DrawClippedImage stops clipping
        // anyway.
        mClipIntersectRect = new Rect(0, 0, Screen.width, Screen.height);
        if (mClipRect.Count > 0)
        {
            mClipIntersectRect = mClipRect[mClipRect.Count - 1];
        }
    }

    //---------------------------
    // MultiClip Rect 설정
    //---------------------------
    public void PushMultiClipRect(Rect rt)
    {
        // Multi-clip rects stack separately from PushClipRect and take effect only while
        // UseMultiClip is true.
        mMultiClipRectList.Add(rt);
    }

    public void PopMultiClipRect()
    {
        int nCount = mMultiClipRectList.Count;
        // Popping an empty list is ignored.
        if (nCount > 0)
        {
            mMultiClipRectList.RemoveAt(nCount - 1);
        }
    }

    public void ClearMultiClipRect()
    {
        mMultiClipRectList.Clear();
    }

    //---------------------------
    // 부모 영역 기준으로 정렬된 영역 계산
    //---------------------------
    public static OriginalInfo AdjRect(Rect rt)
    {
        // Wraps an already-positioned rect with no scaling: alignment LEFT_TOP, zero margins and
        // the rect's own size.
        return new OriginalInfo(AlignOPT.LEFT_TOP, 0f, 0f, rt.width, rt.height) { rt = rt };
    }

    public static OriginalInfo AdjRect(GuiControl ctrl, AlignOPT opt, float margin_x, float margin_y, float sizex, float sizey)
    {
        // Uses the control's ControlRt as the parent rect.
        return AdjRect(ctrl.ControlRt, opt, margin_x, margin_y, sizex, sizey);
    }

    /// <summary>
    /// Places a box of sizex by sizey inside parentRect at anchor opt, pushed inward by the
    /// margins. Margins and size are layout units and are multiplied by SCALE here, while
    /// parentRect is taken as already in pixels. Example with SCALE 1, parent (100, 50, 400, 200),
    /// size 40x20 and CENTER_MID: x = 100 + 200 - 20 = 280 and y = 50 + 100 - 10 = 140.
    /// </summary>
    public static OriginalInfo AdjRect(Rect parentRect, AlignOPT opt, float margin_x, float margin_y, float sizex, float sizey)
    {
        // The info is built from the arguments before they are scaled below, and its rt receives
        // the placed rect.
        OriginalInfo info = new OriginalInfo(opt, margin_x, margin_y, sizex, sizey);

        margin_x *= Instance.SCALE;
        margin_y *= Instance.SCALE;
        sizex *= Instance.SCALE;
        sizey *= Instance.SCALE;

        switch (opt)
        {
            case AlignOPT.LEFT_TOP:
                info.rt = new Rect(parentRect.x + margin_x, parentRect.y + margin_y, sizex, sizey);
                break;
            case AlignOPT.CENTER_TOP:
                info.rt = new Rect(parentRect.x + parentRect.width / 2 - sizex / 2 + margin_x, parentRect.y + margin_y, sizex, sizey);
                break;
            case AlignOPT.RIGHT_TOP:
                // Right anchors subtract margin_x, so a positive margin moves the box inward from
                // the right edge. Center anchors add it instead, shifting the box right.
                info.rt = new Rect(parentRect.x + parentRect.width - sizex - margin_x, parentRect.y + margin_y, sizex, sizey);
                break;
            case AlignOPT.LEFT_MID:
                info.rt = new Rect(parentRect.x + margin_x, parentRect.y + parentRect.height / 2 - sizey / 2 + margin_y, sizex, sizey);
                break;
            case AlignOPT.CENTER_MID:
                info.rt = new Rect(parentRect.x + parentRect.width / 2 - sizex / 2 + margin_x, parentRect.y + parentRect.height / 2 - sizey / 2 + margin_y, sizex, sizey);
                break;
            case AlignOPT.RIGHT_MID:
                info.rt = new Rect(parentRect.x + parentRect.width - sizex - margin_x, parentRect.y + parentRect.height / 2 - sizey / 2 + margin_y, sizex, sizey);
                break;
            case AlignOPT.LEFT_BOT:
                // Bottom anchors likewise subtract margin_y, measuring it upward from the parent's
                // bottom edge.
                info.rt = new Rect(parentRect.x + margin_x, parentRect.y + parentRect.height - sizey - margin_y, sizex, sizey);
                break;
            case AlignOPT.CENTER_BOT:
                info.rt = new Rect(parentRect.x + parentRect.width / 2 - sizex / 2 + margin_x, parentRect.y + parentRect.height - sizey - margin_y, sizex, sizey);
                break;
            case AlignOPT.RIGHT_BOT:
                info.rt = new Rect(parentRect.x + parentRect.width - sizex - margin_x, parentRect.y + parentRect.height - sizey - margin_y, sizex, sizey);
                break;
        }

        return info;
    }

    //---------------------------
    // 텍스쳐 페이지 전체를 그린다
    //---------------------------
    public void DrawTexturePage(string texPageName, float x, float y, float width, float height)
    {
        // Draws the whole texture (UV 0..1) into the given screen rect, untinted and without
        // clipping.
        SetTexture(texPageName);

        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(Color.white);

            GL.TexCoord3(0, 1, 0);
            // The top-left corner takes V = 1 because texture V runs upward while screen y runs
            // down. Each vertex y is flipped against Screen.height for the same reason.
            GL.Vertex3(x, Screen.height - y, 0);

            GL.TexCoord3(0, 0, 0);
            GL.Vertex3(x, Screen.height - (y + height), 0);

            GL.TexCoord3(1, 0, 0);
            GL.Vertex3(x + width, Screen.height - (y + height), 0);

            GL.TexCoord3(1, 1, 0);
            GL.Vertex3(x + width, Screen.height - y, 0);
        }
        GLHelper.End();
    }

    public void LoadFontTexture(ExFont font)
    {
        // Builds or rebuilds a material for each image page of the font, so glyph draws find it in
        // mMaterials.
        foreach (string imgName in font.mImages)
        {
            MakeMaterial(imgName);
        }
    }

    //---------------------------
    // 임시 폰트로 문자열 그리기
    //---------------------------
    public void DrawFont(float posx, float posy, string str, Color color)
    {
        // Fallback text drawn from a 16-column grid texture whose first cell is character code 32.
        // No font metrics are used.
        SetTexture(mTempFontName);

        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(color);

            char[] chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                // Convert.ToByte throws OverflowException for characters above 255, so only
                // Latin-1 text can be passed here.
                byte code = Convert.ToByte(chars[i]);
                // Column and row come from code - 32. For example, 'A' (65) gives 33, which is
                // column 1 and row 2, so u = 0.0625 and v = 0.125.
                float u = (code - 32) % 16 / 16f;
                float v = (code - 32) / 16 / 16f;
                // Each glyph samples a cell just under 1/16 wide. The quad is 16 pixels square but
                // advances only 9 pixels, so neighbouring quads overlap.
                float charSize = 0.0615f;

                GL.TexCoord3(u, 1 - v, 0);
                GL.Vertex3(posx + i * 9, Screen.height - posy, 0);

                GL.TexCoord3(u, 1 - (v + charSize), 0);
                GL.Vertex3(posx + i * 9, Screen.height - (posy + 16), 0);

                GL.TexCoord3(u + charSize, 1 - (v + charSize), 0);
                GL.Vertex3(posx + 16 + i * 9, Screen.height - (posy + 16), 0);

                GL.TexCoord3(u + charSize, 1 - v, 0);
                GL.Vertex3(posx + 16 + i * 9, Screen.height - posy, 0);
            }
        }
        GLHelper.End();
    }

    /// <summary>
    /// Chooses the text renderer. When FontStorageMgr.USETHIS is set, layout and drawing go through
    /// FontStorageMgr and the rect comes from its FontInfo; otherwise DrawFontOld lays the text out
    /// glyph by glyph. With bDraw false, both paths only measure.
    /// </summary>
    public Rect DrawFont(ExFont font, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScaleX = 1.25f, float fScaleY = 1.25f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        if (Singleton<FontStorageMgr>.Instance.USETHIS)
        {
            FontInfo fontInfo = Singleton<FontStorageMgr>.Instance.GetInfo(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
            if (bDraw)
            {
                Singleton<FontStorageMgr>.Instance.Draw(fontInfo, x, y);
            }
            return fontInfo.GetRect(x, y);
        }

        return DrawFontOld(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
    }

    // 배경색 사각형 위에 문자열 그리기
    public Rect DrawBGFont(Color bgColor, string fontName, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScale = 1f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false, NetMessage.eLANGUAGE_CODE Lang = NetMessage.eLANGUAGE_CODE.MAX)
    {
        // The first call supplies the text's bounding rect. That rect is padded by 5 units left
        // and right and 2 units above and below, then filled with bgColor. The text is drawn again
        // afterwards so it lands over the fill.
        Rect bgRect = DrawFont(fontName, x, y, str, color, alignOpt, xGap, fScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
        bgRect.x -= 5f * SCALE;
        bgRect.y -= 2f * SCALE;
        bgRect.width += 10f * SCALE;
        bgRect.height += 4f * SCALE;
        DrawSolidRect(bgRect, bgColor);

        return DrawFont(fontName, x, y, str, color, alignOpt, xGap, fScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
    }

    /// <summary>
    /// Draws text by font name with one scale for both axes, optionally drawing the black outline
    /// passes beneath it first. The returned rect is the one from the final, colored pass.
    /// </summary>
    public Rect DrawFont(string fontName, float x, float y, string str, Color color, AlignOPT alignOpt = AlignOPT.LEFT_TOP, int xGap = 0, float bScale = 1f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false, NetMessage.eLANGUAGE_CODE Lang = NetMessage.eLANGUAGE_CODE.MAX, bool bOutlineMode = false, bool bOutlineSingleMode = false)
    {
        // Outline: the text in black one pixel around it first (single mode: one shadow below right).
        if (bOutlineMode && bDraw)
        {
            DrawFont(fontName, x + 1f, y + 1f, str, Color.black, alignOpt, xGap, bScale, bScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
            if (bOutlineSingleMode == false)
            {
                DrawFont(fontName, x - 1f, y - 1f, str, Color.black, alignOpt, xGap, bScale, bScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
                DrawFont(fontName, x + 1f, y - 1f, str, Color.black, alignOpt, xGap, bScale, bScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
                DrawFont(fontName, x - 1f, y + 1f, str, Color.black, alignOpt, xGap, bScale, bScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
            }
        }
        return DrawFont(fontName, x, y, str, color, alignOpt, xGap, bScale, bScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
    }

    /// <summary>
    /// Resolves a font by name and language and forwards to the ExFont overload. ZhcnFontProcess
    /// runs first; it may swap the font name, change xGap and bZeroGap through ref, and draw a
    /// shadow itself. An unknown font logs an error and returns an empty rect without drawing.
    /// </summary>
    public Rect DrawFont(string fontName, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false, NetMessage.eLANGUAGE_CODE Lang = NetMessage.eLANGUAGE_CODE.MAX)
    {
        fontName = ZhcnFontProcess(fontName, x, y, str, color, alignOpt, ref xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, ref bZeroGap);

        ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, Lang);
        if (font == null)
        {
            Singleton<LogManager>.Instance.LogError("Invalid font name[" + fontName + "]");
            return new Rect();
        }

        return DrawFont(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
    }

    // 영역 넓이에 맞도록 스케일을 줄여서 그린다
    public Rect DrawFont(string fontName, Rect BounderRT, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScale = 1f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false, NetMessage.eLANGUAGE_CODE Lang = NetMessage.eLANGUAGE_CODE.MAX)
    {
        // Shrinks the scale in 0.01 steps until the measured width fits BounderRT.width. If a
        // string measures 220 at scale 1 and its width grows in proportion to scale, a 200-wide
        // box stops at about 0.90.
        float fitScale = fScale;
        while (BounderRT.width < StrFontWidth(fontName, str, fitScale))
        {
            fitScale -= 0.01f;
        }

        // Only the width is fitted. The text is anchored at the box's top-left point, with
        // alignOpt applied around that point rather than within the box.
        return DrawFont(fontName, BounderRT.x, BounderRT.y, str, color, alignOpt, xGap, fitScale, fitScale, useColorMacro, nLineHeight_, bDraw, bZeroGap, Lang);
    }

    /// <summary>
    /// Measures a string's width through FontStorageMgr at the origin, whether or not USETHIS is
    /// set, using eLANGUAGE_CODE.MAX and no extra gap.
    /// </summary>
    public float StrFontWidth(string fontName, string str, float fScale = 1f)
    {
        ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, NetMessage.eLANGUAGE_CODE.MAX);
        FontInfo fontInfo = Singleton<FontStorageMgr>.Instance.GetInfo(font, 0f, 0f, str, Color.white, AlignOPT.LEFT_TOP, 0, fScale, fScale, true, -1, true, false);
        return fontInfo.GetRect(0f, 0f).width;
    }

    /// <summary>
    /// Same measurement as StrFontWidth, but returns the height.
    /// </summary>
    public float StrFontHeight(string fontName, string str, float fScale)
    {
        ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, NetMessage.eLANGUAGE_CODE.MAX);
        FontInfo fontInfo = Singleton<FontStorageMgr>.Instance.GetInfo(font, 0f, 0f, str, Color.white, AlignOPT.LEFT_TOP, 0, fScale, fScale, true, -1, true, false);
        return fontInfo.GetRect(0f, 0f).height;
    }

    //---------------------------------
    // 중국어 간체 사용시 폰트 대체 처리
    //---------------------------------
    public string ZhcnFontProcess(string fontName, float x, float y, string str, Color color, AlignOPT alignOpt, ref int xGap, float fScaleX, float fScaleY, bool useColorMacro, int nLineHeight_, bool bDraw, ref bool bZeroGap)
    {
        // Substitutions apply only when LocalizedMgr.LocalIndex is 2. In every other case the name
        // comes back unchanged and nothing is drawn here.
        if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)
        {
            // The outlined font is swapped for plain font20, and a single black shadow at +1,+1 is
            // drawn here before the caller draws the main text.
            if (fontName.Equals("font20OutLine"))
            {
                fontName = "font20";
                ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, NetMessage.eLANGUAGE_CODE.MAX);
                if (font == null)
                {
                    Singleton<LogManager>.Instance.LogError("Invalid font name[" + fontName + "]");
                    // If font20 can't be found either, the error is logged and the name is still
                    // returned, leaving the decision to the caller's own lookup.
                    return "font20";
                }

                // 외곽선 대신 그림자를 그린다
                DrawFont(font, x + 1f, y + 1f, str, Color.black, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
            }
            else if (fontName.Equals("font34InGame") || fontName.Equals("font40InGame"))
            {
                // The in-game fonts switch to their _ZHCN variant with zero letter spacing.
                // Because xGap and bZeroGap are ref parameters, the caller's main pass uses the
                // same spacing.
                fontName += "_ZHCN";
                xGap = 0;
                bZeroGap = true;
                // The shadow goes through the string overload, which runs this method again. The
                // new name ends in _ZHCN and matches no branch, so the recursion stops after one
                // level.
                DrawFont(fontName, x + 1f, y + 1f, str, Color.black, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap, NetMessage.eLANGUAGE_CODE.MAX);
            }
            else if (fontName.Equals("font55_Main"))
            {
                // The _Main names map back to their plain fonts, with no shadow.
                fontName = "font55";
            }
            else if (fontName.Equals("font30_Main"))
            {
                fontName = "font30";
            }
            else if (fontName.Equals("font20_Main"))
            {
                fontName = "font20";
            }
        }

        return fontName;
    }

    /// <summary>
    /// Name-based entry to the glyph-by-glyph renderer, skipping the FontStorageMgr check. The font
    /// lookup uses eLANGUAGE_CODE.MAX.
    /// </summary>
    public Rect DrawFontOld(string fontName, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        fontName = ZhcnFontProcess(fontName, x, y, str, color, alignOpt, ref xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, ref bZeroGap);

        ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, NetMessage.eLANGUAGE_CODE.MAX);
        if (font == null)
        {
            Singleton<LogManager>.Instance.LogError("Invalid font name[" + fontName + "]");
            return new Rect();
        }

        return DrawFontOld(font, x, y, str, color, alignOpt, xGap, fScaleX, fScaleY, useColorMacro, nLineHeight_, bDraw, bZeroGap);
    }

    /// <summary>
    /// Single-scale shortcut that applies fScale to both axes.
    /// </summary>
    public Rect DrawFontOld(string fontName, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScale = 1f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        return DrawFontOld(fontName, x, y, str, color, alignOpt, xGap, fScale, fScale, useColorMacro, nLineHeight_, bDraw, bZeroGap);
    }

    /// <summary>
    /// Lays out and draws a string one glyph at a time, in three passes over the same glyph list:
    /// per-line widths, then per-line alignment offsets, then drawing while tracking color and
    /// line-feed macros. It returns the text's bounding rect, which the measuring callers obtain by
    /// passing bDraw false.
    /// </summary>
    public Rect DrawFontOld(ExFont font, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap, float fScaleX, float fScaleY, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        // A global switch in CEngine turns all text off here. Callers then get a zero-size rect,
        // as if the text were empty.
        if (!CEngine.DrawFont)
        {
            return new Rect(0, 0, 0, 0);
        }

        // An xGap of 0 is promoted to 1 unless bZeroGap asks for truly zero spacing.
        if (xGap == 0 && !bZeroGap)
        {
            xGap = 1;
        }

        if (str == null)
        {
            return new Rect(0, 0, 0, 0);
        }

        // mGlyphList is shared scratch space, so its contents are valid only until the next layout
        // call.
        mGlyphList.Clear();

        // 줄바꿈 매크로 위치
        List<int> lineFeedPosList = new List<int>();
        // The player-name macro is expanded before any positions are found, so all later indices
        // refer to the expanded string.
        str = str.Replace(gs.gsString.PlayerNameMacro, Singleton<RoomManager>.Instance.MyPlayer.m_strNick);
        string lineFeed = gs.gsString.LineFeedMacro;
        int strPos = str.IndexOf(lineFeed);
        while (strPos != -1)
        {
            lineFeedPosList.Add(strPos);
            // The search resumes four characters past each hit. This assumes four-character macros
            // and does not count overlapping matches.
            strPos = str.IndexOf(lineFeed, strPos + 4);
        }

        // 컬러 매크로 위치
        Dictionary<int, Color> dicColorPos = new Dictionary<int, Color>();
        if (useColorMacro)
        {
            // Positions of color macros, keyed by string index. With useColorMacro false, macro
            // text stays plain and is drawn as glyphs.
            FindColorMacro(str, ref dicColorPos);
        }

        // The layout below steps the glyph index i and the string index strPos together, which
        // assumes every character of str has a preset. A character dropped here shifts which
        // string index each later glyph is compared against.
        foreach (char ch in str)
        {
            FontTexInfo glyph;
            if (!font.GetPreset(ch, out glyph))
            {
                continue;
            }
            mGlyphList.Add(glyph);
        }

        List<Vector2> alignOffsetList = new List<Vector2>();
        float fontHeight = font.fontSize;
        // Font height in pixels is fontSize times SCALE times fScaleY; for example, 20 x 1.5 x
        // 1.25 = 37.5.
        fontHeight *= SCALE * fScaleY;
        // The line gap defaults to 2 layout units unless nLineHeight_ gives its own value. Either
        // way it is scaled like the font height.
        float lineGap = nLineHeight_ != -1 ? nLineHeight_ * SCALE * fScaleY : 2f * SCALE * fScaleY;

        // 줄 별 넓이 계산
        List<float> lineWidthList = new List<float>();
        float lineWidth = 0f;
        strPos = 0;
        // Width pass: widths are summed in font units and scaled once per line. With xAdvance 10,
        // mTextXGap -2 and xGap 1, each glyph adds 9. Three glyphs give 27, which becomes 50.625
        // at SCALE 1.5 and fScaleX 1.25.
        for (int i = 0; i < mGlyphList.Count; ++i)
        {
            FontTexInfo glyph = mGlyphList[i] as FontTexInfo;
            if (lineFeedPosList.Contains(strPos))
            {
                lineWidth *= SCALE * fScaleX;
                lineWidthList.Add(lineWidth);
                lineWidth = 0f;
                strPos += 4;
                // i += 3 plus the loop's ++i skips the four glyphs of the macro text, in step with
                // strPos += 4.
                i += 3;
            }
            else if (dicColorPos.ContainsKey(strPos))
            {
                // Color macros take no width.
                strPos += 4;
                i += 3;
            }
            else
            {
                lineWidth += glyph.xAdvance + mTextXGap + xGap;
                strPos++;
            }
        }
        lineWidth *= SCALE * fScaleX;
        // The last line has no trailing line feed, so it is closed here. A string whose n feeds
        // are all reached yields n + 1 widths.
        lineWidthList.Add(lineWidth);

        // 줄 별 정렬 위치 계산
        for (int line = 0; line < lineWidthList.Count; ++line)
        {
            Vector2 alignOffset = new Vector2(0, 0);
            if (alignOpt == AlignOPT.CENTER_BOT || alignOpt == AlignOPT.CENTER_MID || alignOpt == AlignOPT.CENTER_TOP)
            {
                // Horizontal alignment is applied per line. Centered lines shift left by half
                // their own width; right-aligned lines shift left by their full width.
                alignOffset.x = -lineWidthList[line] / 2;
            }
            else if (alignOpt == AlignOPT.RIGHT_BOT || alignOpt == AlignOPT.RIGHT_MID || alignOpt == AlignOPT.RIGHT_TOP)
            {
                alignOffset.x = -lineWidthList[line];
            }

            if (alignOpt == AlignOPT.LEFT_MID || alignOpt == AlignOPT.CENTER_MID || alignOpt == AlignOPT.RIGHT_MID)
            {
                // Vertical alignment shifts every line by the same amount, based on the total
                // block height. Middle with one line gives -fontHeight/2. With n feeds it is
                // -(fontHeight + lineGap)/2 x (n + 1) + lineGap; for fontHeight 20, lineGap 2 and
                // one feed, that is -22 + 2 = -20.
                if (lineFeedPosList.Count == 0)
                {
                    alignOffset.y = -fontHeight / 2 * (lineFeedPosList.Count + 1);
                }
                else
                {
                    alignOffset.y = -(fontHeight + lineGap) / 2 * (lineFeedPosList.Count + 1) + lineGap;
                }
            }
            else if (alignOpt == AlignOPT.RIGHT_BOT || alignOpt == AlignOPT.CENTER_BOT || alignOpt == AlignOPT.LEFT_BOT)
            {
                // Bottom alignment moves the whole block above y. One line gives -fontHeight, and
                // n feeds give -(fontHeight + lineGap) x (n + 1) + lineGap, which is -44 + 2 = -42
                // for the same two-line case.
                if (lineFeedPosList.Count == 0)
                {
                    alignOffset.y = -fontHeight * (lineFeedPosList.Count + 1);
                }
                else
                {
                    alignOffset.y = -(fontHeight + lineGap) * (lineFeedPosList.Count + 1) + lineGap;
                }
            }
            alignOffsetList.Add(alignOffset);
        }

        // 글자 그리기
        float drawX = 0f;
        strPos = 0;
        int lineIndex = 0;
        bool bColorOn = false;
        Color drawColor = color;
        float maxWidth = 0f;
        // With line feeds, the height starts at one line plus a gap and grows by fontHeight +
        // lineGap per feed. For fontHeight 20, lineGap 2 and one feed, that is 22 + 22 = 44.
        float totalHeight = lineFeedPosList.Count == 0 ? fontHeight : fontHeight + lineGap;
        for (int i = 0; i < mGlyphList.Count; ++i)
        {
            FontTexInfo glyph = mGlyphList[i] as FontTexInfo;
            if (lineFeedPosList.Contains(strPos))
            {
                float lineHeight = fontHeight + lineGap;
                maxWidth = Mathf.Max(maxWidth, drawX);
                totalHeight += lineHeight;
                drawX = 0f;
                // y itself moves down one line per feed, so later glyphs are drawn a line lower.
                // The returned rect is built from this moved y as well.
                y += lineHeight;
                strPos += 4;
                i += 3;
                lineIndex++;
            }
            else if (dicColorPos.ContainsKey(strPos))
            {
                // Macros toggle rather than nest: the first one switches to its color, and the
                // next one of any kind switches back to the call's color. So "###0ab###8c" draws
                // ab in red and c in the base color.
                bColorOn = !bColorOn;
                if (bColorOn)
                {
                    drawColor = dicColorPos[strPos];
                }
                else
                {
                    drawColor = color;
                }
                strPos += 4;
                i += 3;
            }
            else
            {
                if (bDraw)
                {
                    // Each glyph's own offset is scaled by the call's scale and SCALE. DrawInfo
                    // receives the raw fScaleX and fScaleY and adds SCALE itself only when the
                    // glyph's mUseScale is set.
                    DrawInfo(glyph, new Vector2(x + drawX + glyph.offset.x * fScaleX * SCALE, y + glyph.offset.y * fScaleY * SCALE) + alignOffsetList[lineIndex],
                        new Vector2(fScaleX, fScaleY), drawColor, AlignOPT.LEFT_TOP);
                }
                // The pen advances even when bDraw is false, which is how measuring gets its
                // width.
                drawX += (glyph.xAdvance + mTextXGap + xGap) * SCALE * fScaleX;
                strPos++;
            }
        }

        // For a single line, the last pen position is the width and the height is just fontHeight,
        // overriding the starting value above.
        if (lineFeedPosList.Count == 0)
        {
            maxWidth = drawX;
            totalHeight = fontHeight;
        }
        else
        {
            maxWidth = Mathf.Max(maxWidth, drawX);
        }

        return new Rect(alignOffsetList[0].x + x, alignOffsetList[0].y + y, maxWidth, totalHeight);
    }

    /// <summary>
    /// Single-scale overload with a default fScale of 1.25, unlike the name-based shortcut's
    /// default of 1.
    /// </summary>
    public Rect DrawFontOld(ExFont font, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScale = 1.25f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        return DrawFontOld(font, x, y, str, color, alignOpt, xGap, fScale, fScale, useColorMacro, nLineHeight_, bDraw, bZeroGap);
    }

    /// <summary>
    /// Same three-pass layout as DrawFontOld, but with one fScale for both axes. The glyph offset
    /// is added as a vector scaled by SCALE and fScale.
    /// </summary>
    public Rect DrawFont_New(ExFont font, float x, float y, string str, Color color, AlignOPT alignOpt, int xGap = 0, float fScale = 1.25f, bool useColorMacro = true, int nLineHeight_ = -1, bool bDraw = true, bool bZeroGap = false)
    {
        if (!CEngine.DrawFont)
        {
            return new Rect(0, 0, 0, 0);
        }

        if (xGap == 0 && !bZeroGap)
        {
            xGap = 1;
        }

        if (str == null)
        {
            return new Rect(0, 0, 0, 0);
        }

        mGlyphList.Clear();

        // 줄바꿈 매크로 위치
        List<int> lineFeedPosList = new List<int>();
        str = str.Replace(gs.gsString.PlayerNameMacro, Singleton<RoomManager>.Instance.MyPlayer.m_strNick);
        string lineFeed = gs.gsString.LineFeedMacro;
        int strPos = str.IndexOf(lineFeed);
        while (strPos != -1)
        {
            lineFeedPosList.Add(strPos);
            strPos = str.IndexOf(lineFeed, strPos + 4);
        }

        // 컬러 매크로 위치
        Dictionary<int, Color> dicColorPos = new Dictionary<int, Color>();
        if (useColorMacro)
        {
            FindColorMacro(str, ref dicColorPos);
        }

        foreach (char ch in str)
        {
            FontTexInfo glyph;
            if (!font.GetPreset(ch, out glyph))
            {
                continue;
            }
            mGlyphList.Add(glyph);
        }

        List<Vector2> alignOffsetList = new List<Vector2>();
        float fontHeight = font.fontSize;
        fontHeight *= SCALE * fScale;
        float lineGap = nLineHeight_ != -1 ? nLineHeight_ * SCALE * fScale : 2f * SCALE * fScale;

        // 줄 별 넓이 계산
        List<float> lineWidthList = new List<float>();
        float lineWidth = 0f;
        strPos = 0;
        for (int i = 0; i < mGlyphList.Count; ++i)
        {
            FontTexInfo glyph = mGlyphList[i] as FontTexInfo;
            if (lineFeedPosList.Contains(strPos))
            {
                lineWidth *= SCALE * fScale;
                lineWidthList.Add(lineWidth);
                lineWidth = 0f;
                strPos += 4;
                i += 3;
            }
            else if (dicColorPos.ContainsKey(strPos))
            {
                strPos += 4;
                i += 3;
            }
            else
            {
                lineWidth += glyph.xAdvance + mTextXGap + xGap;
                strPos++;
            }
        }
        lineWidth *= SCALE * fScale;
        lineWidthList.Add(lineWidth);

        // 줄 별 정렬 위치 계산
        for (int line = 0; line < lineWidthList.Count; ++line)
        {
            Vector2 alignOffset = new Vector2(0, 0);
            if (alignOpt == AlignOPT.CENTER_BOT || alignOpt == AlignOPT.CENTER_MID || alignOpt == AlignOPT.CENTER_TOP)
            {
                alignOffset.x = -lineWidthList[line] / 2;
            }
            else if (alignOpt == AlignOPT.RIGHT_BOT || alignOpt == AlignOPT.RIGHT_MID || alignOpt == AlignOPT.RIGHT_TOP)
            {
                alignOffset.x = -lineWidthList[line];
            }

            if (alignOpt == AlignOPT.LEFT_MID || alignOpt == AlignOPT.CENTER_MID || alignOpt == AlignOPT.RIGHT_MID)
            {
                if (lineFeedPosList.Count == 0)
                {
                    alignOffset.y = -fontHeight / 2 * (lineFeedPosList.Count + 1);
                }
                else
                {
                    alignOffset.y = -(fontHeight + lineGap) / 2 * (lineFeedPosList.Count + 1) + lineGap;
                }
            }
            else if (alignOpt == AlignOPT.RIGHT_BOT || alignOpt == AlignOPT.CENTER_BOT || alignOpt == AlignOPT.LEFT_BOT)
            {
                if (lineFeedPosList.Count == 0)
                {
                    alignOffset.y = -fontHeight * (lineFeedPosList.Count + 1);
                }
                else
                {
                    alignOffset.y = -(fontHeight + lineGap) * (lineFeedPosList.Count + 1) + lineGap;
                }
            }
            alignOffsetList.Add(alignOffset);
        }

        // 글자 그리기
        float drawX = 0f;
        strPos = 0;
        int lineIndex = 0;
        bool bColorOn = false;
        Color drawColor = color;
        float maxWidth = 0f;
        float totalHeight = lineFeedPosList.Count == 0 ? fontHeight : fontHeight + lineGap;
        for (int i = 0; i < mGlyphList.Count; ++i)
        {
            FontTexInfo glyph = mGlyphList[i] as FontTexInfo;
            if (lineFeedPosList.Contains(strPos))
            {
                float lineHeight = fontHeight + lineGap;
                maxWidth = Mathf.Max(maxWidth, drawX);
                totalHeight += lineHeight;
                drawX = 0f;
                y += lineHeight;
                strPos += 4;
                i += 3;
                lineIndex++;
            }
            else if (dicColorPos.ContainsKey(strPos))
            {
                bColorOn = !bColorOn;
                if (bColorOn)
                {
                    drawColor = dicColorPos[strPos];
                }
                else
                {
                    drawColor = color;
                }
                strPos += 4;
                i += 3;
            }
            else
            {
                if (bDraw)
                {
                    // The glyph offset and the alignment offset are both added after the pen
                    // position. This gives the same placement as DrawFontOld when fScaleX equals
                    // fScaleY.
                    DrawInfo(glyph, new Vector2(x + drawX, y) + glyph.offset * SCALE * fScale + alignOffsetList[lineIndex],
                        new Vector2(fScale, fScale), drawColor, AlignOPT.LEFT_TOP);
                }
                drawX += (glyph.xAdvance + mTextXGap + xGap) * SCALE * fScale;
                strPos++;
            }
        }

        if (lineFeedPosList.Count == 0)
        {
            maxWidth = drawX;
            totalHeight = fontHeight;
        }
        else
        {
            maxWidth = Mathf.Max(maxWidth, drawX);
        }

        return new Rect(alignOffsetList[0].x + x, alignOffsetList[0].y + y, maxWidth, totalHeight);
    }

    /// <summary>
    /// Measures text by font name, using eLANGUAGE_CODE.MAX and the default line height.
    /// </summary>
    public Rect GetDrawFontRect(string fontName, string str, AlignOPT alignOpt, int xGap = 0, float fScale = 1f, bool useColorMacro = true)
    {
        ExFont font = Singleton<FontManager2>.Instance.GetFont(fontName, NetMessage.eLANGUAGE_CODE.MAX);
        return GetDrawFontRect(font, str, alignOpt, xGap, fScale, useColorMacro, -1);
    }

    public Rect GetDrawFontRect(ExFont font, string str, AlignOPT alignOpt, int xGap = 0, float fScale = 1f, bool useColorMacro = true, int nLineHeight = -1)
    {
        // Measures by running DrawFont at the origin with bDraw false, so the rect's x and y are
        // the alignment offsets themselves. Color macros are always honored in this measurement.
        return DrawFont(font, 0f, 0f, str, Color.white, alignOpt, xGap, fScale, fScale, true, nLineHeight, false, false);
    }

    //-----------------------------
    // 문자열에서 컬러 매크로 위치를 찾는다
    //-----------------------------
    public void FindColorMacro(string str, ref Dictionary<int, Color> dic)
    {
        // A cache hit replaces the caller's dictionary with the cached instance itself, so callers
        // must not modify what they get back.
        if (m_dicColorStrCashing.ContainsKey(str))
        {
            dic = m_dicColorStrCashing[str];
            return;
        }

        Dictionary<int, Color> dicPos = new Dictionary<int, Color>();
        // First pass: find the earliest position of each macro key. If two keys start at the same
        // index, the later key in table order wins.
        foreach (KeyValuePair<string, Color> macro in m_dicColorMacro)
        {
            int pos = str.IndexOf(macro.Key);
            if (dicPos.ContainsKey(pos))
            {
                dicPos[pos] = macro.Value;
            }
            else if (pos != -1)
            {
                dicPos.Add(pos, macro.Value);
            }
        }

        // With no macros at all, return without caching, leaving dic as the caller passed it.
        if (dicPos.Count == 0)
        {
            return;
        }

        // Walk the string in order. Take the earliest remaining macro and record it, then search
        // every key again starting four characters past it, and repeat until nothing more is
        // found.
        sColorMacro minMacro = GetColorMacroMinPos(dicPos);
        while (minMacro.nPos != -1)
        {
            // dic.Add throws if the caller's dictionary already holds this position, so callers
            // should pass an empty one.
            dic.Add(minMacro.nPos, minMacro.color);

            dicPos.Clear();
            foreach (KeyValuePair<string, Color> macro in m_dicColorMacro)
            {
                int pos = str.IndexOf(macro.Key, minMacro.nPos + 4);
                // Here a repeated position keeps the first key found, and misses (-1) are skipped.
                if (dicPos.ContainsKey(pos) || pos == -1)
                {
                    continue;
                }
                dicPos.Add(pos, macro.Value);
            }

            if (dicPos.Count == 0)
            {
                break;
            }

            minMacro = GetColorMacroMinPos(dicPos);
        }

        // 캐싱 개수가 넘으면 하나를 지운다
        if (m_dicColorStrCashing.Count > MAX_COLOR_STR_CASHING)
        {
            // Eviction picks whichever entry the enumerator yields first, which is not necessarily
            // the oldest, since Dictionary does not promise insertion order.
            Dictionary<string, Dictionary<int, Color>>.Enumerator cashEnum = m_dicColorStrCashing.GetEnumerator();
            if (cashEnum.MoveNext())
            {
                m_dicColorStrCashing.Remove(cashEnum.Current.Key);
            }
        }
        // The stored value is the same dictionary the caller received, not a copy.
        m_dicColorStrCashing.Add(str, dic);
    }

    /// <summary>
    /// Returns the entry with the smallest position. An empty input leaves the 999999 sentinel and
    /// a default color, which is why FindColorMacro checks the count before calling.
    /// </summary>
    protected sColorMacro GetColorMacroMinPos(Dictionary<int, Color> dicPos)
    {
        sColorMacro minMacro = new sColorMacro();
        minMacro.nPos = 999999;

        foreach (KeyValuePair<int, Color> pos in dicPos)
        {
            if (minMacro.nPos > pos.Key)
            {
                minMacro.nPos = pos.Key;
                minMacro.color = pos.Value;
            }
        }

        return minMacro;
    }

    //---------------
    // 텍스쳐 렌더 시작
    //---------------
    public void DrawStart()
    {
        // Clearing the remembered material first makes the frame's first SetTexture apply its pass
        // even when the name matches the previous one. GLHelper.Init then starts the frame's
        // drawing.
        ResetSelectedMaterial();

        // 렌더 시작
        GLHelper.Init();
    }

    public void DrawEnd()
    {
        // Ends drawing with GL.End. Call it after DrawStart and the frame's draw calls.
        GL.End();
    }

    // Texture 재질을 초기화
    public void ResetSelectedMaterial()
    {
        // Sets a placeholder name, so the next SetTexture sees a change and calls SetPass, unless
        // a material is actually registered under this same name.
        mSelectedMaterialName = "xxx";
    }

    //-----------------------------
    // 컬러 매크로 설정
    //-----------------------------
    public bool IsColorMacro(string str)
    {
        // True only for an exact key such as "###3". It does not search inside longer text.
        return m_dicColorMacro.ContainsKey(str);
    }

    private void SetColorMacro()
    {
        // Keys are four characters long, matching the fixed four-character skips in the text
        // layout. A key of another length would break those skips.
        m_dicColorMacro.Add("###0", Color.red);
        m_dicColorMacro.Add("###1", Color.blue);
        m_dicColorMacro.Add("###2", gs.gsColor.Green);
        m_dicColorMacro.Add("###3", Color.magenta);
        m_dicColorMacro.Add("###4", gs.gsColor.Orange);
        m_dicColorMacro.Add("###5", gs.gsColor.SmoothRed);
        m_dicColorMacro.Add("###6", gs.gsColor.TextColor);
        m_dicColorMacro.Add("###7", gs.gsColor.SkyBlue);
        m_dicColorMacro.Add("###8", Color.white);
        m_dicColorMacro.Add("###9", gs.gsColor.SmoothRed2);
        m_dicColorMacro.Add("##10", Color.black);
        m_dicColorMacro.Add("##11", Color.yellow);
    }

    //---------------------------------
    // Line Drawing
    //---------------------------------
    public bool DrawLine(float startPosx, float startPosy,
                        float endPosx, float endPosy,
                        Color color1, Color color2) {
        {
            // Lines use the geometry material. color1 and color2 are per-vertex colors, so the
            // color blends from one to the other along the line.
            SetTexture(mGeoMaterialName);
        }

        GLHelper.Begin(GL.LINES);
        {
            GL.Color(color1);
            GL.Vertex3(startPosx, Screen.height - startPosy, 0);

            GL.Color(color2);
            GL.Vertex3(endPosx, Screen.height - endPosy, 0);
        }
        GLHelper.End();

        return true;
    }

    //------------------------
    // 사각형 Drawing
    //------------------------
    public bool DrawRect(Rect rect, Color color)
    {
        // Converts the rect to corners and draws a one-pixel GL line outline.
        return DrawRect(rect.x, rect.y, rect.x + rect.width, rect.y + rect.height, color);
    }

    /// <summary>
    /// Thick-outline variant that takes the rect's corners.
    /// </summary>
    public bool DrawRect(Rect rect, Color color, float fLineSize)
    {
        return DrawRect(rect.x, rect.y, rect.x + rect.width, rect.y + rect.height, color, fLineSize);
    }

    /// <summary>
    /// Outlines with four solid strips fLineSize thick. The left and right strips cover the full
    /// height, while the top and bottom strips cover only the span between them, so no pixel is
    /// covered twice and translucent colors don't darken the corners. The strips grow inward from
    /// the given edges.
    /// </summary>
    public bool DrawRect(float startx, float starty, float endx, float endy, Color color, float fLineSize)
    {
        DrawSolidRect(startx, starty, startx + fLineSize, endy, color);
        DrawSolidRect(endx - fLineSize, starty, endx, endy, color);
        
        DrawSolidRect(startx + fLineSize, starty, endx - fLineSize, starty + fLineSize, color);
        DrawSolidRect(startx + fLineSize, endy - fLineSize, endx - fLineSize, endy, color);
        return true;
    }

    /// <summary>
    /// Returns a rect built from the position and size.
    /// </summary>
    public Rect PosToRect( float aStartPosX, float aStartPosY, float aSizeX, float aSizeY, Color aColor)
    {
        Rect tempRect = new Rect(aStartPosX, aStartPosY, aSizeX, aSizeY);

        return tempRect;
    }

    //----------------------
    // 사각형 Drawing
    //----------------------
    public bool DrawRect(float startx, float starty,
                        float endx, float endy,
                        Color color) {
        {
            SetTexture(mGeoMaterialName);
        }

        // Four separate segments, with each corner listed twice because GL.LINES takes vertex
        // pairs. This outline bypasses the clip stack.
        GLHelper.Begin(GL.LINES);
        {
            GL.Color(color);

            GL.Vertex3(startx, Screen.height - starty, 0);
            GL.Vertex3(endx, Screen.height - starty, 0);

            GL.Vertex3(endx, Screen.height - starty, 0);
            GL.Vertex3(endx, Screen.height - endy, 0);

            GL.Vertex3(endx, Screen.height - endy, 0);
            GL.Vertex3(startx, Screen.height - endy, 0);

            GL.Vertex3(startx, Screen.height - endy, 0);
            GL.Vertex3(startx, Screen.height - starty, 0);
        }
        GLHelper.End();

        return true;
    }

    //----------------------
    // 그라데이션 Drawing
    //----------------------
    public bool DrawGradation(float startx, float starty,
                            float endx, float endy,
                            Color color) {
        {
            SetTexture(mGeoMaterialName);
        }

        // The top edge uses color and the bottom edge uses transparent white, so the fill fades
        // out downward. No clipping is applied.
        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(color);
            GL.TexCoord3(0, 0, 0);
            GL.Vertex3(startx, Screen.height - starty, 0);

            GL.Color(new Color(1, 1, 1, 0));
            GL.TexCoord3(0, 1, 0);
            GL.Vertex3(startx, Screen.height - endy, 0);

            GL.Color(new Color(1, 1, 1, 0));
            GL.TexCoord3(1, 1, 0);
            GL.Vertex3(endx, Screen.height - endy, 0);

            GL.Color(color);
            GL.TexCoord3(1, 0, 0);
            GL.Vertex3(endx, Screen.height - starty, 0);
        }
        GLHelper.End();

        return true;
    }

    //----------------------
    // 색상 사각형 Drawing
    //----------------------
    public bool DrawSolidRect( float startx, float starty,
                       float endx, float endy,
                       Color color1, Color color2, Color color3, Color color4) {
        {
            SetTexture(mGeoMaterialName);
        }

        // color1 to color4 go to the top-left, bottom-left, bottom-right and top-right corners and
        // blend across the quad. This variant draws straight to GL and ignores clipping.
        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(color1);
            GL.TexCoord3(0, 0, 0);
            GL.Vertex3(startx, Screen.height - starty, 0);

            GL.Color(color2);
            GL.TexCoord3(0, 1, 0);
            GL.Vertex3(startx, Screen.height - endy, 0);

            GL.Color(color3);
            GL.TexCoord3(1, 1, 0);
            GL.Vertex3(endx, Screen.height - endy, 0);

            GL.Color(color4);
            GL.TexCoord3(1, 0, 0);
            GL.Vertex3(endx, Screen.height - starty, 0);
        }
        GLHelper.End();

        return true;
    }

    //----------------------
    // 사각형 Drawing
    //----------------------
    public bool DrawSolidRect(float startx, float starty,
                              float endx, float endy,
                        Color color)
    {
        // The single-color fill goes through DrawClippedImage, so unlike the four-color variant it
        // respects the clip stack and the multi-clip list. Vertices are given top-left,
        // bottom-left, bottom-right, top-right, the order Clip expects.
        SetTexture(mGeoMaterialName);
        DrawClippedImage(0, 1, 0, 0, 1, 0, 1, 0,
                            startx, starty, startx, endy, endx, endy, endx, starty, color);

        return true;
    }

    public bool DrawSolidRect( Rect rect, Color color )
    {
        return DrawSolidRect(rect.x, rect.y, rect.xMax, rect.yMax, color); 
    }

    //--------------------------------
    // 삼각형 Drawing
    //--------------------------------
    public bool DrawTriangle(string imgName,
                        float u1, float v1,
                        float u2, float v2,
                        float u3, float v3,
                        float x1, float y1,
                        float x2, float y2,
                        float x3, float y3,
                        Color color) {
        // Looks up the atlas entry by name and draws a textured triangle from it. u and v are
        // pixel positions inside that entry.
        TexInfo info = TaiManager.Instance.GetInfo(imgName);
        return DrawTriangle(info, u1, v1, u2, v2, u3, v3,
                                    x1, y1, x2, y2, x3, y3, color);
    }

    private bool DrawTriangle(TexInfo info,
                            float u1, float v1,
                            float u2, float v2,
                            float u3, float v3,
                            float x1, float y1,
                            float x2, float y2,
                            float x3, float y3,
                            Color color) {
        // No clipping is applied to triangles.
        SetTexture(info.TextureName);
        // Pixel coordinates become atlas UVs as StartU + u / Width x SizeU. With StartU 0.25,
        // SizeU 0.125 and Width 64, u = 32 maps to 0.3125.
        float fU1 = info.StartU + u1 / (float)info.Width * info.SizeU;
        float fV1 = info.StartV + v1 / (float)info.Height * info.SizeV;

        float fU2 = info.StartU + u2 / (float)info.Width * info.SizeU;
        float fV2 = info.StartV + v2 / (float)info.Height * info.SizeV;

        float fU3 = info.StartU + u3 / (float)info.Width * info.SizeU;
        float fV3 = info.StartV + v3 / (float)info.Height * info.SizeV;

        GLHelper.Begin(GL.TRIANGLES);
        {
            GL.Color(color);

            // Vertices are emitted in 1, 3, 2 order, reversing the winding of the argument order.
            GL.TexCoord3(fU1, 1 - fV1, 0);
            GL.Vertex3(x1, Screen.height - y1, 0);
            GL.TexCoord3(fU3, 1 - fV3, 0);
            GL.Vertex3(x3, Screen.height - y3, 0);
            GL.TexCoord3(fU2, 1 - fV2, 0);
            GL.Vertex3(x2, Screen.height - y2, 0);
        }
        GLHelper.End();

        return true;
    }

    //--------------------------------
    // UIImageInfo 데이터에 따른 객체를 Drawing 한다.
    //--------------------------------
    public bool DrawSubImage(TexInfo info,
                                float x1, float y1,
                                float x2, float y2,
                                float x3, float y3,
                                float x4, float y4,
                                Color color) {
        // Draws the whole atlas entry, using its Start and End UVs, onto the four given corners.
        // The corners are expected as top-left, bottom-left, bottom-right, top-right, the way
        // DrawInfo supplies them; Clip relies on that order.
        SetTexture(info.TextureName);

        {
            float u1 = info.StartU;
            float v1 = info.StartV;

            float u2 = info.StartU;
            float v2 = info.EndV;

            float u3 = info.EndU;
            float v3 = info.EndV;

            float u4 = info.EndU;
            float v4 = info.StartV;

            DrawClippedImage(u1, v1, u2, v2, u3, v3, u4, v4,
                            x1, y1, x2, y2, x3, y3, x4, y4, color);
        }

        return true;
    }

    //--------------------------------
    // UIImageInfo 데이터에 따른 객체를 Drawing 한다.
    //--------------------------------
    public bool DrawSubImage(TexInfo info,
                                float u1, float v1,
                                float u2, float v2,
                                float u3, float v3,
                                float u4, float v4,
                                float x1, float y1,
                                float x2, float y2,
                                float x3, float y3,
                                float x4, float y4,
                                Color color) {
        // Same as above, but the UVs are pixel positions inside the entry, converted to atlas UVs
        // as in DrawTriangle. DrawInfo with an imgRect uses this overload to draw part of an
        // entry.
        SetTexture(info.TextureName);
        {
            float fU1 = info.StartU + u1 / (float)info.Width * info.SizeU;
            float fV1 = info.StartV + v1 / (float)info.Height * info.SizeV;

            float fU2 = info.StartU + u2 / (float)info.Width * info.SizeU;
            float fV2 = info.StartV + v2 / (float)info.Height * info.SizeV;

            float fU3 = info.StartU + u3 / (float)info.Width * info.SizeU;
            float fV3 = info.StartV + v3 / (float)info.Height * info.SizeV;

            float fU4 = info.StartU + u4 / (float)info.Width * info.SizeU;
            float fV4 = info.StartV + v4 / (float)info.Height * info.SizeV;

            DrawClippedImage(fU1, fV1, fU2, fV2, fU3, fV3, fU4, fV4,
                            x1, y1, x2, y2, x3, y3, x4, y4, color);
        }

        return true;
    }

    //------------------------------------
    // 클리핑 알고리즘
    //------------------------------------
    void Clip(ref float u1, ref float v1,
                    ref float u2, ref float v2,
                    ref float u3, ref float v3,
                    ref float u4, ref float v4,
                    ref float x1, ref float y1,
                    ref float x2, ref float y2,
                    ref float x3, ref float y3,
                    ref float x4, ref float y4,
                    Rect cliprt)
    {

        // Clipping assumes an axis-aligned quad with vertex 1 top-left, 2 bottom-left, 3
        // bottom-right and 4 top-right. A left overhang moves the left edge (vertices 1 and 2) to
        // cliprt.x and advances u by the same fraction. For example, x1 = 0, x3 = 100, u running
        // from 0 to 1, and cliprt.x = 20 give u1 = u2 = 0.2.
        if (x1 < cliprt.x)
        {
            float xd = x3 - x1;
            float u1d = u3 - u1;
            float xo = cliprt.x - x1;
            float u1o = (u1d * xo) / xd;

            x1 = cliprt.x;
            u1 = u1 + u1o;
            x2 = cliprt.x;
            u2 = u2 + u1o;
        }
        // Right-side vertices left of the clip edge simply collapse onto it without a UV change,
        // leaving a zero-width quad for an image entirely outside.
        if (x3 < cliprt.x)
        {
            x3 = cliprt.x;
        }
        if (x4 < cliprt.x)
        {
            x4 = cliprt.x;
        }

        // Likewise, left-side vertices beyond the right edge are only clamped.
        if (x1 > cliprt.xMax)
        {
            x1 = cliprt.xMax;
        }
        if (x2 > cliprt.xMax)
        {
            x2 = cliprt.xMax;
        }
        // A right overhang trims u3 and u4 by the overhang fraction. xd uses x1 after any left
        // clip above, and u1 moved with it, so the ratio still matches the remaining span.
        if (x3 > cliprt.xMax)
        {
            float xd = x3 - x1;
            float u1d = u3 - u1;
            float xo = x3 - cliprt.xMax;
            float u1o = (u1d * xo) / xd;

            x3 = cliprt.xMax;
            u3 = u3 - u1o;
            x4 = cliprt.xMax;
            u4 = u4 - u1o;
        }

        // Top and bottom repeat the same scheme for y and v: vertices 1 and 4 move for the top
        // edge, and vertices 2 and 3 for the bottom edge.
        if (y1 < cliprt.y)
        {
            float yd = y3 - y1;
            float v1d = v3 - v1;
            float yo = cliprt.y - y1;
            float v1o = (v1d * yo) / yd;

            y1 = cliprt.y;
            v1 = v1 + v1o;
            y4 = cliprt.y;
            v4 = v4 + v1o;
        }
        if (y2 < cliprt.y)
        {
            y2 = cliprt.y;
        }
        if (y3 < cliprt.y)
        {
            y3 = cliprt.y;
        }


        if (y1 > cliprt.yMax)
        {
            y1 = cliprt.yMax;
        }
        if (y4 > cliprt.yMax)
        {
            y4 = cliprt.yMax;
        }
        if (y3 > cliprt.yMax)
        {
            float yd = y3 - y1;
            float v1d = v3 - v1;
            float yo = y3 - cliprt.yMax;
            float v1o = (v1d * yo) / yd;

            y3 = cliprt.yMax;
            v3 = v3 - v1o;
            y2 = cliprt.yMax;
            v2 = v2 - v1o;
        }
    }

    private void DrawClippedImage(float u1, float v1,
                                  float u2, float v2,
                                  float u3, float v3,
                                  float u4, float v4,
                                  float x1, float y1,
                                  float x2, float y2,
                                  float x3, float y3,
                                  float x4, float y4,
                                  Color color)
    {
        // 여러개의 클립영역을 고려
        // 전체 or 현재 클립영역
        if (!IgnoreCilp)
        {
            // Multi-clip runs Clip once per rect, each pass trimming the already-trimmed quad, so
            // the result fits inside all of them.
            if (mUseMultiClip)
            {
                foreach (Rect rt in mMultiClipRectList)
                {
                    Clip( 
							ref u1, ref v1,
							ref u2, ref v2,
							ref u3, ref v3,
							ref u4, ref v4,
							ref x1, ref y1,
							ref x2, ref y2,
							ref x3, ref y3,
							ref x4, ref y4,
							rt);
                }
            }
            else if (mClipRect.Count > 0)
            {
                // With the stack non-empty, a single Clip runs against the precomputed
                // intersection. With it empty, nothing is clipped.
                Clip(ref u1, ref v1,
						ref u2, ref v2,
						ref u3, ref v3,
						ref u4, ref v4,
						ref x1, ref y1,
						ref x2, ref y2,
						ref x3, ref y3,
						ref x4, ref y4,
						mClipIntersectRect);
            }
        }


        // V is flipped to 1 - v and y to Screen.height - y, as in every other draw here.
        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(color);

            GL.TexCoord3(u1, 1 - v1, 0); GL.Vertex3(x1, Screen.height - y1, 0);
            GL.TexCoord3(u2, 1 - v2, 0); GL.Vertex3(x2, Screen.height - y2, 0);
            GL.TexCoord3(u3, 1 - v3, 0); GL.Vertex3(x3, Screen.height - y3, 0);
            GL.TexCoord3(u4, 1 - v4, 0); GL.Vertex3(x4, Screen.height - y4, 0);
        }
        GLHelper.End();
    }

    // IgnoreCilp 을 사용하고 스크롤이 생겨서 클리핑 문제가 생겨서 일단 클리핑을 하지 않기로 한다.
    // IgnoreCilp 를 해도 게임에 문제되는 부분이 보이지 않는다.
    private void DrawNoClippedImage(float u1, float v1,
                                  float u2, float v2,
                                  float u3, float v3,
                                  float u4, float v4,
                                  float x1, float y1,
                                  float x2, float y2,
                                  float x3, float y3,
                                  float x4, float y4,
                                  Color color)
    {
        GLHelper.Begin(GL.QUADS);
        {
            GL.Color(color);

            GL.TexCoord3(u1, 1 - v1, 0); GL.Vertex3(x1, Screen.height - y1, 0);
            GL.TexCoord3(u2, 1 - v2, 0); GL.Vertex3(x2, Screen.height - y2, 0);
            GL.TexCoord3(u3, 1 - v3, 0); GL.Vertex3(x3, Screen.height - y3, 0);
            GL.TexCoord3(u4, 1 - v4, 0); GL.Vertex3(x4, Screen.height - y4, 0);
        }
        GLHelper.End();
    }

    //--------------------------------
    // UIImageInfo 데이터에 따른 객체를 Drawing 한다.
    //--------------------------------
    public bool DrawFlickeringImage(TexInfo info, Vector2 pos, Vector2 scale, Color color, AlignOPT alignOpt, int upTime = 800, int downTime = 800, int topTime =400, int bottomTime = 0)
    {
        // Vector overload of the float version.
        return DrawFlickeringImage(info, pos.x, pos.y, scale, color, alignOpt, upTime, downTime, topTime, bottomTime);
    }

    /// <summary>
    /// Pulses an image's alpha in a loop: fade in over upTime, hold at full for topTime, fade out
    /// over downTime, then stay invisible for bottomTime. All times are in milliseconds.
    /// </summary>
    public bool DrawFlickeringImage(TexInfo info, float posx, float posy, Vector2 scale, Color color, AlignOPT alignOpt, int upTime = 800, int downTime = 800, int topTime = 400, int bottomTime = 0)
    {
        // Non-positive fade times draw the image steadily, which also keeps the divisions by
        // upTime and downTime below away from zero.
        if (upTime <= 0 || downTime <= 0)
        {
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }

        // Only fully opaque colors flicker. Any other alpha is drawn steadily with that alpha.
        if (color.a != 1.0f)
        {
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }

        DateTime time = Singleton<TimeManager>.Instance.GetCurrentTime();
        // The clock is milliseconds within the current minute, 0 to 59999, so the cycle restarts
        // each minute. The default cycle of 2000 ms divides 60000 evenly, so no jump appears.
        int check = time.Millisecond + 1000 * time.Second;
        
        int flickTime = upTime + downTime + topTime + bottomTime;
        // 한사이클 내의 현재 시간
        int nowCycleTime = check % flickTime;

        // upTime 시간 동안 올라간다
        if (nowCycleTime < upTime)
        {
            // 입력된 upTime 만큼의 시간동안 흐릿한 상태에서 밝아진다
            // upTime이 큰 수의 경우 unsigned int랑 연산되어 float로 변환되지 않는다.
            color.a += (1.0f / upTime) * nowCycleTime - 1;
            // Alpha enters this branch at 1, so it becomes now / upTime. For example, 400 ms into
            // an 800 ms rise gives 0.5.
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }
        // 최대 밝기로 topTime 만큼 있는다
        else if (nowCycleTime < (upTime + topTime))
        {
            color.a = 1.0f;
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }
        //  downTime 시간 동안 내려간다.
        else if (nowCycleTime < (upTime + topTime + downTime))
        {
            // downCycleTime counts from the end of the hold. With the defaults, 1500 ms into the
            // cycle is 300 ms into the fall, so alpha is 1 - 300/800 = 0.625.
            int downCycleTime = nowCycleTime - (upTime + topTime);
            color.a -= (1.0f / downTime) * downCycleTime;
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }
        // bottomtime 만큼 최저치로 있는다
        else
        {
            color.a = 0;
            return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
        }
    }

    public bool DrawInfo(TexInfo info, float posx, float posy, Vector2 scale, Color color, AlignOPT alignOpt = AlignOPT.LEFT_TOP)
    {
        return DrawInfo(info, new Vector2(posx, posy), scale, color, alignOpt);
    }

    /// <summary>
    /// Draws at natural size in white. The result is true even for a null info.
    /// </summary>
    public bool DrawInfo(TexInfo info, float posx, float posy, AlignOPT alignOpt)
    {
        DrawInfo(info, new Vector2(posx, posy), new Vector2(1, 1), Color.white, alignOpt);

        return true;
    }


    public bool DrawInfo(TexInfo info, Vector2 position, AlignOPT alignOpt = AlignOPT.LEFT_TOP)
    {
        DrawInfo(info, position, new Vector2(1, 1), Color.white, alignOpt);

        return true;
    }

    /// <summary>
    /// Draws an atlas entry at its pixel size times scale, anchored at position by alignOpt. For
    /// CENTER_MID with Width 100, Height 40, scale 1 and mUseScale off at (200, 100), the quad
    /// spans x 150 to 250 and y 80 to 120. Returns false only for a null info.
    /// </summary>
    public bool DrawInfo(TexInfo info, Vector2 position, Vector2 scale, Color color, AlignOPT alignOpt = AlignOPT.LEFT_TOP)
    {
        if( null == info )
        {
            return false;
        }

        // Entries flagged mUseScale also follow the UI scale. Others stay at their texture pixel
        // size times the given scale.
        if (info.mUseScale)
        {
            scale *= SCALE;
        }
    
        if (alignOpt == AlignOPT.LEFT_TOP)
        {
            // Every branch passes the corners as top-left, bottom-left, bottom-right, top-right,
            // the order Clip expects.
            DrawSubImage(info,
                position.x, position.y,
                position.x, position.y + info.Height * scale.y,
                position.x + info.Width * scale.x, position.y + info.Height * scale.y,
                position.x + info.Width * scale.x, position.y, color);
        }
        else if (alignOpt == AlignOPT.CENTER_TOP)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x / 2, position.y,
                position.x - info.Width * scale.x / 2, position.y + info.Height * scale.y,
                position.x + info.Width * scale.x / 2, position.y + info.Height * scale.y,
                position.x + info.Width * scale.x / 2, position.y, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_TOP)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x, position.y,
                position.x - info.Width * scale.x, position.y + info.Height * scale.y,
                position.x, position.y + info.Height * scale.y,
                position.x, position.y, color);
        }
        else if (alignOpt == AlignOPT.LEFT_MID)
        {
            DrawSubImage(info,
                position.x, position.y - info.Height * scale.y / 2,
                position.x, position.y + info.Height * scale.y / 2,
                position.x + info.Width * scale.x, position.y + info.Height * scale.y / 2,
                position.x + info.Width * scale.x, position.y - info.Height * scale.y / 2, color);
        }
        else if (alignOpt == AlignOPT.CENTER_MID)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x / 2, position.y - info.Height * scale.y / 2,
                position.x - info.Width * scale.x / 2, position.y + info.Height * scale.y / 2,
                position.x + info.Width * scale.x / 2, position.y + info.Height * scale.y / 2,
                position.x + info.Width * scale.x / 2, position.y - info.Height * scale.y / 2, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_MID)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x, position.y - info.Height * scale.y / 2,
                position.x - info.Width * scale.x, position.y + info.Height * scale.y / 2,
                position.x, position.y + info.Height * scale.y / 2,
                position.x, position.y - info.Height * scale.y / 2, color);
        }
        else if (alignOpt == AlignOPT.LEFT_BOT)
        {
            DrawSubImage(info,
                position.x, position.y - info.Height * scale.y,
                position.x, position.y,
                position.x + info.Width * scale.x, position.y,
                position.x + info.Width * scale.x, position.y - info.Height * scale.y, color);
        }
        else if (alignOpt == AlignOPT.CENTER_BOT)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x / 2, position.y - info.Height * scale.y,
                position.x - info.Width * scale.x / 2, position.y,
                position.x + info.Width * scale.x / 2, position.y,
                position.x + info.Width * scale.x / 2, position.y - info.Height * scale.y, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_BOT)
        {
            DrawSubImage(info,
                position.x - info.Width * scale.x, position.y - info.Height * scale.y,
                position.x - info.Width * scale.x, position.y,
                position.x, position.y,
                position.x, position.y - info.Height * scale.y, color);
        }

        return true;
    }

    /// <summary>
    /// Draws only the imgRect part of an entry, given in pixels relative to the entry. Unlike the
    /// overload above, SCALE always applies here whatever mUseScale says, so a 10x10 piece at scale
    /// 1 and SCALE 1.5 covers 15x15 pixels.
    /// </summary>
    public bool DrawInfo(TexInfo info, Vector2 position, Rect imgRect, Vector2 scale, Color color, AlignOPT alignOpt)
    {
        scale *= SCALE;

        float sx = imgRect.x;
        float sy = imgRect.y;
        float ex = imgRect.x + imgRect.width;
        float ey = imgRect.y + imgRect.height;
        float w = (float)imgRect.width * scale.x;
        float h = (float)imgRect.height * scale.y;

        if (alignOpt == AlignOPT.LEFT_TOP)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy, 
                position.x, position.y,
                position.x, position.y + h,
                position.x + w, position.y + h,
                position.x + w, position.y, color);
        }
        else if (alignOpt == AlignOPT.CENTER_TOP)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w / 2, position.y,
                position.x - w / 2, position.y + h,
                position.x + w / 2, position.y + h,
                position.x + w / 2, position.y, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_TOP)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w, position.y,
                position.x - w, position.y + h,
                position.x, position.y + h,
                position.x, position.y, color);
        }
        else if (alignOpt == AlignOPT.LEFT_MID)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x, position.y - h / 2,
                position.x, position.y + h / 2,
                position.x + w, position.y + h / 2,
                position.x + w, position.y - h / 2, color);
        }
        else if (alignOpt == AlignOPT.CENTER_MID)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w / 2, position.y - h / 2,
                position.x - w / 2, position.y + h / 2,
                position.x + w / 2, position.y + h / 2,
                position.x + w / 2, position.y - h / 2, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_MID)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w, position.y - h / 2,
                position.x - w, position.y + h / 2,
                position.x, position.y + h / 2,
                position.x, position.y - h / 2, color);
        }
        else if (alignOpt == AlignOPT.LEFT_BOT)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x, position.y - h,
                position.x, position.y,
                position.x + w, position.y,
                position.x + w, position.y - h, color);
        }
        else if (alignOpt == AlignOPT.CENTER_BOT)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w / 2, position.y - h,
                position.x - w / 2, position.y,
                position.x + w / 2, position.y,
                position.x + w / 2, position.y - h, color);
        }
        else if (alignOpt == AlignOPT.RIGHT_BOT)
        {
            DrawSubImage(info, sx, sy, sx, ey, ex, ey, ex, sy,
                position.x - w, position.y - h,
                position.x - w, position.y,
                position.x, position.y,
                position.x, position.y - h, color);
        }

        return true;
    }

    //--------------------------------
    // UIImageInfo 데이터에 따른 객체를 Drawing 한다.
    //--------------------------------
    public bool DrawAniImage(string imgName, Vector2 position, Vector2 scale, Color color, AlignOPT alignOpt)
    {
        // The return value is DrawInfo's, which is false when the lookup yields null.
        TexInfo info = TaiManager.Instance.GetInfo(imgName);
        return DrawInfo(info, position, scale, color, alignOpt);
    }

    public void DrawImage(string imgName, float x, float y, Vector2 scale, Color color, AlignOPT alignOpt)
    {
        DrawImage(imgName, new Vector2(x, y), scale, color, alignOpt);
    }

    /// <summary>
    /// Draws a whole atlas entry rotated by rotateangle around position, which is its center. scale
    /// applies but SCALE does not, and the rotated corners still go through DrawClippedImage.
    /// </summary>
    public void DrawImageRotate(string imgName, Vector2 position, Vector2 scale, Color color, float rotateangle)
    {
        TexInfo info = TaiManager.Instance.GetInfo(imgName);

        SetTexture(info.TextureName);
        float u1 = 0;
        float v1 = 0;
        float u2 = 0;
        float v2 = info.Height;

        float u3 = info.Width;
        float v3 = info.Height;

        float u4 = info.Width;
        float v4 = 0;

        {
            float rx1 = 0, ry1 = 0, rx2, ry2, rx3, ry3, rx4, ry4;
            // Mathf.Cos and Mathf.Sin take radians, so the angle is first multiplied by
            // gs.CConst.D2R.
            float cosAngle = Mathf.Cos(rotateangle * gs.CConst.D2R);
            float sinAngle = Mathf.Sin(rotateangle * gs.CConst.D2R);
            float cw = info.Width * scale.x * 0.5f;
            float ch = info.Height * scale.y * 0.5f;

            // Each corner is the center plus the rotated half-size offset. At 0 degrees corner 1
            // is (x - cw, y - ch); at 90 degrees it becomes (x + ch, y - cw).
            rx1 = position.x - cosAngle * cw + sinAngle * ch;
            ry1 = position.y - sinAngle * cw - cosAngle * ch;
            rx2 = position.x - cosAngle * cw - sinAngle * ch;
            ry2 = position.y - sinAngle * cw + cosAngle * ch;
            rx3 = position.x + cosAngle * cw - sinAngle * ch;
            ry3 = position.y + sinAngle * cw + cosAngle * ch;
            rx4 = position.x + cosAngle * cw + sinAngle * ch;
            ry4 = position.y + sinAngle * cw - cosAngle * ch;

            // The pixel corners 0..Width and 0..Height map to the entry's full UV range, using the
            // same formula as DrawSubImage.
            float fU1 = info.StartU + u1 / (float)info.Width * info.SizeU;
            float fV1 = info.StartV + v1 / (float)info.Height * info.SizeV;

            float fU2 = info.StartU + u2 / (float)info.Width * info.SizeU;
            float fV2 = info.StartV + v2 / (float)info.Height * info.SizeV;

            float fU3 = info.StartU + u3 / (float)info.Width * info.SizeU;
            float fV3 = info.StartV + v3 / (float)info.Height * info.SizeV;

            float fU4 = info.StartU + u4 / (float)info.Width * info.SizeU;
            float fV4 = info.StartV + v4 / (float)info.Height * info.SizeV;

            DrawClippedImage(fU1, fV1, fU2, fV2, fU3, fV3, fU4, fV4,
                            rx1, ry1, rx2, ry2, rx3, ry3, rx4, ry4, color);
        }
    }

    /// <summary>
    /// Skips an empty name, then draws through DrawAniImage. This method returns nothing, so a
    /// failed lookup produces no signal.
    /// </summary>
    public void DrawImage(string imgName, Vector2 position, Vector2 scale, Color color, AlignOPT alignOpt)
	{
        if (imgName == string.Empty)
        {
            return;
        }

        if (DrawAniImage(imgName, position, scale, color, alignOpt))
		{
			return;
		}
	}

    /// <summary>
    /// Wraps an existing texture in a new material using the GS_Shaders/DynTest shader and stores
    /// it under imgName, replacing any existing entry.
    /// </summary>
    private void MakeMaterialForRT(string imgName, Texture tex)
    {
        Shader s = (Shader)Resources.Load("GS_Shaders/DynTest");
        Material m = new Material(s);
        Mesh msh = new Mesh();
        m.mainTexture = tex;

        Debug.Log("Texture rt : " + tex);

        mMaterials[imgName] = m;
    }

    /// <summary>
    /// Public form of the same registration. If imgName is the currently selected material,
    /// SetTexture will not apply the new one until the selection changes or ResetSelectedMaterial
    /// runs.
    /// </summary>
    public void RegisterTexture(string imgName, Texture tex)
    {
        GLHelper.ChangeTexture();

        Shader s = (Shader)Resources.Load("GS_Shaders/DynTest");
        Material m = new Material(s);
        m.mainTexture = tex;

        mMaterials[imgName] = m;
    }

    //---------------------------
    // Texture material 을 생성
    //---------------------------
    private void MakeMaterial(string imgName)
    {
        GLHelper.ChangeTexture();

        // Every material shares the shader loaded from Resources at GS_Shaders/DynTest.
        Shader s = (Shader)Resources.Load("GS_Shaders/DynTest");
        Material m = new Material(s);
        // Texture sources are tried in order: ASMgr, then the bundle manager, then ResourceLoader.
        // The material is stored even if all three return null, so SetTexture looks up a given
        // name only once.
        m.mainTexture = Singleton<ASMgr>.Instance.GetTexture(imgName);

        if (m.mainTexture == null)
        {
            m.mainTexture = (SingletonMonoBehaviour<BundleManager>.Instance.GetObject<Texture>(imgName));
        }          

        if (m.mainTexture == null)
        {
            m.mainTexture = (ResourceLoader.Load(imgName) as Texture);
        }
        
        mMaterials[imgName] = m;
    }

    //--------------------------
    // Texture 에 material 을 세팅
    //--------------------------
    public IEnumerator SetWWWTexture( string url )
    {
        GLHelper.ChangeTexture();

        Shader s = (Shader)Resources.Load("GS_Shaders/DynTest");
        Material m = new Material(s);

        // This is a coroutine, so run it through StartCoroutine. The material is registered under
        // the URL only after the download finishes. Until then, SetTexture(url) falls back to
        // MakeMaterial, and this coroutine later overwrites that entry.
        WWW www = new WWW(url);

        yield return www;


        m.mainTexture = www.texture;
        mMaterials[url] = m;
    }

    /// <summary>
    /// Selects the material for a texture name, creating it on first use. SetPass is called only
    /// when the name differs from the last one selected, so consecutive draws from one atlas skip
    /// the state change.
    /// </summary>
    public void SetTexture(string imgName)
    {
        if(mExceptionMaterial == null)
        {
            // 등록 되어 있지 않으면 등록시킨다.
		    if (!mMaterials.ContainsKey(imgName))
            {
			    MakeMaterial(imgName);
            }

			// 지금 사용하던 재질과 다른 경우에 다른 재질로 바꾼다.
			if (imgName != mSelectedMaterialName)
            {
				Material mat = mMaterials[imgName];

                GLHelper.ChangeTexture();

				mat.SetPass(0);
				
				mSelectedMaterialName = imgName;
			}
        }
        else
        {
            // The override material is re-applied on every call and does not change
            // mSelectedMaterialName.
            GLHelper.ChangeTexture();

            mExceptionMaterial.SetPass(0);
        }
		
    }


        // 아이템 등급 표시
    public void DrawItemGrade(float x, float y, NetMessage.eITEM_RANK itemRank)
    {
        // Draws the rank badge with its rank text centered on it, in font20 at 0.93 scale. Ranks
        // of 6 and above log an error and draw nothing.
        string rank = gs.gsString.GetItemRank((int)itemRank);
        float ratio = TextureMgr.Instance.SCALE;

        if ((int)itemRank >= 6)
        {
            Debug.LogError("Item Rank Error : Check DB : " + (int)itemRank);
            return;
        }

        Rect rect = new Rect(x, y, mTexItemGrade[(int)itemRank].Width, mTexItemGrade[(int)itemRank].Height);
        TextureMgr.Instance.DrawInfo(mTexItemGrade[(int)itemRank], new Vector2(x, y), AlignOPT.LEFT_TOP);
        // The label center sits half the badge's pixel size, times SCALE, from the badge's
        // top-left corner.
        TextureMgr.Instance.DrawFont("font20", rect.x + rect.width * ratio / 2, rect.y + rect.height * ratio / 2,
                rank, Color.white, AlignOPT.CENTER_MID, 0, 0.93f);
    }

    /// <summary>
    /// Scaled version: the badge, the label position and the label size all follow scale, with the
    /// label using scale.x.
    /// </summary>
    public void DrawItemGrade(float x, float y, NetMessage.eITEM_RANK itemRank, Vector2 scale)
    {
        string rank = gs.gsString.GetItemRank((int)itemRank);
        float ratio = TextureMgr.Instance.SCALE;

        if ((int)itemRank >= 6)
        {
            Debug.LogError("Item Rank Error : Check DB : " + (int)itemRank);
            return;
        }

        Rect rect = new Rect(x, y, mTexItemGrade[(int)itemRank].Width, mTexItemGrade[(int)itemRank].Height);
        TextureMgr.Instance.DrawInfo(mTexItemGrade[(int)itemRank], new Vector2(x, y), scale, Color.white, AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", rect.x + rect.width * ratio * scale.x / 2, rect.y + rect.height * ratio * scale.y / 2,
                rank, Color.white, AlignOPT.CENTER_MID, 0, 0.93f * scale.x);
    }

    /// <summary>
    /// As above, with the badge and label sharing the given alpha.
    /// </summary>
    public void DrawItemGrade(float x, float y, NetMessage.eITEM_RANK itemRank, Vector2 scale, float alpha)
    {
        string rank = gs.gsString.GetItemRank((int)itemRank);
        float ratio = TextureMgr.Instance.SCALE;

        if ((int)itemRank >= 6)
        {
            Debug.LogError("Item Rank Error : Check DB : " + (int)itemRank);
            return;
        }

        Rect rect = new Rect(x, y, mTexItemGrade[(int)itemRank].Width, mTexItemGrade[(int)itemRank].Height);
        TextureMgr.Instance.DrawInfo(mTexItemGrade[(int)itemRank], new Vector2(x, y), scale, new Color(1.0f,1.0f,1.0f,alpha), AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", rect.x + rect.width * ratio * scale.x / 2, rect.y + rect.height * ratio * scale.y / 2,
                rank, new Color(1.0f, 1.0f, 1.0f, alpha), AlignOPT.CENTER_MID, 0, 0.93f * scale.x);
    }

    /// <summary>
    /// Draws the circle only when texBase is set, then centers the grade mark on the circle's
    /// scaled middle; both share scale and alpha. texCircle is needed for the size even when it
    /// isn't drawn.
    /// </summary>
    public void DrawGrade(float x, float y, NetMessage.eCHAR_GRADE grade, bool texBase, TexInfo texCircle, TexInfo texGrade, float scale = 1f, float alpha = 1f)
    {
        TexInfo texCenter = texCircle;
        TexInfo texGrd = texGrade;
        
        float fWidth = (float)texCenter.Width * scale * SCALE;
        float fHeight = (float)texCenter.Height * scale * SCALE;
        if (texBase)
        {
            DrawInfo(texCenter, new Vector2(x, y), new Vector2(scale, scale), new Color(1.0f, 1.0f, 1.0f, alpha), AlignOPT.LEFT_TOP);
        }
        DrawInfo(texGrd, new Vector2(x + fWidth/2, y + fHeight/2), new Vector2(scale, scale), new Color(1.0f, 1.0f, 1.0f, alpha), AlignOPT.CENTER_MID);
    }

    // 캐릭터 선택창에 사용되는 능력치 표시
    public void ALLDrawAbility(float x, float y, int nPower, int nControl, int nImpact, int nStamina, Color numColor, float fGap = 0.0f, bool bData = true, float xScale = 1.0f, float yScale = 1.0f)
    {
        // The column pitch is 80 units. Each value is right-aligned 66 units into its column and
        // vertically centered 16 units down.
        float fWidth = 80f * SCALE * xScale;
        float fWidth2 = 66f * SCALE * xScale;
        float fHeight = 16 * SCALE * yScale;
        fGap *= SCALE * xScale;

        float drawPosY = y;

        float drawPosX = x;
        string fontName = "font20_Main";

        DrawInfo(ALLAbillityBg, new Vector2(drawPosX, drawPosY), new Vector2(xScale, yScale), Color.white, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;
        // drawPosX restarts at x for the values, since the single background strip covers all four
        // columns.
        drawPosX = x;
        if (bData)
        {
            DrawFont(fontName, drawPosX + fWidth2, drawPosY + fHeight, nPower.ToString(), numColor, AlignOPT.RIGHT_MID, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, drawPosY + fHeight, nImpact.ToString(), numColor, AlignOPT.RIGHT_MID, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, drawPosY + fHeight, nControl.ToString(), numColor, AlignOPT.RIGHT_MID, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, drawPosY + fHeight, nStamina.ToString(), numColor, AlignOPT.RIGHT_MID, 1, xScale);
        }
        else
        {
            // 등급 - 표시
            for (int i = 0; i < 4; ++i)
            {
                // Without data, each column shows a dash, top-centered and not scaled by xScale.
                DrawFont(fontName, drawPosX + fWidth2, drawPosY + fHeight, "-", numColor, AlignOPT.CENTER_TOP, 1);
                drawPosX += fWidth + fGap;
            }
        }
    }
    // 캐릭터 선택창에 사용되는 능력치 표시
    public void DrawAbility(float x, float y, int nPower, int nImpact, int nControl, int nStamina, Color numColor, float fGap = 0.0f, bool bData=true, float xScale = 1.0f, float yScale = 1.0f)
    {
        // Draws four icons at a 53-unit pitch, then the values centered 30 units into each column
        // and 2 units down, in the order power, impact, control, stamina.
        Color abilityColor = Color.white;

        float fWidth = 53f * SCALE * xScale;
        float fWidth2 = 30f * SCALE * xScale;
        float fHeight = 2f * SCALE * yScale;
        fGap *= SCALE * xScale;

        float drawPosX = x;
        string fontName = "font20_Main";

        DrawInfo(abilityP, new Vector2(drawPosX, y), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;
        DrawInfo(abilityI, new Vector2(drawPosX, y), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;
        DrawInfo(abilityC, new Vector2(drawPosX, y), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;
        DrawInfo(abilityS, new Vector2(drawPosX, y), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;
        drawPosX = x;
        if (bData)
        {
            DrawFont(fontName, drawPosX + fWidth2, y + fHeight, nPower.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, y + fHeight, nImpact.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, y + fHeight, nControl.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosX += fWidth + fGap;
            DrawFont(fontName, drawPosX + fWidth2, y + fHeight, nStamina.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
        }
        else
        {
            // 등급 - 표시
            for (int i = 0; i < 4; ++i)
            {
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, "-", numColor, AlignOPT.CENTER_TOP, 1);
                drawPosX += fWidth + fGap;
            }
        }
    }

    /// <summary>
    /// Stacks the same icons vertically at a 30-unit pitch, with values centered 30 units to the
    /// right. Both steps use xScale, while yScale only sets the small downward offset.
    /// </summary>
    public void DrawAbilityColum(float x, float y, int nPower, int nImpact, int nControl, int nStamina, 
                                    Color numColor, float fGap = 0.0f, bool bData = true, float xScale = 1.0f, float yScale = 1.0f)
    {
        Color abilityColor = Color.white;

        float fHeight = 30f * SCALE * xScale;
        float fHeight2 = 30f * SCALE * xScale;
        float fWidth = 2f * SCALE * yScale;
        fGap *= SCALE * xScale;

        float drawPosY = y;
        string fontName = "font20_Main";

        DrawInfo(abilityP, new Vector2(x, drawPosY), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosY += fHeight + fGap;
        DrawInfo(abilityI, new Vector2(x, drawPosY), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosY += fHeight + fGap;
        DrawInfo(abilityC, new Vector2(x, drawPosY), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosY += fHeight + fGap;
        DrawInfo(abilityS, new Vector2(x, drawPosY), new Vector2(xScale, yScale), abilityColor, AlignOPT.LEFT_TOP);
        drawPosY += fHeight + fGap;
        drawPosY = y;
        if (bData)
        {
            DrawFont(fontName, x + fHeight2, drawPosY + fWidth, nPower.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosY += fHeight + fGap;
            DrawFont(fontName, x + fHeight2, drawPosY + fWidth, nImpact.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosY += fHeight + fGap;
            DrawFont(fontName, x + fHeight2, drawPosY + fWidth, nControl.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
            drawPosY += fHeight + fGap;
            DrawFont(fontName, x + fHeight2, drawPosY + fWidth, nStamina.ToString(), numColor, AlignOPT.CENTER_TOP, 1, xScale);
        }
        else
        {
            // 등급 - 표시
            for (int i = 0; i < 4; ++i)
            {
                DrawFont(fontName, x + fHeight2, drawPosY + fWidth, "-", numColor, AlignOPT.CENTER_TOP, 1);
                drawPosY += fHeight + fGap;
            }
        }
    }

    /// <summary>
    /// Reads four stats by index: 0 power, 1 impact, 2 control, 3 stamina. A null array draws
    /// nothing, and a shorter one throws IndexOutOfRangeException.
    /// </summary>
    public void DrawAbility(float x, float y, int[] ABT_Value, Color numColor, float fGap = 0.0f, bool bData = true, float xScale = 1.0f, float yScale = 1.0f)
    {
        if (ABT_Value == null)
        {
            return;
        }
        
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        TextureMgr.Instance.DrawAbility(x, y, nPower, nControl, nImpact, nStamina, numColor, fGap, bData, xScale, yScale);
    }

    /// <summary>
    /// short[] variant. Here a null array throws NullReferenceException rather than returning.
    /// </summary>
    public void DrawAbility(float x, float y, short[] ABT_Value, Color numColor, float fGap = 0.0f, bool bData = true, float xScale = 1.0f, float yScale = 1.0f)
    {
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        TextureMgr.Instance.DrawAbility(x, y, nPower, nControl, nImpact, nStamina, numColor, fGap, bData, xScale, yScale);
    }

    /// <summary>
    /// Column-layout variant reading the same indices. The array must hold at least four entries.
    /// </summary>
    public void DrawAbilityColum(float x, float y, int[] ABT_Value, Color numColor, float fGap = 0.0f, bool bData = true, float xScale = 1.0f, float yScale = 1.0f)
    {
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        TextureMgr.Instance.DrawAbilityColum(x, y, nPower, nControl, nImpact, nStamina, numColor, fGap, bData, xScale, yScale);
    }

    // 능력치 변화량
    public void DrawChangeAbility(float x, float y, int[] ABT_Value, float fGap = 0.0f, bool bData = true)
    {
        // Reads the four deltas by index as above. There is no null check, so the array must hold
        // four entries.
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        Color plus = Color.green;
        Color minus = gs.gsColor.SmoothRed;
        
        // Columns are 86 units apart, and every label is drawn to the left of its column start.
        // The magnitude is right-aligned 66 units left, and the localized Item_Sort_ASC or
        // Item_Sort_DSC text sits 54 units further left at 0.6 scale.
        float fWidth = 86 * SCALE;
        float fWidth2 = -66f * SCALE;
        float fWidth3 = -74f * SCALE;
        float fHeight = 2 * SCALE;
        fGap *= SCALE;

        float drawPosX = x;
        string fontName = "font30";

        string ASCDSC = string.Empty;
        Color ascdscColor = Color.white;


        drawPosX = x;
        if (bData)
        {
            // Zero counts as rising for the color and text choice, but the zero case is then drawn
            // as a white dash instead.
            if (nPower >= 0)
            {
                ascdscColor = plus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else
            {
                ascdscColor = minus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }

            if (nPower != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2 - 54f * SCALE, y + fHeight, ASCDSC, ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.6f);
                // Mathf.Abs drops the sign because the text before the number already shows
                // direction. So -3 appears as the Item_Sort_DSC text followed by 3, both in
                // SmoothRed.
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nPower).ToString(), ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.81f);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;

            if (nControl >= 0)
            {
                ascdscColor = plus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else
            {
                ascdscColor = minus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }

            if (nControl != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2 - 54f * SCALE, y + fHeight, ASCDSC, ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.6f);
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nControl).ToString(), ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.81f);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;

            if (nImpact >= 0)
            {
                ascdscColor = plus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else
            {
                ascdscColor = minus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }


            if (nImpact != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2 - 54f * SCALE, y + fHeight, ASCDSC, ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.6f);
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nImpact).ToString(), ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.81f);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;

            if (nStamina >= 0)
            {
                ascdscColor = plus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else
            {
                ascdscColor = minus;
                ASCDSC = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }


            if (nStamina != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2 - 54f * SCALE, y + fHeight, ASCDSC, ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.6f);
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nStamina).ToString(), ascdscColor, TextureMgr.AlignOPT.RIGHT_TOP, 1, 0.81f);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1);
            }
        }
        else
        {
            // Without data, all four columns get dashes at the dash position.
            for (int i = 0; i < 4; ++i)
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1);
                drawPosX += fWidth + fGap;
            }
        }
    }

    // 능력치 변화량
    public void DrawChangeAbility(float x, float y, int nPower, int nImpact, int nControl, int nStamina, Color numColor, float fGap = 0.0f, bool bData = true)
    {
        // Each stat gets an icon by sign (plus, minus or the neutral background) at a 53-unit
        // pitch, drawn at texture size. The magnitudes then follow, centered 30 units in, with
        // zero shown as a black dash 26 units in.
        Color abilityColor = Color.white;
        Color color = Color.black;
        Color plusColor = Color.black;
        
        float fWidth = 53 * SCALE;
        float fWidth2 = 30f * SCALE;
        float fWidth3 = 26f * SCALE;
        float fHeight = 2 * SCALE;
        fGap *= SCALE;

        float drawPosX = x;
        string fontName = "font20_Main";
        TexInfo texInfo = null;
        if (nPower > 0)
            texInfo = plusTexInfo;
        else if (nPower < 0)
            texInfo = minusTexInfo;
        else
            texInfo = abilityBG;
        DrawInfo(texInfo, new Vector2(drawPosX, y), new Vector2(1.0f, 1.0f), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;

        if (nImpact > 0)
            texInfo = plusTexInfo;
        else if (nImpact < 0)
            texInfo = minusTexInfo;
        else
            texInfo = abilityBG;
        DrawInfo(texInfo, new Vector2(drawPosX, y), new Vector2(1.0f, 1.0f), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;

        if (nControl > 0)
            texInfo = plusTexInfo;
        else if (nControl < 0)
            texInfo = minusTexInfo;
        else
            texInfo = abilityBG;
        DrawInfo(texInfo, new Vector2(drawPosX, y), new Vector2(1.0f, 1.0f), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX += fWidth + fGap;

        if (nStamina > 0)
            texInfo = plusTexInfo;
        else if (nStamina < 0)
            texInfo = minusTexInfo;
        else
            texInfo = abilityBG;
        DrawInfo(texInfo, new Vector2(drawPosX, y), new Vector2(1.0f, 1.0f), abilityColor, AlignOPT.LEFT_TOP);
        drawPosX = x;

        if (bData )
        {
            // numColor is reassigned from the stat's sign before each number is drawn.
            if (nPower >= 0)
            {
                numColor = plusColor;
            }
            else
            {
                numColor = color;
            }

            if (nPower != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nPower).ToString(), numColor, AlignOPT.CENTER_TOP, 1);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.black, AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;
            if (nImpact >= 0)
            {
                numColor = plusColor;
            }
            else
            {
                numColor = color;
            }

            if (nImpact != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nImpact).ToString(), numColor, AlignOPT.CENTER_TOP, 1);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.black, AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;

            if (nControl >= 0)
            {
                numColor = plusColor;
            }
            else
            {
                numColor = color;
            }

            if (nControl != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nControl).ToString(), numColor, AlignOPT.CENTER_TOP, 1);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.black, AlignOPT.CENTER_TOP, 1);
            }
            drawPosX += fWidth + fGap;

            if (nStamina >= 0)
            {
                numColor = plusColor;
            }
            else
            {
                numColor = color;
            }

            if (nStamina != 0)
            {
                DrawFont(fontName, drawPosX + fWidth2, y + fHeight, Mathf.Abs(nStamina).ToString(), numColor, AlignOPT.CENTER_TOP, 1);
            }
            else
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.black, AlignOPT.CENTER_TOP, 1);
            }
        }
        else
        {
            for (int i = 0; i < 4; ++i)
            {
                DrawFont(fontName, drawPosX + fWidth3, y + fHeight, "-", Color.black, AlignOPT.CENTER_TOP, 1);
                drawPosX += fWidth + fGap;
            }
        }
    }

    /// <summary>
    /// Array wrapper reading the indices the same way as the other overloads.
    /// </summary>
    public void DrawChangeAbility(float x, float y, int[] ABT_Value, Color numColor, float fGap = 0.0f, bool bData = true)
    {
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        TextureMgr.Instance.DrawChangeAbility(x, y, nPower, nControl, nImpact, nStamina, numColor, fGap, bData);
    }

    /// <summary>
    /// short[] form of the same wrapper.
    /// </summary>
    public void DrawChangeAbility(float x, float y, short[] ABT_Value, Color numColor, float fGap = 0.0f, bool bData = true)
    {
        int nPower = ABT_Value[0];
        int nControl = ABT_Value[2];
        int nImpact = ABT_Value[1];
        int nStamina = ABT_Value[3];

        TextureMgr.Instance.DrawChangeAbility(x, y, nPower, nControl, nImpact, nStamina, numColor, fGap, bData);
    }

    /// <summary>
    /// Rect form of the nine-slice drawer.
    /// </summary>
    public void DrawInfo9Img(TexInfo Info, Rect tRect, Color color, float Offset = 10.0f)
    {
        DrawInfo9Img(Info, tRect.x, tRect.y, tRect.width, tRect.height, color, Offset);
    }

    /// <summary>
    /// Draws a nine-slice frame around the given rect. The rect is the interior, and the
    /// Offset-pixel corners and edges are placed outside it by anchoring them against its edges.
    /// Offset is in texture pixels and defaults to 10.
    /// </summary>
    public void DrawInfo9Img(TexInfo Info, float fX, float fY, float fWidth, float fHeight, Color color, float Offset = 10.0f)
    {
        if (null == Info)
        {
            return;
        }
        // Converts the size back to texture pixels, so a 1-pixel strip stretched by width at SCALE
        // covers fWidth exactly. For example, fWidth 300 at SCALE 1.5 gives width 200, and 1 x 200
        // x 1.5 = 300.
        float width = fWidth / SCALE;
        float height = fHeight / SCALE;

        Rect tRect = new Rect(0, 0, Offset, Offset);

        // The top-left corner is anchored RIGHT_BOT at the interior's top-left, so it sits above
        // and to the left of it.
        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY), tRect, new Vector2(1.0f, 1.0f), color, AlignOPT.RIGHT_BOT);

        tRect.x = Offset; tRect.y = 0; tRect.width = 1; tRect.height = Offset;

        // Top edge: a 1-pixel column just right of the corner, stretched across the interior width
        // above it.
        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY), tRect, new Vector2(width, 1.0f), color, AlignOPT.LEFT_BOT);

        tRect.x = Info.Width - Offset; tRect.y = 0; tRect.width = Offset; tRect.height = Offset;

        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX + width * SCALE, fY), tRect, new Vector2(1, 1), color, AlignOPT.LEFT_BOT);

        tRect.x = 0; tRect.y = Offset; tRect.width = Offset; tRect.height = 1;

        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY), tRect, new Vector2(1.0f, height), color, AlignOPT.RIGHT_TOP);

        tRect.x = Offset; tRect.y = Offset; tRect.width = 1; tRect.height = 1;

        // The center fill stretches the single pixel at (Offset, Offset) over the interior.
        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY), tRect, new Vector2(width, height), color, AlignOPT.LEFT_TOP);

        tRect.x = Info.Width - Offset; tRect.y = Offset; tRect.width = Offset; tRect.height = 1;

        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX + width * SCALE, fY), tRect, new Vector2(1.0f, height), color, AlignOPT.LEFT_TOP);

        tRect.x = 0; tRect.y = Info.Height - Offset; tRect.width = Offset; tRect.height = Offset;

        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY + height * SCALE), tRect, new Vector2(1.0f, 1), color, AlignOPT.RIGHT_TOP);

        tRect.x = Offset; tRect.y = Info.Height - Offset; tRect.width = 1; tRect.height = Offset;

        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX, fY + height * SCALE), tRect, new Vector2(width, 1), color, AlignOPT.LEFT_TOP);

        tRect.x = Info.Width - Offset; tRect.y = Info.Height - Offset; tRect.width = Offset; tRect.height = Offset;
        
        // The bottom-right corner starts at the interior's bottom-right point and extends outward.
        TextureMgr.Instance.DrawInfo(Info, new Vector2(fX + width * SCALE, fY + height * SCALE), tRect, new Vector2(1.0f, 1), color, AlignOPT.LEFT_TOP);
    }

    // 3단 이미지 사용시 맨 우에 이미지가 맨 아래에 그려질 수 있으니 Alpha값 {0.99f}을 줘서 그리는 순서가 바뀐경우 통합해줌
    public void DrawInfo3Img(TexInfo LeftInfo, TexInfo RightInfo, TexInfo CenterInfo, float fX, float fY, float width, Color color)
    {
        // Any absent piece aborts the draw.
        if (null == LeftInfo || null == RightInfo || null == CenterInfo)
        {
            return;
        }

        float draw = 0;
        Rect tRect;

        // Screen widths of the three pieces at the current SCALE.
        float Left = LeftInfo.Width * SCALE;
        float Right = RightInfo.Width * SCALE;
        float Center = CenterInfo.Width * SCALE;

        // 가장 좌측 이미지 영역보다 최종 넓이가 더 작을때
        if (width < LeftInfo.Width)
        {
            // When the target is narrower than the left cap, only the cap's leftmost width pixels
            // are drawn and nothing else.
            tRect = new Rect(0, 0, width, LeftInfo.Height);
            TextureMgr.Instance.DrawInfo(LeftInfo, new Vector2(fX, fY), tRect, new Vector2(1.0f, 1.0f), color, AlignOPT.LEFT_TOP);
            fX += Left;
            return;
        }

        TextureMgr.Instance.DrawInfo(LeftInfo, new Vector2(fX, fY), new Vector2(1.0f, 1.0f), color, AlignOPT.LEFT_TOP);
        fX += Left;
        draw += Left; // 좌측 이미지 넓이만큼 그려졌다는 가정

        // 가운데 이미지 넓이 체크 및 계산

        // 오른쪽 넓이 , 가운데 넓이 체크 및 예외처리 수행
        float temp;

        // The middle width is whatever remains after both caps. If the caps alone exceed width,
        // the middle is measured after the left cap only, and the right cap is later skipped. With
        // Left 20, Right 20, Center 10 and width 100, temp is 60.
        temp = width - Left - Right < 0 ? width - draw : width - Left - Right;
        
        // 가운데 이미지의 넓이를 계산 스케일화
        float CenterScale = temp / Center;

        // 가운데 이미지 그리기
        tRect = new Rect(0, 0, Center / SCALE, CenterInfo.Height);
        // The piece rect covers the whole center image in pixels, and the imgRect DrawInfo
        // multiplies by SCALE again. The drawn width is therefore CenterInfo.Width x CenterScale x
        // SCALE = temp; in the example, a scale of 6 stretches 10 to 60.
        instance.DrawInfo(CenterInfo, new Vector2(fX, fY), tRect, new Vector2(CenterScale, 1.0f), color, AlignOPT.LEFT_TOP);
        fX += temp;
        draw += temp;

        // draw reaches width only when the caps don't both fit or the right cap has zero width,
        // and then the right cap is left off. In the example draw is 80, so the right cap follows
        // at x + 80.
        if (draw >= width)
        {
            return;
        }

        TextureMgr.Instance.DrawInfo(RightInfo, new Vector2(fX, fY), new Vector2(1.0f, 1.0f), color, AlignOPT.LEFT_TOP);
    }

    // 점선그리기
    public void DrawDotLine(float x, float y, float width, Color color)
    {
        // width is in layout units: one dash per 8 units, rounded down, each 5 by 2 units scaled
        // by SCALE. A width of 100 gives 12 dashes, the last one starting at 88 x SCALE.
        int max = (int)(width / 8);
        Rect rect;
        for (int i = 0; i < max; ++i)
        {
            rect = new Rect(x + i * 8 * SCALE, y, 5 * SCALE, 2 * SCALE);
            TextureMgr.Instance.DrawSolidRect(rect, color);
        }
    }

    //------------------------
    // MsgBox 중간라인 그리기
    //------------------------
    public void DrawMsgBoxLine(float startx, float starty, float length)
    {
        // A 2-unit dark translucent strip with a 2-unit faint white strip beneath it.
        DrawSolidRect(new Rect(startx, starty, length * SCALE, 2.0f * SCALE), new Color(0.0f, 0.0f, 0.0f, 0.3f));
        DrawSolidRect(new Rect(startx, starty + 2.0f *SCALE, length * SCALE, 2.0f * SCALE), new Color(1.0f, 1.0f, 1.0f, 0.1f));
    }

    public void DrawGradeAndLevel(float x, float y, int grade, int level)
    {
        float ratio = TextureMgr.Instance.SCALE;

        // Grades outside 1..11 fall back to 1, so index 0 is never drawn here even though
        // GetGradeRankingBG accepts it.
        if (grade <= 0 || grade >= 12)
        {
            grade = 1;
        }

        // Entries stay null until CommonTextureLoad has run; in that case the call logs an error
        // and skips drawing.
        if (texGradeLevel[grade] == null)
        {
            Singleton<LogManager>.Instance.LogUnityError("texGradeLevel [" + grade + "] is null.");
            return;
        }

        TextureMgr.Instance.DrawInfo(texGradeLevel[grade], new Vector2(x, y), new Vector2(1.0f, 1.0f),
                                        Color.white, AlignOPT.LEFT_TOP);

        // The level number is drawn in orange at the badge center using the outlined font, which
        // ZhcnFontProcess turns into a shadowed font20 when LocalIndex is 2.
        TextureMgr.Instance.DrawFont("font20OutLine", x + texGradeLevel[grade].Width / 2 * ratio, y + texGradeLevel[grade].Height / 2 * ratio,
                                                            level.ToString(), gs.gsColor.Orange, AlignOPT.CENTER_MID, 2);
    }

    public TexInfo GetTexSaleBand(int saleRatio)
    {
        // Only multiples of 10 have a band: 25 gives null, and 30 looks up ios_img_shop_sale30. C#
        // remainders keep the dividend's sign, so a negative non-multiple such as -5 is not
        // rejected.
        if ((saleRatio % 10) > 0)   return null;
        string texName = String.Format("ios_img_shop_sale{0}", saleRatio);
        return TaiManager.Instance.GetInfo(texName);
    }
}
