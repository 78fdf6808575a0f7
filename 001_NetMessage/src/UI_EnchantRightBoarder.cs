/*
 * Holds the tab menu, the item list and a rolling tip line in the enchant screen's right panel.
 * The CurrentTap setter ties them together: changing the tab destroys and rebuilds the item scroll
 * and its scrollbar, then syncs the tab buttons. The static Instance points at the most recently
 * built panel.
 */
using UnityEngine;

//                Canvas < Boarder < TapMenu < Tap
//                                  < ImgScroll < ItemInventory < Icons
//                                              < ImgScroll
public class UI_EnchantRightBoarder : UI_RightBorder2
{
    public static UI_EnchantRightBoarder Instance;

    public UI_EnchantItemScroll m_ItemInventory;
    public UI_EnchantRightTapMenu m_RightTap;
    public UI_RollingTipList m_Rolling;

    /// <summary>
    /// Starts at MAX so the constructor's assignment of ALL counts as a change and builds the first
    /// list.
    /// </summary>
    UI_EnchantRightTapMenu.TapType m_CurrentTab = UI_EnchantRightTapMenu.TapType.MAX;

    // UI_EnchantItem lays the boards side by side: this one, at 380 right of the centre, starts where
    // the left one (520 wide at 160 left of it) ends, 100 right of the centre.
    public const float WIDTH = 560f;

    public UI_EnchantRightBoarder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopcount)
        : base(parent, alignOpt, marginx, marginy, WIDTH, parent.ControlRt.height / SCALE - marginy)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_enchant_r_bg");

        m_RightTap = new UI_EnchantRightTapMenu(this, TextureMgr.AlignOPT.LEFT_TOP, 40, 20, 640, 82, 640);

        // Must come after m_RightTap exists, because the setter calls its ToggleBtnClick. The menu
        // was built while the tab was still MAX, so this call is what marks the ALL button.
        CurrentTap = UI_EnchantRightTapMenu.TapType.ALL;

        m_Rolling = new UI_RollingTipList(this, TextureMgr.AlignOPT.LEFT_TOP, 50, 520, 320, 100,
            Singleton<EnchantManager>.Instance.GetRollingTip(Singleton<EnchantManager>.Instance.CurrentType), 0.8f);

        Instance = this;
    }

    public UI_EnchantRightTapMenu.TapType CurrentTap
    {
        get { return m_CurrentTab; }
        set
        {
            // Assigning the current tab again does nothing, so clicking the active tab does not
            // rebuild the list.
            if (m_CurrentTab != value)
            {
                m_CurrentTab = value;

                if (m_ItemInventory != null)
                {
                    m_ItemInventory.DestroyCtrl(false);
                    m_ItemInventory = null;
                }

                //  좌우 스크롤은 없음
                m_ItemInventory = new UI_EnchantItemScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 20, 85, 640, 420, 100, 2, 2);
                m_ItemInventory.m_CurrentTap = value;
                m_ItemInventory.Refresh();

                // The scrollbar is recreated with each list and sized from the new list's control
                // height.
                m_ItemInventory.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 365, 90, 0, 418, m_ItemInventory.ControlRt.height);

                m_RightTap.ToggleBtnClick();
            }
        }
    }

}
