/*
 * A shop list button that offers a free heart reward by one of two routes: a Tapjoy offer wall or
 * a guest friend-registration prompt. Draw renders the base button, a free badge and two localized
 * text lines whose colours swap while the button is pressed. ClickAction opens the route chosen by
 * the type passed to the constructor.
 */
using UnityEngine;
using NetMessage;

public class UI_InAppFreeDrinkTapjoy : Gui2ImgBtn
{
    public enum FREE_DRINK_TYPE
    {
        FREE_DRINK_TABJOY,
        FREE_DRINK_GUEST,
    }
    private TexInfo _texFree;
    private Color _fontColor1;
    private Color _fontColor2;
    /// <summary>
    /// Fixed at construction; selects both the subtitle text and the click action.
    /// </summary>
    private FREE_DRINK_TYPE _freeStarType;

    public UI_InAppFreeDrinkTapjoy(GuiControl parent,
                            TextureMgr.AlignOPT align, float marginx, float marginy , FREE_DRINK_TYPE eType)
    : base(parent, "ios_btn_inapp_list_heart_normal", "ios_btn_inapp_list_heart_click",
                  align, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
    {
        _texFree = TaiManager.Instance.GetInfo("ios_img_shop_event_free");
        _freeStarType = eType;
    }

    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        // The badge is drawn after the button so it sits on top, offset 2 scaled pixels up and to
        // the left of the button's corner.
        TextureMgr.Instance.DrawInfo(_texFree, new Vector2(mRect.x - 2 * SCALE, mRect.y - 2 * SCALE), TextureMgr.AlignOPT.LEFT_TOP);

        // Pressed gives a white title over a black subtitle; otherwise an orange title over a
        // white subtitle. Both colours are recomputed on every draw.
        if (mMouseDown == true)
        {
            _fontColor1 = Color.white;
            _fontColor2 = Color.black;
        }
        else
        {
            _fontColor1 = gs.gsColor.Orange;
            _fontColor2 = Color.white;
        }

        // Offsets are unscaled units multiplied by SCALE, so at SCALE 2 the title centres 754
        // pixels right of the button's left edge.
        TextureMgr.Instance.DrawFont("font55",
        mRect.x + 377 * SCALE, mRect.y + 13 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("QuickFree_KEY_HEART"),
        _fontColor1, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.62f);
        if (_freeStarType == FREE_DRINK_TYPE.FREE_DRINK_TABJOY)
        {
            TextureMgr.Instance.DrawFont("font30",
            mRect.x + 377 * SCALE, mRect.y + 49 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_929"),
            _fontColor2, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
        }
        else if (_freeStarType == FREE_DRINK_TYPE.FREE_DRINK_GUEST)
        {
            TextureMgr.Instance.DrawFont("font30",
            mRect.x + 377 * SCALE, mRect.y + 49 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_673"),
            _fontColor2, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        Singleton<LogManager>.Instance.LogUnity("Free Drink");
        if (_freeStarType == FREE_DRINK_TYPE.FREE_DRINK_TABJOY)
        {
            // Shows the Tapjoy offers for the heart currency.
            DRATADEXTapjoySrcipt.ShowOffers(DRATADEXTapjoySrcipt.TAPJOY_CURRENCY.CURRENCY_HEART);
        }
        else if (_freeStarType == FREE_DRINK_TYPE.FREE_DRINK_GUEST)
        {
            // The guest route shows a friend-registration message instead of offers.
            new UI_MessageBoxFriend(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_288"), true
                                        , ConstEHeader.EHTYPE.EH_FRIEND_REGISTER, ConstEHeader.EHTYPE.EH_UNKNOWN, false);
        }
    }
}
