/*
 * Builds and draws the body of the normal attendance popup. It centres itself on the screen by its
 * background size, adds the confirm and help buttons, and places one UI_DailyRewardView per reward
 * in the player's grade table from DailyManager. Draw paints the background, title, grade images,
 * mileage line and the help text from the current purchase row before drawing its children. The
 * back key or gamepad button 0 closes the popup through DailyManager.Destroy(true), which may go
 * on to a bonus purchase popup.
 */
using gs;
using NetMessage;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 매일 체크 베이스(메인)
/// </summary>
public class UI_DailyBase : GuiControl
{
    TexInfo m_sBackgroundImage;
    TexInfo m_sRewardBackgroundImage;
    TexInfo m_sGradeImage;
    TexInfo m_sGradeBGImage;
    TexInfo m_sGradeTextImage;
    TexInfo m_sMileageImage;

    string m_sMileageText;
    string m_sHelpText;

    Gui2ImgBtn mDailyBtn;
    Gui2ImgBtn mHelpBtn;

    public UI_DailyBase(GuiControl parent)
    {
        float scale = TextureMgr.Instance.SCALE;
        m_sBackgroundImage = TaiManager.Instance.GetInfo("ios_img_popup_dailybonus_bg");
        m_sRewardBackgroundImage = TaiManager.Instance.GetInfo("ios_img_dailybonus_daybg");
        m_sMileageImage = TaiManager.Instance.GetInfo("ios_img_main_chancemark");        
        
        m_sGradeImage = TaiManager.Instance.GetInfo(gs.gsString.MyGradeIconImg());
        m_sGradeBGImage = TaiManager.Instance.GetInfo(gs.gsString.MyGradeCircleImg());
        m_sGradeTextImage = TaiManager.Instance.GetInfo(gs.gsString.MyGradeTextImg());
        
        // Position is in unscaled units: half the screen divided by SCALE, minus half the
        // background. A 1280-wide screen at scale 1 with a 600-wide background gives x = 340.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP,
            (Screen.width / scale / 2) - (m_sBackgroundImage.Width / 2),
            (Screen.height / scale / 2) - (m_sBackgroundImage.Height / 2),
            m_sBackgroundImage.Width, m_sBackgroundImage.Height);

        Init(parent, rt);

        string strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_883");
        // Localized labels longer than five characters use the _05 button textures instead of _01;
        // both sit at the same anchor.
        if (strText.Length > 5)
        {
            mDailyBtn = new UI_DailyConfirmBtn(this, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", strText, "font30", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0f, 430f);
        }
        else
        {
            mDailyBtn = new UI_DailyConfirmBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", strText, "font30", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0f, 430f);
        }

        DailyData dailydata = Singleton<DailyManager>.Instance.GetDailyData();
        if (dailydata != null)
        {
            int i = 0;

            // Rewards are laid out in m_sRewardData's enumeration order, 134 units apart starting
            // at x 48. The first MAX_DAILYBONUSDAY - 1 sit at y 201 and the rest at y 99, so the
            // fifth lands at x 584, y 99.
            foreach (KeyValuePair<int, DailyRewardData> kvp in dailydata.m_sRewardData)
            {
                if (i < DailyManager.MAX_DAILYBONUSDAY - 1)
                {
                    new UI_DailyRewardView(this, TextureMgr.AlignOPT.LEFT_TOP, 48 + 134 * i, 201, kvp.Value);
                }
                else
                {
                    new UI_DailyRewardView(this, TextureMgr.AlignOPT.LEFT_TOP, 48 + 134 * i, 99, kvp.Value);
                }

                ++i;
            }
        }

        // The mileage line is built once here; Draw shows it only when it is not empty.
        m_sMileageText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1020"), Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eDaily));
        // Empty when the current day count has no purchase row, which hides the help line.
        m_sHelpText = Singleton<DailyManager>.Instance.EventDailyHelpText;
        mHelpBtn = new UI_DailyHelpBtn(this, "ios_btn_chance_list_normal", "ios_btn_chance_list_click", TextureMgr.AlignOPT.LEFT_TOP, 485f, 99f);
    }

    public override void Draw(Material mat)
    {
        //배경.
        TextureMgr.Instance.DrawInfo(m_sBackgroundImage, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        
        string strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_879");

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + 35 * GuiControl.SCALE, strText, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        
        //추가 보너스 배경.
        TextureMgr.Instance.DrawInfo(m_sRewardBackgroundImage, mRect.x + 27 * GuiControl.SCALE, mRect.y + 77 * GuiControl.SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        //등급 이미지.
        TextureMgr.Instance.DrawInfo(m_sGradeBGImage, mRect.x + 113 * GuiControl.SCALE, mRect.y + 130 * GuiControl.SCALE, new Vector2(0.76f, 0.76f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(m_sGradeImage, mRect.x + 113 * GuiControl.SCALE, mRect.y + 130 * GuiControl.SCALE, new Vector2(0.76f, 0.76f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        //"내 등급"
        TextureMgr.Instance.DrawInfo(m_sGradeTextImage, mRect.x + 330f * GuiControl.SCALE, mRect.y + 148f * GuiControl.SCALE, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (string.IsNullOrEmpty(m_sMileageText) == false)
        {
            //마일리지.
            Rect mileage = TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2 + 19 * GuiControl.SCALE, mRect.y + 378 * GuiControl.SCALE, m_sMileageText, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            // DrawFont returns the drawn rect, so subtracting half its width puts the icon's
            // centre 18 units left of the text's left edge.
            TextureMgr.Instance.DrawInfo(m_sMileageImage, mRect.x + mRect.width / 2 + 1 * GuiControl.SCALE - mileage.width / 2, mRect.y + 378 * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);

        }

        if (string.IsNullOrEmpty(m_sHelpText) == false)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 407 * GuiControl.SCALE, m_sHelpText, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        
        base.Draw(mat);
    }

    //이벤트 처리
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up ||
            e.keyType == KeyEventType.GamepadButton0_Up)
        {
            // Returning true consumes the key, and the true flag lets Destroy open the bonus
            // purchase popup for the current day count.
            Singleton<DailyManager>.Instance.Destroy(true);
            return true;
        }

        return false;
    }
}
