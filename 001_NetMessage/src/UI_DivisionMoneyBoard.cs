/*
 * Draws four money columns in a fixed 480 by 60 area: GP, stars, coins and hearts. GetMoney reads
 * the player's info at each draw, so the numbers follow the latest values without any push.
 */
using UnityEngine;

/// <summary>
/// A top menu's money board: the player's GP, SP (stars), coins and hearts with their icons,
/// free and paid money counted together.
/// </summary>
public class UI_DivisionMoneyBoard : GuiControl
{
    /// <summary>
    /// Gives the column order from left to right.
    /// </summary>
    private static readonly NetMessage.eMONEY_TYPE[] MONEY = {
        NetMessage.eMONEY_TYPE.MONEY_GOLD, NetMessage.eMONEY_TYPE.MONEY_STAR, NetMessage.eMONEY_TYPE.MONEY_COIN, NetMessage.eMONEY_TYPE.MONEY_DRINK };

    public UI_DivisionMoneyBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 480f, 60f));
    }

    public static int GetMoney(NetMessage.eMONEY_TYPE type)
    {
        NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        switch (type)
        {
            // Free and paid money are added: 100 free GP and 50 paid GP show as 150.
            case NetMessage.eMONEY_TYPE.MONEY_GOLD: return info.gpMoney + info.paidGpMoney;
            case NetMessage.eMONEY_TYPE.MONEY_STAR: return info.star + info.paidStar;
            case NetMessage.eMONEY_TYPE.MONEY_COIN: return info.coin;
            case NetMessage.eMONEY_TYPE.MONEY_DRINK: return info.drink;
        }
        // Any other money type gives 0.
        return 0;
    }

    public override void Draw(Material mat)
    {
        // Splits the width evenly: 480 units give four columns of 120.
        float w = mRect.width / MONEY.Length;
        for (int i = 0; i < MONEY.Length; i++)
        {
            float x = mRect.x + w * i;
            TexInfo icon = CUtil.GetMoneyTex(MONEY[i]);
            if (icon != null)
            {
                TextureMgr.Instance.DrawInfo(icon, x, mRect.center.y, TextureMgr.AlignOPT.LEFT_MID);
            }
            // The amount starts 40 scaled units right of the column's start and is written with
            // thousands separators.
            TextureMgr.Instance.DrawFont("font20", x + 40f * SCALE, mRect.center.y, string.Format("{0:n0}", GetMoney(MONEY[i])), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
        base.Draw(mat);
    }
}
