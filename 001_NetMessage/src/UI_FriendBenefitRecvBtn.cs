/*
 * Button that labels itself with localized text chosen by a benefit id and removes itself when
 * clicked. The label is looked up again on every Draw and drawn in font20 slightly above the
 * button's center. Ids 1 to 6 each map to one localization key; any other id logs an error and
 * shows the literal text ERROR.
 */
using UnityEngine;

public class UI_FriendBenefitRecvBtn : Gui2ImgBtn
{
    private string _strBenefit;

    private int _nBenefitId;

    private long _uId;

    public UI_FriendBenefitRecvBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, long uId, int benefitId)
        : base(parent, "ios_btn_friend_benefit2_normal", "ios_btn_friend_benefit2_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _nBenefitId = benefitId;
        _uId = uId;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        _strBenefit = GetStringBenefit(_nBenefitId);
        float sCALE = TextureMgr.Instance.SCALE;
        // The 10-pixel upward offset is multiplied by SCALE, so the label keeps its place as the
        // screen scales, e.g. 20 pixels at SCALE 2.
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f - 10f * sCALE, _strBenefit, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, 1);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void ClickAction()
    {
        // Destroy(false) runs before the base click handling on every click.
        Destroy(false);
        base.ClickAction();
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }

    private string GetStringBenefit(int benefitId)
    {
        switch (benefitId)
        {
            case 1:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_446");
            case 2:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_447");
            case 3:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_442");
            case 4:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_443");
            case 5:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_444");
            case 6:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_445");
            default:
                Singleton<LogManager>.Instance.LogError("Load Faild benefit : " + benefitId);
                return "ERROR";
        }
    }
}
