/*
 * Builds the right panel's tab strip and its buttons. The menu creates one button per TapType
 * before MAX, each with its images and localized title. Clicking a button sets the panel's
 * CurrentTap, which rebuilds the item list and calls ToggleBtnClick so only the matching button
 * stays marked. Each button reaches the panel through its parent's parent.
 */
using UnityEngine;
using NetMessage;

// Taps
public class UI_EnchantRightTapMenu : UI_ChallengeScrollXBase
{
    private UI_EnchantRightBoarder m_Parent;
    public enum TapType
    {
        ALL,
        CLUB,
        GOLFBAG,
        COVER,
        /// <summary>
        /// Both the tab count for the button loop and the panel's "no tab yet" starting value.
        /// </summary>
        MAX,
    }

    public UI_EnchantRightTapMenu(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base (parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        m_Parent = parent as UI_EnchantRightBoarder;

        // create btn
        for(int ntap = 0; ntap < (int)TapType.MAX; ntap++)
        {
            string strTabImgName = string.Empty;
            string strTabDownName = string.Empty;
            string strTapTitle = string.Empty;
            // Any type without a case leaves all three strings empty.
            GetTabImgName((TapType)ntap, out strTabImgName, out strTabDownName, out strTapTitle);

            UI_EnchantRightTap tapBtn = new UI_EnchantRightTap(this, (TapType)ntap, strTabImgName, strTabDownName, strTapTitle,
                                                    alignOpt, 0, 0, ConstEHeader.EHTYPE.MAX);

			// While the panel's constructor is running, CurrentTap is still MAX here, so no button
			// starts marked. The panel's first tab assignment marks one afterwards.
			if (ntap == (int)m_Parent.CurrentTap)
				tapBtn.Clicked = true;
        }
    }

    void        GetTabImgName(TapType type, out string imgName, out string downName, out string tapTitle)
    {
        imgName = string.Empty;
        downName = string.Empty;
        tapTitle = string.Empty;

        switch(type)
        {
            case TapType.ALL:
            {
                imgName = "ios_enchant_select_01_btn";
                downName = "ios_enchant_select_01_btn_on";
                tapTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_44");
            }
            break;
            case TapType.CLUB:
            {

                imgName = "ios_enchant_select_02_btn";
                downName = "ios_enchant_select_02_btn_on";
                tapTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_45");
            }
            break;
            case TapType.GOLFBAG:
            {
                imgName = "ios_enchant_select_03_btn";
                downName = "ios_enchant_select_03_btn_on";
                tapTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_254");
            }
            break;
            case TapType.COVER:
            {
                imgName = "ios_enchant_select_04_btn";
                downName = "ios_enchant_select_04_btn_on";
                tapTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1705");
            }
            break;
        }
    }

    public void ToggleBtnClick()
    {
        // Each child is cast to UI_EnchantRightTap, so a child of any other type would throw
        // InvalidCastException.
        foreach (UI_EnchantRightTap obj in mChildren)
        {
            if (obj.TapType == m_Parent.CurrentTap)
            {
                obj.Clicked = true;
            }
            else
            {
                obj.Clicked = false;
            }
        }
    }
}

// Enchant Taps
public class UI_EnchantRightTap : GuiRightTapBtn
{
    private UI_EnchantRightTapMenu.TapType m_TapType;
    public UI_EnchantRightBoarder m_Rightborder;
    public UI_EnchantRightTap(GuiControl parent, UI_EnchantRightTapMenu.TapType type, string imgName, string downImgName, string buttonText,
                        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base (parent, imgName, downImgName, alignOpt, buttonText, marginx, marginy, eType)
    {
        m_TapType = type;
        // The button must sit in a menu whose parent is the right panel, or this is null.
        m_Rightborder = parent.Parent as UI_EnchantRightBoarder;
    }

    public UI_EnchantRightTapMenu.TapType TapType
    {
        get { return m_TapType; }
    }

    public override void		ClickAction()
    {
        base.ClickAction();
        // Routes through the panel's setter, which ignores the tab already selected and otherwise
        // rebuilds the list and re-marks the buttons.
        m_Rightborder.CurrentTap = TapType;
    }
}
