/*
 * The gamble lobby title bar. It tiles one background image across the screen width and adds the
 * top menu button set.
 */
using UnityEngine;
using gs;

public class UI_LobbyGambleMatchMenuTop : UI_MenuTop
{
    TexInfo mBgTexInfo;
    public UI_LobbyGambleMatchMenuTop(GuiControl parent) : base(parent) {
        OriginalInfo info;
        info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, 82 * TextureMgr.Instance.SCALE));

        Init(parent, info);

        mBgTexInfo = TaiManager.Instance.GetInfo("ios_img_titlebar");

        new UI_LobbyMenuTopBtnSet(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
    }

    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        // Tiles step by the scaled image width until one tile past the screen: a width of 1000
        // with a tile of 300 draws at 0, 300, 600, 900 and 1200.
        for (float cycle = 0; cycle <= (Screen.width + mBgTexInfo.Width * SCALE); cycle += mBgTexInfo.Width * SCALE)
        {
            TextureMgr.Instance.DrawInfo(mBgTexInfo, new Vector2(mRect.x + cycle, mRect.y), new Vector2(1, 1), new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_TOP);
        }

        base.Draw(mat);
    }
}
