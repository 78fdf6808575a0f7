/// <summary>
/// Right board of the shop and locker: AddScrollMenu puts up the item list that FactoryScrollMenu
/// makes for a tab, replacing the one before.
/// </summary>
public class UI_ShopRightBorderBase : UI_RightBorder1
{
    public enum TapIndex
    {
        NONE = 0,
        CLUB = 1,
        FASHION = 2,
        USE = 3,
        GOLFBAG = 4,
        COVER = 5,
        ETC = 6,
    }

    protected UI_ShopScroll m_ScrollMenu;

    // The tab whose list shows (a TapIndex value); the item board picks its buttons by it.
    public int m_nTapNum;

    public UI_ShopRightBorderBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new08_78%");
    }

    public void AddScrollMenu(int nTapNum)
    {
        m_nTapNum = nTapNum;
        if (m_ScrollMenu != null)
        {
            m_ScrollMenu.DestroyCtrl(false);
            m_ScrollMenu = null;
        }

        m_ScrollMenu = FactoryScrollMenu(nTapNum);
    }

    protected virtual UI_ShopScroll FactoryScrollMenu(int nTapNum)
    {
        return null;
    }
}
