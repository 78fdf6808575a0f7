/*
 * A lobby image button that labels itself by the current sponsorship period and opens the boost
 * popup when clicked. Its constructor creates a speech bubble the first time one is built in a
 * run, tracked by a flag on SupportSystemManager. On later builds it shows the bubble only when
 * the stored last period is set and differs from the current one. Each Draw chooses the title and
 * bubble text from CurState and the selected sponsee. The bubble text takes the bubble's m_fAlpha,
 * so it fades with the bubble.
 */
using UnityEngine;
using NetMessage;

public class UI_MainLobbySupportSystemBtn : Gui2ImgBtn
{
    private UI_SuppportEventBubble mUI_SuppportEventBubble = null;

    public UI_MainLobbySupportSystemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "main_support_system_bt_off", "main_support_system_bt_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GAME_GAMEEVENTINFOBANNER_OPEN, 1f)
    {
        // The flag lives on the manager singleton, so it outlasts this button, and only the first
        // construction while it is false takes this branch; that branch does not record the
        // period.
        if (Singleton<SupportSystemManager>.Instance.m_bOnceOpenSupportBubble == false)
        {
            mUI_SuppportEventBubble = new UI_SuppportEventBubble(this, -10f, -50f);
            Singleton<SupportSystemManager>.Instance.m_bOnceOpenSupportBubble = true;
        }
        else
        {
            // 일단 버블 생성 한번 시키고 다시 플레이 할때 '시기-정해지지 않음' 에서 '경쟁기간'으로 전환된 경우만 보여줌
            if (Singleton<SupportSystemManager>.Instance.m_eLastSponsorshipPeriod != Singleton<SupportSystemManager>.Instance.CurState &&
                Singleton<SupportSystemManager>.Instance.m_eLastSponsorshipPeriod != eSponsorshipPeriod.ENUM_SponsorshipPeriod_None)
            {
                Singleton<LogManager>.Instance.LogUnityWarning(Singleton<SupportSystemManager>.Instance.CurState.ToString());
                mUI_SuppportEventBubble = new UI_SuppportEventBubble(this, -10f, -50f);
                // Storing the current period here means rebuilding the button within the same
                // period shows no bubble again.
                Singleton<SupportSystemManager>.Instance.m_eLastSponsorshipPeriod = Singleton<SupportSystemManager>.Instance.CurState;
            }
        }
    }
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        string strTextTitle = string.Empty;
        string strTextBubble = string.Empty;

        WorldstarInfo data = Singleton<SupportSystemManager>.Instance.CurSelectSponsee;

        // In FIRST and SECOND, a selected sponsee gives the same title and a bubble naming its
        // login id; without one, SECOND leaves the bubble text empty, so no bubble is drawn.
        if (Singleton<SupportSystemManager>.Instance.CurState == eSponsorshipPeriod.ENUM_SponsorshipPeriod_FIRST)
        {
            if (data != null)
            {
                strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1898");
                strTextBubble = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1901"), CUtilPlugin.Instance.MakeString(data.loginId));
            }
            else
            {
                strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1390");
                strTextBubble = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1900");
            }
        }
        else if (Singleton<SupportSystemManager>.Instance.CurState == eSponsorshipPeriod.ENUM_SponsorshipPeriod_SECOND)
        {
            if (data != null)
            {
                strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1898");
                strTextBubble = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1901"), CUtilPlugin.Instance.MakeString(data.loginId));
            }
            else
            {
                strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1899");
            }
        }
        else if (Singleton<SupportSystemManager>.Instance.CurState == eSponsorshipPeriod.ENUM_SponsorshipPeriod_SELECT)
        {
            strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1899");
            strTextBubble = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1903");
        }
        else
        {
            strTextTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1390");
        }

        // Empty bubble text hides the bubble even when one exists, as in the SELECT-less default
        // branch.
        if(mUI_SuppportEventBubble != null && !string.IsNullOrEmpty(strTextBubble))
        {
            mUI_SuppportEventBubble.DrawBubble();
            // The text is centred 137.5 scaled units right of the button's left edge and 76 above
            // its vertical centre.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 137.5f * GuiControl.SCALE, mRect.center.y + -76f * GuiControl.SCALE, strTextBubble, new Color(1f, 1f, 1f, mUI_SuppportEventBubble.m_fAlpha), TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f, true, -1, true);
        }

        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * GuiControl.SCALE, mRect.y + 3f * GuiControl.SCALE, strTextTitle, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true);
    }
    public override void ClickAction()
    {
        base.ClickAction();

        // The base click action runs before the boost popup opens on its status tab.
        UIManager.Instance.CreateBoostPopup(gs.BOOST_TAP.BOOST_TAP_STATUS);
    }
}
