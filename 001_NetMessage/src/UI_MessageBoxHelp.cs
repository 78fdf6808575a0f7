/*
 * A help message box: the base UI_MessageBox shows the text, a localized action button sits below
 * it, and a close button sits at the top right. Pressing the action button removes this box if it
 * is still CUtil's current message box, then opens UI_HelpBG. Button offsets depend on whether the
 * big box size was requested.
 */
using UnityEngine;
using NetMessage;

public class UI_MessageBoxHelp : UI_MessageBox
{
    public UI_MessageBoxHelp(string msg, string strBtnKey, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY, bool bigSize = false, eMsgBoxAlign align = eMsgBoxAlign.CENTER)
        : base(msg, bigSize, align)
    {
        float topButtonMarginY = 0f;
        float rightButtonX = 0f;
        float rightButtonY = 0f;

        // Offsets are passed with CENTER_MID alignment. The standard box puts the action button at
        // y 97 and the close button at (270, -180). The big box uses 135 and (345, -205).
        if (bigSize == false)
        {
            topButtonMarginY = 97f;
            rightButtonX = 270f;
            rightButtonY = -180f;
        }
        else
        {
            topButtonMarginY = 135;
            rightButtonX = 345f;
            rightButtonY = -205;
        }

        // strBtnKey is a localization key, resolved here into the button label drawn in font30.
        leftButton = new UI_MessageBoxBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText(strBtnKey), "font30", Color.white
            , TextureMgr.AlignOPT.CENTER_MID, 0, topButtonMarginY, eType);

        // The close button always gets EHTYPE_NONE_MENU_BACKKEY, whatever eType the caller passed.
        rightButton = new UI_MessageBoxCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, rightButtonX, rightButtonY, ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY);
    }



    public class UI_MessageBoxBtn : Gui2ImgBtn
    {
        public UI_MessageBoxBtn(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy
            , ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY, float fTextScale = 1f)
            : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, eType, 1)
        {
            _btnText = btnText;
            _fontName = fontName;
            _textScale = fTextScale;

            this.eType = eType;
        }


        public override void Draw(Material mat)
        {
            base.Draw(mat);

            // The label is drawn in black at the centre of the button rectangle, after the base
            // images so it appears on top of them.
            TextureMgr.Instance.DrawFont(_fontName, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, _btnText, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, _textScale, true);
        }

        string _btnText;
        string _fontName;
        float _textScale;

        public override void ClickAction()
        {
            base.ClickAction();

            // The box is removed only while it is still CUtil's current message box. UI_HelpBG
            // opens in either case.
            if (CUtil.Instance.mMessageBox == Parent)
                CUtil.Instance.RemoveMessageBox();

            new UI_HelpBG();
        }

        ConstEHeader.EHTYPE eType;
    }
}
