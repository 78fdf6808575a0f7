/// <summary>
/// Button for one sponsor entry. When clicked, it opens the contract screen if neither the grade
/// flag nor the credit flag is set, and otherwise opens the condition-lack popup with both flags.
/// It writes its data into SponsorManager.mCurInfo both when it is built and when it is clicked.
/// </summary>
public class UI_SponsorContractInfoBtn : Gui2ImgBtn
{
    NetMessage.SPONSOR2_LIST mData;

    bool mIsLackGrade;
    bool mIsLackCredit;

    public UI_SponsorContractInfoBtn(GuiControl parent, NetMessage.SPONSOR2_LIST data, bool isLackGrade, bool isLackCredit, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "sponsor_contract_btn", "sponsor_contract_btn", alignOpt, marginx, marginy)
    {
        mData = data;

        mIsLackGrade = isLackGrade;
        mIsLackCredit = isLackCredit;

        // Because this is set at construction, with several buttons mCurInfo holds the last one
        // built until one is clicked.
        Singleton<SponsorManager>.Instance.mCurInfo = data;
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);

        float scale = TextureMgr.Instance.SCALE;
    }

    public override void ClickAction()
    {
        // Sponsor Condition...
        Singleton<SponsorManager>.Instance.mCurInfo = mData;
        // mCurInfo was reset to this button's data just above, because UI_SponsorPopup reads
        // mCurInfo.grade when it is built.
        if (!mIsLackGrade && !mIsLackCredit)
        {
            new UI_SponsorContractBG(mData);
        }
        else
        {
            new UI_SponsorPopupBG(mData, mIsLackGrade, mIsLackCredit, SponsorPopupType.SPONSOR_POPUP_SPONSOR_CONDITION_LACK);
        }

        base.ClickAction();
    }
}
