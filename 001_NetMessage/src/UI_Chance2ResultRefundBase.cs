using UnityEngine;

/// <summary>
/// The money a draw gave back: the money kind's icon (the answer's money type, an
/// eMONEY_TYPE value) and the amount.
/// </summary>
public class UI_Chance2ResultRefundBase : GuiControl
{
    private TexInfo m_MoneyIcon;
    private string m_strMoney;

    public UI_Chance2ResultRefundBase(GuiControl parent, byte type, int money, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 300f, 120f));
        m_MoneyIcon = CUtil.GetMoneyTex((NetMessage.eMONEY_TYPE)type);
        m_strMoney = string.Format("{0:n0}", money);
    }

    public override void Draw(Material mat)
    {
        if (m_MoneyIcon != null)
        {
            TextureMgr.Instance.DrawInfo(m_MoneyIcon, mRect.center.x - 20f * SCALE, mRect.center.y, TextureMgr.AlignOPT.RIGHT_MID);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, m_strMoney, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        base.Draw(mat);
    }
}
