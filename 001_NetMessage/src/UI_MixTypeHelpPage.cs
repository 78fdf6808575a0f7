/*
 * Shows a help panel with one row per item grade. Each row holds two sets of up to four grade
 * icons read from MixItemMgr: one set for "GP" and one, shifted 200 units right, for "STAR". The
 * constructor sizes the control to its background and maps keys 1 to 4 to icon textures. Draw
 * paints the background, headers and rank badges, then calls DrawComposeGrade twelve times; as on
 * the rate page, any tap closes the panel.
 */
using UnityEngine;
using NetMessage;
using System.Collections.Generic;

public class UI_MixTypeHelpPage : GuiControl
{
    TexInfo mBG;
    /// <summary>
    /// DrawComposeGrade indexes keys 1 to 4 directly, so all four must be added before the first
    /// Draw.
    /// </summary>
    Dictionary<int, TexInfo> mGradeIcons = new Dictionary<int, TexInfo>();
    public UI_MixTypeHelpPage()
    {
        mBG = TaiManager.Instance.GetInfo("info2_infobg");
        OriginalInfo pRect = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBG.Width, mBG.Height);
        
        base.Init(GuiManager.Instance.Canvas, pRect);

        mGradeIcons.Add(4, TaiManager.Instance.GetInfo("ios_img_enchant_s"));
        mGradeIcons.Add(3, TaiManager.Instance.GetInfo("ios_img_enchant_a"));
        mGradeIcons.Add(2, TaiManager.Instance.GetInfo("ios_img_enchant_b"));
        mGradeIcons.Add(1, TaiManager.Instance.GetInfo("ios_img_enchant_c"));
    }
    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        // 재료보유확률
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 42 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1196") , gs.gsColor.Orange, 
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 87 * SCALE, mRect.y + 105 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1199") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 260 * SCALE, mRect.y + 105 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 454 * SCALE, mRect.y + 105 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176") , Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
        
        // Rank badges sit at x = 41, starting at height 145 in steps of 52; the DrawComposeGrade
        // rows below use the same 52-unit step starting at 139.
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 145 * SCALE, eITEM_RANK.ULTIMATE_RANK, new Vector2(1, 1));
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 197 * SCALE, eITEM_RANK.LEGEND_RANK, new Vector2(1, 1));
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 249 * SCALE, eITEM_RANK.UNIQUE_RANK, new Vector2(1, 1));
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 301 * SCALE, eITEM_RANK.ADVANCED_RANK, new Vector2(1, 1));
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 353 * SCALE, eITEM_RANK.NORMAL_RANK, new Vector2(1, 1));
        TextureMgr.Instance.DrawItemGrade(mRect.x + 41 * SCALE, mRect.y + 405 * SCALE, eITEM_RANK.NORMAL_RANK, new Vector2(1, 1));

        // y is scaled here, before the call, because DrawComposeGrade adds it to mRect.y without
        // scaling it again.
        DrawComposeGrade(139 * SCALE, "ULTIMATE", false);
        DrawComposeGrade(191 * SCALE, "LEGEND", false);
        DrawComposeGrade(243 * SCALE, "UNIQUE", false);
        DrawComposeGrade(295 * SCALE, "RARE", false);
        DrawComposeGrade(347 * SCALE, "ADVANCED", false);
        DrawComposeGrade(399 * SCALE, "NORMAL", false);

        DrawComposeGrade(139 * SCALE, "ULTIMATE", true);
        DrawComposeGrade(191 * SCALE, "LEGEND", true);
        DrawComposeGrade(243 * SCALE, "UNIQUE", true);
        DrawComposeGrade(295 * SCALE, "RARE", true);
        DrawComposeGrade(347 * SCALE, "ADVANCED", true);
        DrawComposeGrade(399 * SCALE, "NORMAL", true);

        base.Draw(mat);

        
    }
    /// <summary>
    /// Each of the four slots keeps a fixed x even when its icon is skipped, because index rises in
    /// both branches; slot i sits at (175 + StarX + 40 * i) * SCALE. Rate index 3 maps to icon key
    /// 4 in slot 0, down to rate index 0 and key 1 in slot 3. For the STAR set, slot 2 is at (175 +
    /// 200 + 80) * SCALE = 455 * SCALE.
    /// </summary>
    private void DrawComposeGrade(float y, string grade, bool cash)
    {
        int StarX = cash ? 200 : 0;
        string CStr = cash ? "STAR" : "GP";
        // The grade and currency strings are passed straight through as lookup keys; the returned
        // set needs at least four entries in mGradeRate.
        MixGradeCheckSet kSet = Singleton<MixItemMgr>.Instance.GetGradeCheckSet(grade, CStr);
        int index = 0;
        // A rate of zero or less leaves the slot empty, but the slot still takes up its position.
        if (kSet.mGradeRate[3] > 0)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcons[4], mRect.x + (175 + StarX + 40 * index) * SCALE, mRect.y + y , TextureMgr.AlignOPT.LEFT_TOP);
            index++;
        }
        else
        {
            index++;
        }
        

        if (kSet.mGradeRate[2] > 0)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcons[3], mRect.x + (175 + StarX + 40 * index) * SCALE, mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
            index++;
        }
        else
        {
            index++;
        }
        

        if (kSet.mGradeRate[1] > 0)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcons[2], mRect.x + (175 + StarX + 40 * index) * SCALE, mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
            index++;
        }
        else
        {
            index++;
        }
        

        if (kSet.mGradeRate[0] > 0)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcons[1], mRect.x + (175 + StarX + 40 * index) * SCALE, mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
            index++;
        }
        else
        {
            index++;
        }
    }
    /// <summary>
    /// Like the rate help page, this claims every position and closes on any tap.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }
    public override bool onTap_1(Vector2 position)
    {
        Destroy();
        return true;
    }
}
