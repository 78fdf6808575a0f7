using UnityEngine;

/// <summary>The info button beside a value: a tap shows its explanation in a balloon (UI_MyInfo_InfoMsg2).</summary>
public class UI_MyInfo_InfoBtn : Gui2ImgBtn
{
    private string m_strDesc;

    public UI_MyInfo_InfoBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string strDesc)
        : base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy)
    {
        m_strDesc = strDesc;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        new UI_MyInfo_InfoMsg2(mParentControl, TextureMgr.AlignOPT.LEFT_TOP, mOriginalInfo.margin_x, mOriginalInfo.margin_y + 40f, m_strDesc);
    }
}
