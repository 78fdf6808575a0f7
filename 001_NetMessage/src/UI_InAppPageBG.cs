using UnityEngine;

/// <summary>
/// The in-app shop's page (old GUI): the background, one tab per category (the category icons and
/// names InAppManager.Init sets), the goods list of the chosen category (UI_InAppPageBtnSet) and
/// the close button. InAppManager keeps it as BGControl and the page as its top control.
/// </summary>
public class UI_InAppPageBG : GuiControl
{
    private TexInfo m_BG;
    private int m_nNeed;

    public UI_InAppPageBG(GuiControl parent, InAppData.eCategory category, int need)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        m_BG = TaiManager.Instance.GetInfo("ios_img_shop_bg_new04_78%");
        m_nNeed = need;

        InAppManager mgr = Singleton<InAppManager>.Instance;
        mgr.Init(this);
        mgr.CurCategory = category;
        for (int i = 0; i < mgr.CategoryIconName.Length; i++)
        {
            new UI_InAppCategoryTab(this, (InAppData.eCategory)i, 40f, 120f + i * 90f);
        }
        mgr.ScrollControl = new UI_InAppPageBtnSet(this, TextureMgr.AlignOPT.LEFT_TOP, 220f, 100f, 700f, 500f, 120f);
        mgr.ScrollControl.CreateInAppGoods();
        new UI_InAppCloseBtn(this);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, 0.7f));
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        }
        InAppManager mgr = Singleton<InAppManager>.Instance;
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * SCALE, mgr.CategoryUIName[(int)mgr.CurCategory], Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // The amount the buyer lacks (InAppOpen's need), when it was asked for.
        if (m_nNeed > 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.xMax - 40f * SCALE, mRect.y + 70f * SCALE, string.Format("{0:n0}", m_nNeed), Color.yellow, TextureMgr.AlignOPT.RIGHT_MID);
        }
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        InAppManager mgr = Singleton<InAppManager>.Instance;
        if (mgr.BGControl == this)
        {
            mgr.ScrollControl = null;
        }
        base.onDestroy();
    }

    /// <summary>A category tab: it shows that category's goods.</summary>
    private class UI_InAppCategoryTab : Gui2ImgBtn
    {
        private InAppData.eCategory m_Category;

        public UI_InAppCategoryTab(GuiControl parent, InAppData.eCategory category, float marginx, float marginy)
            : base(parent, Singleton<InAppManager>.Instance.CategoryIconName[(int)category],
                  Singleton<InAppManager>.Instance.CategoryIconNameClicked[(int)category], TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy)
        {
            m_Category = category;
        }

        protected override TexInfo GetImgName()
        {
            return Singleton<InAppManager>.Instance.CurCategory == m_Category ? mDownImageName : mImageName;
        }

        public override void ClickAction()
        {
            base.ClickAction();
            InAppManager mgr = Singleton<InAppManager>.Instance;
            mgr.CurCategory = m_Category;
            if (mgr.ScrollControl != null)
            {
                mgr.ScrollControl.CreateInAppGoods();
            }
        }
    }

    /// <summary>
    /// The page's close: the page goes (InAppManager.DestoryUI), the screen it was opened over stays and both GUIs
    /// take the input again, as the lobby's screens do (UIManager.CreateInApp gave it to the old GUI alone).
    /// </summary>
    private class UI_InAppCloseBtn : Gui2ImgBtn
    {
        public UI_InAppCloseBtn(GuiControl parent)
            : base(parent, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f)
        {
        }

        public override void ClickAction()
        {
            base.ClickAction();
            Singleton<InAppManager>.Instance.DestoryUI();
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);
        }
    }
}
