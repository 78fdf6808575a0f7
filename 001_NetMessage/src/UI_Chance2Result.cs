using UnityEngine;

/// <summary>
/// The result of one lucky box draw on the canvas: the money given back (refund types 1 and 2) or
/// the item won. ChanceShopDataManager keeps it (m_ChanceResult) and destroys it through
/// ResultClose; no other draw is sent while it is open.
/// </summary>
public class UI_Chance2Result : GuiControl
{
    protected UI_Chance2Result()
    {
        Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
    }

    public UI_Chance2Result(byte moneyType, int money)
        : this()
    {
        new UI_Chacne2ResultRefund2(this, moneyType, money);
    }

    public UI_Chance2Result(NetMessage.CHANCEITEM chanceItem)
        : this()
    {
        new UI_Chacne2ResultBase2(this, chanceItem);
    }
}
