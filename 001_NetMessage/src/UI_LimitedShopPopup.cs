using UnityEngine;

/// <summary>
/// The limited package popup: it drops in, asks for the packages' stock (GAME_REQ_PACKAGE_LIMIT_INFO)
/// and shows their list when the answer comes (mLimitedGoodsListCtrl, built by the answer). The
/// open popup is kept in Instance; closing it closes its screen.
/// </summary>
public class UI_LimitedShopPopup : UI_UpBorder
{
    public static UI_LimitedShopPopup Instance = null;

    public UI_LimitedShopGoodsListCtrl mLimitedGoodsListCtrl;

    private UI_LinkPackShopPopupClose closeBtn;

    public UI_LimitedShopPopup(GuiControl parent)
        : base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 625.0f)
    {
        Instance = this;
        mInfo1 = TaiManager.Instance.GetTexInfo("ios_img_popup_upgrade_buyitem");
        Singleton<PackageExpansionManager>.Instance.mOpeneShopPosition = eShopPosition.LIMIT;
    }

    /// <summary>The close button (made again after the list is rebuilt).</summary>
    public void ResetUI()
    {
        closeBtn = new UI_LinkPackShopPopupClose(this, "OK", TextureMgr.AlignOPT.RIGHT_TOP, 0.0f, 0.0f);
    }

    public override void ActionOpenAni()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_INFO();
        base.ActionOpenAni();
        ResetUI();
    }

    protected override void ActionCloseAni()
    {
        base.ActionCloseAni();
        if (UI_LimitedShopBase.Instance != null)
        {
            UI_LimitedShopBase.Instance.Destroy(false);
        }
        else
        {
            Destroy(false);
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 23.0f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Title_Shop"),
            Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.81f, true);
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        mLimitedGoodsListCtrl = null;
        base.onDestroy();
    }
}
