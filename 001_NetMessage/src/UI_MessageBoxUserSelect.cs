using System;
using UnityEngine;

/// <summary>
/// Message box that asks the player to pick one of two answers. Each button sends its event and
/// hands its index (0 left, 1 right) to the callback. When the wait time (seconds) runs out
/// before a pick, the first answer is taken and the time-out event is sent; the close event is
/// sent however the box closes.
/// </summary>
public class UI_MessageBoxUserSelect : UI_MessageBox
{
    private Action<int> m_funcSelect;
    private ConstEHeader.EHTYPE m_eTimeOutType;
    private ConstEHeader.EHTYPE m_eCloseType;
    private int m_nRemainTime;

    public UI_MessageBoxUserSelect(string msg, string select1, string select2, ConstEHeader.EHTYPE eSelect1Type, ConstEHeader.EHTYPE eSelect2Type,
        bool bigSize, eMsgBoxAlign align, Action<int> funcSelect, ConstEHeader.EHTYPE eTimeOutType, ConstEHeader.EHTYPE eCloseType, int waitSeconds)
        : base(msg, bigSize, align)
    {
        m_funcSelect = funcSelect;
        m_eTimeOutType = eTimeOutType;
        m_eCloseType = eCloseType;
        m_nRemainTime = waitSeconds * 1000;

        float marginx = 105f;
        float marginy = bigSize ? 135f : 97f;

        leftButton = new UI_MessageBoxSmallBtn(this, select1, "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, eSelect1Type);
        rightButton = new UI_MessageBoxSmallBtn(this, select2, "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, eSelect2Type);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (m_nRemainTime <= 0)
            return;

        m_nRemainTime -= timeElapsed;
        if (m_nRemainTime <= 0)
        {
            Select(0);
            CSceneMgr.Instance.UIEvent(m_eTimeOutType, string.Empty);
            Destroy(false);
        }
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "clicked")
        {
            Select(sender == rightButton ? 1 : 0);
        }
        base.RunEvent(sender, args);
    }

    private void Select(int index)
    {
        m_nRemainTime = 0;
        if (m_funcSelect != null)
        {
            m_funcSelect(index);
            m_funcSelect = null;
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        CSceneMgr.Instance.UIEvent(m_eCloseType, string.Empty);
    }
}
