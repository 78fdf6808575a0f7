/*
 * Shows a help panel that lists enchant-level columns with two rows of mix rates from MixItemMgr,
 * one row for each value of GetMixRate's flag. The constructor sizes the control to its background
 * texture, aligns it CENTER_MID on the canvas and looks up two event banners once. Draw then
 * paints the background, an event mark for each banner that was found, the labels, the level
 * header and the rate cells, all at fixed offsets multiplied by SCALE. IsContains claims every
 * position and onTap_1 destroys the page, so any tap closes it.
 */
using UnityEngine;
using NetMessage;

public class UI_MixRateHelpPage : GuiControl
{
    /// <summary>
    /// Background texture; its width and height also size the control's rect in the constructor.
    /// </summary>
    TexInfo mBG;
    TexInfo mEventImg;
    /// <summary>
    /// The banner lookups run once in the constructor and are never refreshed, so a banner that
    /// starts or ends while the page is open does not change its marks.
    /// </summary>
    EventBannerData mEventDataGP = null;
    /// <summary>
    /// Same query as mEventDataGP except for the last argument; either field may stay null, which
    /// hides its mark.
    /// </summary>
    EventBannerData mEventDataCash = null;

    public UI_MixRateHelpPage()
    {
        mBG = TaiManager.Instance.GetInfo("info1_infobg");
        // The rect has the background's size, zero margins and CENTER_MID alignment against the
        // canvas; Draw positions everything from this rect's top-left.
        OriginalInfo pRect = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBG.Width, mBG.Height);

        // Init, with the canvas as parent, gives mRect the value that Draw uses as the origin for
        // every element.
        base.Init(GuiManager.Instance.Canvas, pRect);

        // The query takes the banner type, the current time and the player's level cast to int, so
        // the result depends on when the page is built and on the player's level at that moment.
        mEventDataGP = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");
        mEventDataCash = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
        // One shared mark texture serves both banners, drawn at different heights.
        mEventImg = TaiManager.Instance.GetInfo("ios_img_eventmark");
    }
    /// <summary>
    /// Nothing is cached: the text and every rate are fetched from LocalizedMgr and MixItemMgr on
    /// each call, so changes in those managers show on the next Draw.
    /// </summary>
    public override void Draw(Material mat)
    {
        // The background is drawn first at the rect's top-left, so every label and cell paints
        // over it.
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        // Both marks share x = 108 scaled units and differ only in height (104 for the first
        // banner, 163 for the second), top-centered on that point.
        if (mEventDataGP != null)
            TextureMgr.Instance.DrawInfo(mEventImg, mRect.x + 108*SCALE, mRect.y + 104* SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        if (mEventDataCash != null)
            TextureMgr.Instance.DrawInfo(mEventImg, mRect.x + 108 * SCALE, mRect.y + 163* SCALE, TextureMgr.AlignOPT.CENTER_TOP);

        // 재료 성공 확률
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 33 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1195") , gs.gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        // 강화순수치
        TextureMgr.Instance.DrawFont("font20", mRect.x + 110 * SCALE, mRect.y + 89 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1197") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        // Row labels share x = 110; this one at height 142 lines up with the rate row that passes
        // false to GetMixRate.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 110 * SCALE, mRect.y + 142 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        // This label at height 200 lines up with the rate row that passes true to GetMixRate.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 110 * SCALE, mRect.y + 200 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        //상단 숫자 표시
        int markjump = 51;
        // Every header number and rate cell uses x = (218 + markjump * level) * SCALE with
        // markjump = 51, so columns are 51 units apart and each cell shares its column's x across
        // all three rows. For a level whose enum value is 3, x is (218 + 153) * SCALE = 371 *
        // SCALE.
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.NA)) * SCALE, mRect.y + 91 * SCALE, "0", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        // The header text is a hard-coded digit while its position comes from the enum, so the two
        // must be kept in step by hand if eENCHANT_LEVEL values change.
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus1)) * SCALE, mRect.y + 91 * SCALE, "1", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus2)) * SCALE, mRect.y + 91 * SCALE, "2", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus3)) * SCALE, mRect.y + 91 * SCALE, "3", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus4)) * SCALE, mRect.y + 91 * SCALE, "4", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus5)) * SCALE, mRect.y + 91 * SCALE, "5", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus6)) * SCALE, mRect.y + 91 * SCALE, "6", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus7)) * SCALE, mRect.y + 91 * SCALE, "7", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus8)) * SCALE, mRect.y + 91 * SCALE, "8", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus9)) * SCALE, mRect.y + 91 * SCALE, "9", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        // The columns are evenly spaced only as far as the enum values are consecutive integers;
        // the layout follows whatever values the enum holds.
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus10)) * SCALE, mRect.y + 91 * SCALE, "10", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        // End gets the last header, labelled 11~. In both rate rows, its rate is fetched with
        // (byte)eENCHANT_LEVEL.End, the same value that places the column. Each rate cell is the
        // GetMixRate result with % appended by string concatenation, centered on its column's x at
        // height 142 (flag false) or 200 (flag true).
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.End)) * SCALE, mRect.y + 91 * SCALE, "11~", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);


        //무강
        TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.NA)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.NA, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //1강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus1)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus1, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //2강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus2)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus2, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //3강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus3)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus3, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //4강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus4)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus4, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //5강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus5)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus5, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //6강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus6)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus6, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //7강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus7)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus7, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //8강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus8)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus8, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //9강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus9)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus9, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //10강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus10)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus10, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //11강이상
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.End)) * SCALE, mRect.y + 142 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.End, false) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);


        //무강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.NA)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.NA, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //1강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus1)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus1, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //2강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus2)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus2, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //3강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus3)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus3, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //4강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus4)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus4, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //5강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus5)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus5, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //6강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus6)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus6, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //7강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus7)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus7, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //8강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus8)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus8, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //9강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus9)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus9, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //10강
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.plus10)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.plus10, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        //11강이상
         TextureMgr.Instance.DrawFont("font20", mRect.x + (218 + (markjump * (int)eENCHANT_LEVEL.End)) * SCALE, mRect.y + 200 * SCALE, Singleton<MixItemMgr>.Instance.GetMixRate((byte)eENCHANT_LEVEL.End, true) + "%", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        // base.Draw runs after all of this page's own drawing, so anything it paints appears above
        // the table.
        base.Draw(mat);
    }
    /// <summary>
    /// Reports every position as inside the page regardless of its rect, so hit tests anywhere on
    /// screen select this page.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }
    public override bool onTap_1(Vector2 position)
    {
        // Any tap, inside or outside the panel, destroys the page; returning true reports the tap
        // as handled.
        Destroy();
        return true;
    }
}
