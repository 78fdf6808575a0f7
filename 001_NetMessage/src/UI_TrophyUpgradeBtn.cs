/*
 * A button on a trophy card that shows a localized title over the upgrade image and, when clicked,
 * opens UI_TrophyPopup for the upgrade. It keeps the trophy and its upgrade shop data from the
 * constructor so the click can pass both to the popup.
 */
using UnityEngine;

public class UI_TrophyUpgradeBtn : Gui2ImgBtn
{
    const ConstEHeader.EHTYPE EH_TYPE = ConstEHeader.EHTYPE.PREMIUM_UPGRADE_TEXT_BTN;

    private TrophyShopData mShopData;
    private TrophyBase mTrophyBase;
    private string mTitle;

    public UI_TrophyUpgradeBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, TrophyBase trophy, TrophyShopData shopData)
        : base(parent, "ios_img_trophy_upgrade", "ios_img_trophy_upgrade", alignOpt, marginx, marginy, EH_TYPE, 1.0f)
    {
        mShopData = shopData;
        mTrophyBase = trophy;
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1335", false);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The title draws after the base image so it sits on top, raised 5 scaled units from the
        // button's center.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -5.0f * TextureMgr.Instance.SCALE, mTitle, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        new UI_TrophyPopup(GuiManager.Instance.Canvas, mTrophyBase, mShopData);
    }
}
