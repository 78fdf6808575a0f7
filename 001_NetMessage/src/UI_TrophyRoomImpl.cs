/*
 * Body of the trophy room: it draws the backgrounds and the title, and holds the showcase of
 * trophy cards, the OK button and the Left and Right arrows that page through the cards. Each
 * frame it shows or hides the arrows from the showcase's position, and it hides the lobby banner
 * when it is built.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_TrophyRoomImpl : GuiControl
{
    private TexInfo mBG2;
    private TexInfo mBGImg;
    private UI_TextBtn mLeft;
    private UI_TextBtn mRight;
    private UI_TrophyShowCase mShowCase;

    public UI_TrophyRoomImpl(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetTexInfo("ios_img_popup_quickshop_bg");
        mBG2 = TaiManager.Instance.GetTexInfo("ios_img_popup_trophybg");
        // The room holds the showcase (796 wide, its cards down to 522 from the top) and the OK button under
        // it: a smaller background (a blank placeholder) does not shrink it below the screen the room covers.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, Mathf.Max(mBGImg.Width, 796f), Mathf.Max(mBGImg.Height, parent.ControlRt.height / TextureMgr.Instance.SCALE));
        base.Init(parent, info);
        mShowCase = new UI_TrophyShowCase(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 112f, 796f, 400f);
        new UI_TextBtnMiddle(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0f, 26f, 1f);
        mLeft = new UI_TextBtn(this, "ios_img_info_close_normal", "ios_img_info_close_click", string.Empty, "Left", TextureMgr.AlignOPT.LEFT_MID, 30f, 0f, false, 1f);
        mRight = new UI_TextBtn(this, "ios_img_info_open_normal", "ios_img_info_open_click", string.Empty, "Right", TextureMgr.AlignOPT.RIGHT_MID, 30f, 0f, false, 1f);
        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        // Sizes are in unscaled units: the trophy background sits 85 units below the top and the
        // title 51 units below, both multiplied by SCALE.
        TextureMgr.Instance.DrawInfo(mBG2, mRect.x + (mRect.width * 0.5f), mRect.y + (85f * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f), mRect.y + (51f * TextureMgr.Instance.SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1303", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_EUROPE);
        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // The left arrow hides when StartIndex is 0.
        if (mShowCase.StartIndex == 0)
        {
            mLeft.Hide();
        }
        else
        {
            mLeft.Show();
        }
        // The right arrow hides once -StartIndex + 4 is greater than the card count: with 6 cards,
        // StartIndex 0 gives 4 and stays shown, while -3 gives 7 and hides it.
        if ((-mShowCase.StartIndex + 4) > mShowCase.GetItemCount())
        {
            mRight.Hide();
        }
        else
        {
            mRight.Show();
        }
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "Left")
        {
            mShowCase.StepMove(true);
        }
        else if (args == "Right")
        {
            mShowCase.StepMove(false);
        }
        else
        {
            // Other events, such as OK, are passed to the base handler.
            base.RunEvent(sender, args);
        }
    }
}
