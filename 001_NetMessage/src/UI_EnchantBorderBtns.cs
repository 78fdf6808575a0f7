/*
 * Holds the VIP and VVIP tab buttons and keeps their selection exclusive. When one is clicked, it
 * is marked selected, every other child is cleared and the parent's CurrentTap is set to its type.
 * Passing null clears all of them.
 */
using UnityEngine;


public class UI_EnchantBorderBtns : UI_ChallengeScrollXBase
{
    private UI_EnchantBorder m_Parent;
    public UI_EnchantBorderBtns(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
              float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        m_Parent = (parent as UI_EnchantBorder);
        // The buttons are not stored here; ToggleBtnClick reaches them through mChildren.
        new UI_EnchantBorderBtn(this, EnchantManager.eEnchantTYPE.VIP, alignOpt, 0, 0, ConstEHeader.EHTYPE.LOW_GS_UI_EnchantAttributeUP);
        new UI_EnchantBorderBtn(this, EnchantManager.eEnchantTYPE.VVIP, alignOpt, 0, 0, ConstEHeader.EHTYPE.LOW_GS_UI_EnchantAttributeUP);
    }

    public void ToggleBtnClick(UI_EnchantBorderBtn clickedBtn)
    {
        // The foreach casts every child to Gui2ImgBtn, so any other child type would throw
        // InvalidCastException.
        foreach (Gui2ImgBtn btn in mChildren)
        {
            // A null argument clears every button and leaves CurrentTap unchanged.
            if (clickedBtn == null)
            {
                btn.Clicked = false;
                continue;
            }

            if (clickedBtn == (btn as UI_EnchantBorderBtn))
            {
                clickedBtn.Clicked = true;
                m_Parent.CurrentTap = clickedBtn.m_TapType ; 
            }
            else
            {
                btn.Clicked = false;
            }
        }
    }
}
