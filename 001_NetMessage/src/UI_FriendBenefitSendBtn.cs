/*
 * Benefit send button that labels itself with localized text picked by benefit id and removes
 * itself when clicked. Draw looks the label up on every call. An unknown id logs the group and id
 * and yields ERROR, and the button then calls Destroy(false); the rest of that Draw call still
 * runs. The group value is used only in that error message.
 */
using UnityEngine;

public class UI_FriendBenefitSendBtn : Gui2ImgBtn
{
    private string _strBenefit;

    private long _uId;

    private int _groupId;

    private int _nBenifitId;

    private int _nBenefitGroup;

    public UI_FriendBenefitSendBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, long uId, int benefitGroup, int benefitId)
        : base(parent, "ios_btn_friend_benefit_normal", "ios_btn_friend_benefit_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        _uId = uId;
        _groupId = benefitGroup;
        _nBenefitGroup = benefitGroup;
        _nBenifitId = benefitId;
    }

    public override void Draw(Material mat)
    {
        _strBenefit = GetStringBenefit(_nBenefitGroup, _nBenifitId);
        // ToUpper makes the check match ERROR in any letter case, so a text reading Error would
        // also remove the button.
        if (_strBenefit.ToUpper().Equals("ERROR"))
        {
            Destroy(false);
        }
        base.Draw(mat);
        float sCALE = TextureMgr.Instance.SCALE;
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

    private string GetStringBenefit(int benefitGroup, int benefitId)
    {
        // Only benefitId picks the key; ids 1 to 6 map to six keys that differ from the receive
        // button's keys.
        switch (benefitId)
        {
            case 1:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_440");
            case 2:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_441");
            case 3:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_436");
            case 4:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_437");
            case 5:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_438");
            case 6:
                return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_439");
            default:
                Singleton<LogManager>.Instance.LogError("Load Faild benefit : " + benefitGroup + "/" + benefitId);
                return "ERROR";
        }
    }
}
