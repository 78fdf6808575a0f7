/*
 * Shows one individual goal as a reward button and lets the player claim it. Init draws the first
 * reward's icon and count and the point threshold. It then compares the threshold with
 * TeamEventManager.mTotalPoint and the goal index with mIndividualGoalIndex to pick one of three
 * looks: claimed, claimable or not reached. BtnClick repeats those checks. A claim sends one
 * network request, and RewardSuccess then switches the button to the claimed look and shows the
 * reward. Any other click opens the detail bubble through TeamEvent.ResetBubble. Init must run
 * before BtnClick, because both read mInfo and mTeamEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamEventIndividualRewardBtn : MonoBehaviour
{
    public Image mBg;
    public GameObject mNewMark;

    public Image mItem;
    public UIText mCnt;
    public UIText mValue;

    public GameObject mReceiveBtn;

    private TeamEvent mTeamEvent;
    private IndividualGoalSet mInfo;

    /// <summary>
    /// This is set once the claim request goes out and is never cleared in this class, so later
    /// clicks on the same button send nothing more.
    /// </summary>
    private bool mIsSend = false;

    public void Init(TeamEvent teamEvent, IndividualGoalSet info)
    {
        mTeamEvent = teamEvent;
        mInfo = info;

        // Only the first reward slot is drawn. The goal's second slot is not shown on the button.
        SetRewardInfo(mItem, mInfo.mRewardType1, mInfo.mRewardValue1);
        // The count shows as x3 for a count of 3.
        mCnt.text = string.Format("{0}{1}", "x", info.mRewardCount1);

        mValue.text = mInfo.mPoint.ToString();

        mNewMark.SetActive(false);
        mReceiveBtn.SetActive(false);

        // For example, with a threshold of 500, a total of 600 and mIndividualGoalIndex 2: goal
        // index 2 is below 3, so it shows as claimed, and index 3 or higher shows the claim button
        // and new mark. With a threshold of 700, the button shows the not-reached look.
        if (mInfo.mPoint <= Singleton<TeamEventManager>.Instance.mTotalPoint)
        {
            if (mInfo.mIndex < Singleton<TeamEventManager>.Instance.mIndividualGoalIndex + 1)
            {
                //받은 상태
                mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_point_00");
            }
            else
            {
                //받을수 있는 상황
                mReceiveBtn.SetActive(true);
                mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_point_01");
                mNewMark.SetActive(true);
            }
        }
        else
        {
            //포인트 부족
            mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_point_02");
        }
    }

    private void SetRewardInfo(Image icon, TeamEventSet.TeamEventRewardType type, int itemId)
    {
        // NONE leaves the sprite as it is. For ITEM and PACKAGE, an id that the managers cannot
        // find also leaves the sprite unchanged.
        if (type == TeamEventSet.TeamEventRewardType.NONE) return;
        if (type == TeamEventSet.TeamEventRewardType.STAR) icon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.STAR);
        else if (type == TeamEventSet.TeamEventRewardType.GP) icon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.GP);
        else if (type == TeamEventSet.TeamEventRewardType.HEART) icon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.HEART);
        else if (type == TeamEventSet.TeamEventRewardType.ITEM)
        {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(itemId);
            if (item != null)
            {
                // Item and package icons both load from the Item/ sprite folder, using the item's
                // image file name.
                icon.sprite = UIManager.GetSprite(string.Format("Item/{0}", item.m_strImageFile));
            }
        }
        else if (type == TeamEventSet.TeamEventRewardType.PACKAGE)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(itemId);
            if (goods != null)
            {
                icon.sprite = UIManager.GetSprite(string.Format("Item/{0}", goods.m_Item.m_strImageFile));
            }
        }
    }

    public void BtnClick()
    {
        if (mInfo.mPoint <= Singleton<TeamEventManager>.Instance.mTotalPoint)
        {
            // Only the goal whose index is exactly one past mIndividualGoalIndex is claimed. Any
            // other reached goal, even one that Init drew as claimable, opens the detail bubble
            // instead.
            if (mInfo.mIndex == Singleton<TeamEventManager>.Instance.mIndividualGoalIndex + 1)
            {
                if (!mIsSend)
                {
                    //받기
                    Singleton<CNetwork>.Instance.GAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD(RewardSuccess);
                    mIsSend = true;
                }
            }
            else
            {
                mTeamEvent.ResetBubble(mInfo.mRewardType1, mInfo.mRewardValue1, transform.position);
            }
        }
        else
        {
            //포인트 부족
            mTeamEvent.ResetBubble(mInfo.mRewardType1, mInfo.mRewardValue1, transform.position);
        }
    }

    /// <summary>
    /// This is the completion callback given to the reward request. It sets the claimed look
    /// directly without calling Init again. For an ITEM reward it opens a pop-up with the item id
    /// and the count.
    /// </summary>
    private void RewardSuccess()
    {
        mBg.sprite = UIManager.GetSprite("TeamEvent/ios_Hidden_point_00");
        mReceiveBtn.SetActive(false);
        mNewMark.SetActive(false);

        if (mInfo.mRewardType1 == TeamEventSet.TeamEventRewardType.ITEM)
        {
            UIManager.Instance.OnItemColorYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_424", false), gs.eREWARD_TYPE.ITEM, mInfo.mRewardValue1, string.Format("x{0}", mInfo.mRewardCount1));
        }
        else if (mInfo.mRewardType1 == TeamEventSet.TeamEventRewardType.PACKAGE)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mInfo.mRewardValue1);
            if (goods != null)
            {
                // If the package's item is a fashion piece, its set ID is looked up; otherwise ID
                // 0 is looked up. A found set gets the set-item pop-up.
                FashionSet fashion = Singleton<FashionSetManager>.Instance.GetSet(goods.m_Item is ItemFashion ? ((ItemFashion)goods.m_Item).m_iSetID : 0);
                if (fashion != null)
                {
                    UIManager.Instance.OnItemColorYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_424", false), gs.eREWARD_TYPE.SET_ITEM, mInfo.mRewardValue1, Singleton<LocalizedMgr>.Instance.GetLocalText("Dmission_Info_Error2", false));
                }
                else
                {
                    // Lucky packs get no pop-up here. Other packages open the package UI.
                    if (Singleton<PackageExpansionManager>.Instance.IsLuckyPack(goods.m_iGoodsID)) return;
                    if (goods != null)
                    {
                        UIManager.Instance.CreatePackageUI(goods, true);
                    }
                }
            }
        }
    }
}
