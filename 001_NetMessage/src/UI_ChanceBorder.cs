/*
 * Builds and draws the chance shop's border panel on top of UI_RightBorder4. The panel holds a
 * scroll set of chance buttons, previous and reset buttons, a scroll-down hint, a rolling tip, a
 * cash button, and the player's coin count. Every x position is shifted by mOffset, so changing
 * that value moves the whole layout together.
 */
using UnityEngine;

using static ConstEHeader;

public class UI_ChanceBorder : UI_RightBorder4
{
    TexInfo bgDotImg;
    TexInfo coinImg;
    protected UI_ChanceBtnScrollSet _scrollSet;
    protected UI_ScrollDownAniImg _downAniimg;
    /// <summary>
    /// Horizontal shift for all children and drawn images. mOffset/2 is -30 in integer arithmetic,
    /// and the prev button lands at 157 - 60 = 97.
    /// </summary>
    int mOffset = -60;

    public UI_ChanceBorder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
    {
        bgDotImg = TaiManager.Instance.GetInfo("ios_btn_gotcha_bg");
        coinImg = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        CreateChildControl();
    }

    protected void CreateChildControl()
    {
        _scrollSet = new UI_ChanceBtnScrollSet(this, TextureMgr.AlignOPT.LEFT_TOP, 233f + (mOffset / 2f), 42f, 654f, 428f, 137f);

        new UI_ChanceBtnPrev(this, 157 + mOffset, 0, TextureMgr.AlignOPT.LEFT_MID);
        new UI_ChanceBtnReset(this, 1030 + mOffset, 0, TextureMgr.AlignOPT.LEFT_MID);

        this._downAniimg = new UI_ScrollDownAniImg(this, "ios_img_shoplist_down", "ios_img_shoplist_down", TextureMgr.AlignOPT.CENTER_BOT,
                        + mOffset/2, 45, mOffset/2, 35, EHTYPE.EHT_UI_CHANCE_MOVE);

        // The rolling tip type on ChanceMgr is set before the tip control that follows is created.
        Singleton<ChanceMgr>.Instance.SetRollingTip(ChanceShop.RollingType1.DROPTYPE, ChanceShop.RollingType2.NONE);
        new UI_ChanceRollingTip(this, TextureMgr.AlignOPT.LEFT_TOP, 375 + mOffset, 500, 528, 60);
        
        new UI_ChanceCashBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 970 + mOffset, 474);
    }

    public override void Draw(Material mat)
    {
        float scaler = TextureMgr.Instance.SCALE;
        // The base border is drawn first, so the dot background, arrow and coin display appear on
        // top of it.
        base.Draw(mat);

        if (bgDotImg != null)
            TextureMgr.Instance.DrawInfo(
                bgDotImg,
                new Vector2(mRect.x + (269 + mOffset) * scaler, mRect.y + mRect.height / 2f - 25f * scaler),
                new Vector2(1f, 1f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_MID);

        if (_downAniimg != null)
        {
            // The down-arrow hint shows only while the scroll set reports it is not at its end.
            if(_scrollSet.IsEnd() == false)
            {
                _downAniimg.SubDraw();
            }
        }

        TextureMgr.Instance.DrawInfo(coinImg, 
                                    new Vector2(mRect.x + (936 + mOffset) * scaler, 
                                                mRect.y + 494 * scaler),
                                    new Vector2(1f, 1f),
                                    Color.white,
                                    TextureMgr.AlignOPT.LEFT_TOP);

        // The coin count sits at offset x 910, to the right of the coin icon at 876 on the same
        // row. It reads MyPlayer's coin value on every draw.
        TextureMgr.Instance.DrawFont("font30",
                                     mRect.x + (970 + mOffset) * scaler,
                                     mRect.y + 494 * scaler,
                                     Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin.ToString(),
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);        
    }

    public GuiControl GetScrollSet()
    {
        return _scrollSet as GuiControl;
    }
}
