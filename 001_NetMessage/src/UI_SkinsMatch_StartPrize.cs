/*
 * Shows the intro overlay for a skins match hole: the reward image, the reward money icon and the
 * stacked prize, all filled by init on enter. OnUpdate watches the canvas group's alpha, which
 * this class never sets. Once the alpha has risen above zero and then returned to exactly zero,
 * the overlay pops itself and starts tee-off for the current player. The back button is swallowed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_SkinsMatch_StartPrize : UIBase
{
    public CanvasGroup mCanvasGroup;

    public UIText mPrize;

    public Image mTopIcon;
    public Image mBottomIcon;

    bool isAniStart = false;

    public override void OnEnter()
    {
        base.OnEnter();

        // Set Data

        init();
    }

    public override bool OnBackButton()
    {
        return true;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // The two-step check means an overlay that opens at alpha 0 is not closed at once. The
        // alpha must first be seen above zero before a return to zero counts as the end.
        if (isAniStart == false && mCanvasGroup.alpha > 0.0f)
        {
            isAniStart = true;
        }

        if (isAniStart == true && mCanvasGroup.alpha == 0.0f)
        {
            isAniStart = false;

            UIManager.Instance.Pop<UI_SkinsMatch_StartPrize>(true);
            CPlayerManager.CurPlayerInstance().StartTeeOff();
        }
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public void init()
    {
        GambleMatchRoundData matchdata = Singleton<GambleMatchManager>.Instance.GetCompetitionData(Singleton<GambleMatchManager>.Instance.SelectRound.Index);
        GambleMatchSkinsRewardData reward = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithIDX(matchdata.Index);

        mTopIcon.sprite = UIManager.GetSprite(string.Format("SkinsMatch/{0}", matchdata.m_strImgReward));
        mBottomIcon.sprite = UIManager.GetSkinsMoneySprite(reward.mRewardType);

        // 상금
        mPrize.text = Singleton<GambleMatchManager>.Instance.StackHoleReward.ToString();
    }
}
