/*
 * Toggle button for the locker's protect mode. Update disables it while the FASHION, USE or ETC
 * tab is selected. Draw picks the highlighted or plain texture from whether the shared mode is
 * PROTECTING, not from the button's own press state. A click from NONE enters PROTECTING; if a
 * scroll exists, it clears the inventory lock settings and, when that scroll is a club scroll,
 * reloads its locked-item list. A click in any other mode closes the sorting panel and returns to
 * NONE.
 */
using gs;
using UnityEngine;

public class UI_LockerFunctionsProtectSetupButton : Gui2ImgTextBtn
{
    private TexInfo mSelectedImage;
    private TexInfo mUnSelectedImage;

    public UI_LockerFunctionsProtectSetupButton(GuiControl parent, string aStr, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_inven_top_protect", "ios_inven_top_protect_on", aStr, "font20", Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 0.8f, false)
    {
        mPerfectCenter = true;
        mSelectedImage = TaiManager.Instance.GetInfo("ios_inven_top_protect_on");
        mUnSelectedImage = TaiManager.Instance.GetInfo("ios_inven_top_protect");
    }

    /// <summary>
    /// Enable is recomputed every frame before base.Update, so the selected tab alone decides it.
    /// Any tab other than the three listed leaves the button enabled.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        if (GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.FASHION ||
            GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.USE ||
            GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.ETC)
        {
            Enable = false;
        }
        else
        {
            Enable = true;
        }

        base.Update(timeElapsed);
    }

    /// <summary>
    /// While disabled, nothing is drawn at all: neither image nor label.
    /// </summary>
    public override void Draw(Material mat)
    {
        if (Enable)
        {
            if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.PROTECTING)
            {
                // Both images are drawn with size mImgScale by mImgScale, so they must share that square size.
                TextureMgr.Instance.DrawInfo(mSelectedImage, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new UnityEngine.Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(mUnSelectedImage, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new UnityEngine.Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
            }

            DrawText();
        }
    }

    /// <summary>
    /// Any mode other than NONE, SORTING included, counts as leaving. The click then closes the
    /// sorting panel and drops to NONE instead of switching to PROTECTING.
    /// </summary>
    public override void ClickAction()
    {
        if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.NONE)
        {
            Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.PROTECTING;

            if (Singleton<LockerFunctionsManager>.Instance.m_LockerScroll != null)
            {
                // The cast yields null for any other scroll type. Lock settings are still cleared
                // in that case, but no list is reloaded.
                var uiClub = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll as UI_LockerClubScroll2;
                Singleton<LockerFunctionsManager>.Instance.ClearInventoryLockedSetting();
                if (uiClub != null)
                    uiClub.SetLockedItemList();
            }
        }
        else
        {
            UI_SortingPanel.Instance.CloseUI();
            Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;
        }

        // With the null check, the click still works when no right border is registered.
        if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder != null)
        {
            Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder.ResetUI();
        }

        base.ClickAction();
    }
}
