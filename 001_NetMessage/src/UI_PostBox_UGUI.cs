/*
 * Drives a popup mailbox screen with four mail-list tabs and one compose tab. Tab, page and typed
 * text live in this object, while list data lives in PostManager and the friend and gift selection
 * in FriendManager and InAppGiftManager. Switching a list tab or page only sends a request through
 * CNetwork. The lists are drawn by the public SetOpenMailBox, which reads m_CurrentTap, so the tab
 * must be set before it runs. The compose tab is built directly from the selected friend and
 * chosen gift, and profile images are fetched by attaching one-shot handlers to
 * HubProfileTexMgr.mHubCallback before each request.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;
using UnityEngine.Events;
using UnityEngine.UI;

// Mark : UI_PostBox_UGUI
public class UI_PostBox_UGUI : UIBase
{
    /// <summary>
    /// Shared by all instances. When true, the next InitTab keeps FriendManager.SelectData and
    /// mGiftData instead of clearing them, and InitTab then sets it back to false. It is set by
    /// Initalize when a friend was chosen elsewhere, by OnReflesh when UI_PlayerInfo is open, and
    /// by TabReset.
    /// </summary>
    private static bool m_IsReset = false;

    /// <summary>
    /// Values index m_Toggle and m_TabUIObject, so their order must match those arrays; MAX is the
    /// array size and is never a valid tab.
    /// </summary>
    public enum ePostBoxTabType
    {
        Reward = 0,
        System,
        General_Recv,
        General_Sent,
        SendMail,
        MAX,
    }
    /// <summary>
    /// Not reset by OnEnter. Initalize overwrites it only for the compose cases, so otherwise the
    /// previous value stays.
    /// </summary>
    private ePostBoxTabType m_CurrentTap;

    /// <summary>
    /// Gift chosen for the compose tab; null means a plain message. It is cleared by InitTab unless
    /// m_IsReset is set, by SetSendMail when the gift feature is inactive, and by OnExit.
    /// </summary>
    public InAppData mGiftData;
    /// <summary>
    /// When true, the receive-all button on the Reward and System tabs stays disabled even if mail
    /// remains. It is set through SetIsAllReceiveTrue and cleared by Initalize and by switching to
    /// those tabs.
    /// </summary>
    private bool mIsAllReceive = false;

    public MailListScrollViewController mRewardListScrollView = null;
    public UIText mRewardNotMail = null;
	public UIText mRewardMailCnt = null;
	public UIText mRewardPageCnt = null;
	public Button mRewardAllReceiveBtn = null;

    public MailListScrollViewController mSystemListScrollView = null;
    public UIText mSystemNotMail = null;
    public UIText mSystemMailCnt = null;
	public UIText mSystemPageCnt = null;
	public Button mSystemAllReceiveBtn = null;

    public MailListScrollViewController mGeneralRecvListScrollView = null;
    public UIText mGeneralRecvNotMail = null;
    public UIText mGeneralRecvMailCnt = null;
	public UIText mGeneralRecvPageCnt = null;
	public Button mGeneralRecvAllDeleteBtn = null;

    public MailListScrollViewController mGeneralSentListScrollView = null;
    public UIText mGeneralSentNotMail = null;
    public UIText mGeneralSentMailCnt = null;
	public UIText mGeneralSentPageCnt = null;
	public Button mGeneralSentAllDeleteBtn = null;

    /// <summary>
    /// Both arrays hold one entry per tab, indexed by ePostBoxTabType.
    /// </summary>
    public Toggle[] m_Toggle = new Toggle[(int)ePostBoxTabType.MAX];
    public GameObject[] m_TabUIObject = new GameObject[(int)ePostBoxTabType.MAX];

    public InputField m_InputName = null;
    public InputField m_InputContent = null;
    public UIText mContentCnt = null;
    public RawImage mProfile = null;
    public Image mCountry = null;
    public Image mIcon = null;
    public UIText mName = null;
    public Image mGradeBg = null;
    public Image mGrade = null;
    public UIText mLevel = null;

    public GameObject mSelectedGiftObj = null;
    public Image mSelectedGiftIcon = null;
    public UIText mSelectedGiftCnt = null;
    public UIText mSelectedGiftPrice = null;

    public GameObject mGiftStarBtn = null;
    public GameObject mGiftGpBnt = null;

    /// <summary>
    /// Message text kept while the user visits the friend list, the gift popup or the ID check.
    /// SetSendMail writes it back into m_InputContent.
    /// </summary>
    private string mSavedContent;

    public FriendListScrollViewController m_FriendListScrollView = null;
    public Dropdown mDropdown = null;
    public GameObject mFriendSelectPopup = null;
    public GameObject mGiftSelectPopup = null;

    public GameObject m_GiftWarningObj = null;
    public GameObject m_GiftWarningCN = null;
    public Toggle m_StarToggle = null;
    public Toggle m_GpToggle = null;
    public PostBoxGiftScrollViewController m_GiftScrollView = null;

    /// <summary>
    /// Working copy of the friend dictionary's values, sorted in place and handed to the friend
    /// list view.
    /// </summary>
    private List<FriendData> mFriendDataList = new List<FriendData>();

    /// <summary>
    /// Category shown in the gift popup; OnGiftStarBtn and OnGiftGpBtn skip reloading when it
    /// already matches.
    /// </summary>
    private InAppData.eCategory m_GiftCurrentType = InAppData.eCategory.CATEGORY_SP;

    /// <summary>
    /// Page used when a tab is requested. The paging buttons step from
    /// PostManager.Instance.mCurPage instead and copy the result here.
    /// </summary>
    private int mCurPage = 0;

    public ToolTipControl mItemExBubble = null;
    /// <summary>
    /// Set by OnUpdate on each mouse press: false when that press closed an open bubble, true
    /// otherwise.
    /// </summary>
    public bool mUsableBubble = false;
    public int mBubblePostId = 0;

    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }

    public ePostBoxTabType CurrentTab
    {
        get
        {
            return m_CurrentTap;
        }
    }

    /// <summary>
    /// Back closes the friend popup first, then the gift popup, and only when neither is open falls
    /// through to the base handling. Returning true reports the press as handled.
    /// </summary>
    public override bool OnBackButton()
    {
        if (mFriendSelectPopup.activeSelf == true)
        {
            mFriendSelectPopup.SetActive(false);
        }
        else if (mGiftSelectPopup.activeSelf == true)
        {
            mGiftSelectPopup.SetActive(false);
        }
        else
        {
            return base.OnBackButton();
        }

        return true;
    }

    /// <summary>
    /// Requests in-app data, starts at page 0 and picks the tab through Initalize. The tab contents
    /// are built only when InitTab runs, as it does from OnReflesh.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();

        CNetwork.Instance.GAME_REQ_INAPP_DB_INFO(null);

        mCurPage = 0;

        Initalize();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // Any press while the bubble is visible hides it and clears mUsableBubble. Any other press
        // sets it, so the flag tells whether the latest press closed a bubble.
        if (Input.GetMouseButtonDown(0))
        {
            if (mItemExBubble != null && mItemExBubble.gameObject.activeSelf == true)
            {
                mUsableBubble = false;
                mItemExBubble.gameObject.SetActive(false);
            }
            else
            {
                mUsableBubble = true;
            }
        }
    }

    /// <summary>
    /// Releases the bubble and drops every shared selection this screen set, including
    /// PostManager's reference to it, so a later opening starts with no friend or gift chosen. It
    /// then asks for the short mail summary.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();

        DeleteBubble();

        mGiftData = null;

        InAppGiftManager.Instance.mFriendData = null;
        FriendManager.Instance.SelectDataForPresent = null;
        FriendManager.Instance.SelectDataForMsg = null;
        PostManager.Instance.mPostBox = null;

        CNetwork.Instance.GAME_REQ_TINY_MAILINFO();
    }

    /// <summary>
    /// Re-registers with PostManager, closes both popups and chooses the page before rebuilding the
    /// current tab. After a delete the page comes from DeleteMailPageCheck, and the delete flag is
    /// consumed so only one refresh uses it; otherwise the page comes from MailMaxPageCheck.
    /// </summary>
    public override void OnReflesh()
    {
        base.OnReflesh();

        PostManager.Instance.mPostBox = this;

        UI_PlayerInfo ui = UIManager.Instance.GetUIBase<UI_PlayerInfo>();
        // An open UI_PlayerInfo makes this refresh keep the current friend and gift selection.
        if (ui != null)
        {
            m_IsReset = true;
        }

        mFriendSelectPopup.SetActive(false);
        mGiftSelectPopup.SetActive(false);

        if (PostManager.Instance.mIsDelete == true)
        {
            PostManager.Instance.mIsDelete = false;
            mCurPage = PostManager.Instance.DeleteMailPageCheck();
        }
        else
        {
            mCurPage = PostManager.Instance.MailMaxPageCheck();
        }
        
        InitTab(m_CurrentTap);
    }

    /// <summary>
    /// Decides the starting tab. A friend picked elsewhere for a gift or a message becomes
    /// FriendManager.SelectData, forces the compose tab and sets m_IsReset so the following InitTab
    /// keeps it. The gift check comes first, so when both are set the gift target wins.
    /// mGiftTapSelect also forces the compose tab and is consumed.
    /// </summary>
    protected void Initalize()
    {
        bool isSendGift = (FriendManager.Instance.SelectDataForPresent != null);
        bool isSendMsg = (FriendManager.Instance.SelectDataForMsg != null);

        PostManager.Instance.mPostBox = this;

        PostManager.Instance.mIsDelete = false;

        mIsAllReceive = false;
        mSavedContent = string.Empty;
        if (PostManager.Instance.mGiftTapSelect == true)
        {
            m_CurrentTap = ePostBoxTabType.SendMail;
            PostManager.Instance.mGiftTapSelect = false;
        }

        if (isSendGift == true)
        {
            m_IsReset = true;
            FriendManager.Instance.SelectData = FriendManager.Instance.SelectDataForPresent;
            m_CurrentTap = ePostBoxTabType.SendMail;
        }
        else if (isSendMsg == true)
        {
            m_IsReset = true;
            FriendManager.Instance.SelectData = FriendManager.Instance.SelectDataForMsg;
            m_CurrentTap = ePostBoxTabType.SendMail;
        }
    }

    /// <summary>
    /// Makes type current and shows only its panel. List tabs send a request for mCurPage and draw
    /// nothing yet, while the compose tab is built at once. The selection is cleared first unless
    /// m_IsReset was set, and the flag is always reset at the end, so it protects only one call.
    /// </summary>
    public void InitTab(ePostBoxTabType type)
    {
        // Set before the toggle below is turned on, so an On...Tab handler reached through that
        // toggle returns early instead of calling InitTab again.
        m_CurrentTap = type;
        if (m_IsReset == false)
        {
            FriendManager.Instance.SelectData = null;
            mGiftData = null;
        }

        for (int i = 0; i < m_TabUIObject.Length; i++)
        {
            m_TabUIObject[i].SetActive(false);
        }

        m_TabUIObject[(int)type].SetActive(true);

        switch (type)
        {
            case ePostBoxTabType.Reward:
                CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(mCurPage, NetMessage.eMAILBOX_TYPE.ANNOUNCEMENT);
                break;
            case ePostBoxTabType.System:
                CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(mCurPage, NetMessage.eMAILBOX_TYPE.PERSONAL);
                break;
            case ePostBoxTabType.General_Recv:
                CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(mCurPage, NetMessage.eMAILBOX_TYPE.USER_PAGE);
                break;
            case ePostBoxTabType.General_Sent:
                // Sent mail has its own request; the other three list tabs share
                // GAME_REQ_OPEN_MAILBOX and differ only by mailbox type.
                CNetwork.Instance.GAME_REQ_SEND_MAIL_INFO(mCurPage);
                break;
            case ePostBoxTabType.SendMail:
                SetSendMail();
                break;
        }

        m_Toggle[(int)type].isOn = true;
        m_IsReset = false;
        // Replaces the item bubble with a fresh hidden one for the new tab.
        ResetBubble();
    }

    /// <summary>
    /// Draws the list of whichever tab is current from data PostManager already holds. Call it only
    /// after m_CurrentTap names the tab that data was requested for.
    /// </summary>
    public void SetOpenMailBox()
    {
        switch (m_CurrentTap)
        {
            case ePostBoxTabType.Reward:
                SetRewardMail();
                break;
            case ePostBoxTabType.System:
                SetSystemMail();
                break;
            case ePostBoxTabType.General_Recv:
                SetGeneralRecvMail();
                break;
            case ePostBoxTabType.General_Sent:
                SetGeneralSentMail();
                break;
            case ePostBoxTabType.SendMail:
                SetSendMail();
                break;
        }
    }

    /// <summary>
    /// Clicking the tab already shown does nothing; otherwise the receive-all lock is lifted and
    /// paging restarts at page 0.
    /// </summary>
    public void OnRewardBtnTab()
    {
        if (m_CurrentTap == ePostBoxTabType.Reward)
            return;

        mIsAllReceive  = false;
        mCurPage = 0;
        InitTab(ePostBoxTabType.Reward);
    }

    public void OnSystemTab()
    {
        if (m_CurrentTap == ePostBoxTabType.System)
            return;

        mIsAllReceive = false;
        mCurPage = 0;
        InitTab(ePostBoxTabType.System);
    }

    /// <summary>
    /// mIsAllReceive is left as is here, because the friend mail tabs never read it.
    /// </summary>
    public void OnGeneralRecvTab()
    {
        if (m_CurrentTap == ePostBoxTabType.General_Recv)
            return;

        mCurPage = 0;
        InitTab(ePostBoxTabType.General_Recv);
    }

    public void OnGeneralSentTab()
    {
        if (m_CurrentTap == ePostBoxTabType.General_Sent)
            return;

        mCurPage = 0;
        InitTab(ePostBoxTabType.General_Sent);
    }

    /// <summary>
    /// Switching to the compose tab keeps mCurPage, since that tab does not use it.
    /// </summary>
    public void OnSendMailTab()
    {
        if (m_CurrentTap == ePostBoxTabType.SendMail)
            return;

        InitTab(ePostBoxTabType.SendMail);
    }

    /// <summary>
    /// Both gift tab handlers only switch to the compose tab; choosing a gift category happens in
    /// OnGiftStarBtn and OnGiftGpBtn.
    /// </summary>
    public void OnGiftSelectSpTab()
    {
        if (m_CurrentTap == ePostBoxTabType.SendMail)
            return;

        InitTab(ePostBoxTabType.SendMail);
    }

    public void OnGiftSeleectGpTab()
    {
        if (m_CurrentTap == ePostBoxTabType.SendMail)
            return;

        InitTab(ePostBoxTabType.SendMail);
    }

    public void SetIsAllReceiveTrue()
    {
        mIsAllReceive = true;
    }

    // mark : 보상우편
    private void SetRewardMail()
    {
        // Binds the reward list and shows the empty notice when the list has no entries. The count
        // text comes from mCurTabAllPostCnt, not from the list length. The receive-all button is
        // enabled only when mIsAllReceive is false and that count is above 0, so 5 mails after a
        // receive-all still leave it disabled.
        mRewardListScrollView.Data = PostManager.Instance.mRewardPostList;
        mRewardListScrollView.ReLoadData(false);

        if (PostManager.Instance.mRewardPostList.Count == 0)
        {
            mRewardNotMail.gameObject.SetActive(true);
        }
        else
            mRewardNotMail.gameObject.SetActive(false);

        mRewardMailCnt.text = PostManager.Instance.mCurTabAllPostCnt.ToString();
        mRewardPageCnt.text = PostManager.Instance.GetPageString(m_CurrentTap);

        if (mIsAllReceive == false && PostManager.Instance.mCurTabAllPostCnt > 0)
        {
            mRewardAllReceiveBtn.interactable = true;
        }
        else
            mRewardAllReceiveBtn.interactable = false;
    }

    // Mark : 시스템우편
    private void SetSystemMail()
    {
        // Same steps as SetRewardMail, using the system list and its own widgets.
        mSystemListScrollView.Data = PostManager.Instance.mSystemPostList;
        mSystemListScrollView.ReLoadData(false);

        if (PostManager.Instance.mSystemPostList.Count == 0)
        {
            mSystemNotMail.gameObject.SetActive(true);
        }
        else
            mSystemNotMail.gameObject.SetActive(false);

        mSystemMailCnt.text = PostManager.Instance.mCurTabAllPostCnt.ToString();
        mSystemPageCnt.text = PostManager.Instance.GetPageString(m_CurrentTap);

        if (mIsAllReceive == false && PostManager.Instance.mCurTabAllPostCnt > 0)
        {
            mSystemAllReceiveBtn.interactable = true;
        }
        else
            mSystemAllReceiveBtn.interactable = false;

    }

    // Mark : 지인우편수신
    private void SetGeneralRecvMail()
    {
        // Collects each post's Uid so profile images can be requested; no request is sent when the
        // page is empty.
        List<long> lstUID = new List<long>();
        foreach (Post post in PostManager.Instance.mGeneralReceivePostList)
        {
            lstUID.Add(post.Uid);
        }

        mGeneralRecvListScrollView.Data = PostManager.Instance.mGeneralReceivePostList;
        mGeneralRecvListScrollView.ReLoadData(false);

        if (lstUID.Count > 0)
        {
            GetProfile(lstUID, ePostBoxTabType.General_Recv);
        }

        if (PostManager.Instance.mGeneralReceivePostList.Count == 0)
        {
            mGeneralRecvNotMail.gameObject.SetActive(true);
        }
        else
            mGeneralRecvNotMail.gameObject.SetActive(false);

        // Shown as the total over a fixed 99, for example "12/99".
        mGeneralRecvMailCnt.text = string.Format("{0}/{1}", PostManager.Instance.mCurTabAllPostCnt, 99);
		mGeneralRecvPageCnt.text = PostManager.Instance.GetPageString(m_CurrentTap);

        // Delete-all depends only on the total count; mIsAllReceive plays no part here.
        if (PostManager.Instance.mCurTabAllPostCnt > 0)
        {
            mGeneralRecvAllDeleteBtn.interactable = true;
        }
        else
            mGeneralRecvAllDeleteBtn.interactable = false;
        
    }

    // Mark : 지인우편발신
    private void SetGeneralSentMail()
    {
        // Same steps as SetGeneralRecvMail, applied to sent mail, its list view and
        // RcvHubProfile_SentMail.
        List<long> lstUID = new List<long>();
        foreach (Post post in PostManager.Instance.mGeneralSentPostList)
        {
            lstUID.Add(post.Uid);
        }

        mGeneralSentListScrollView.Data = PostManager.Instance.mGeneralSentPostList;
        mGeneralSentListScrollView.ReLoadData(false);

        if (lstUID.Count > 0)
        {
            GetProfile(lstUID, ePostBoxTabType.General_Sent);
        }

        if (PostManager.Instance.mGeneralSentPostList.Count == 0)
        {
            mGeneralSentNotMail.gameObject.SetActive(true);
        }
        else
            mGeneralSentNotMail.gameObject.SetActive(false);

        // The denominator here is a fixed 30, for example "4/30".
        mGeneralSentMailCnt.text = string.Format("{0}/{1}", PostManager.Instance.mCurTabAllPostCnt, 30);
		mGeneralSentPageCnt.text = PostManager.Instance.GetPageString(m_CurrentTap);

        if (PostManager.Instance.mCurTabAllPostCnt > 0)
        {
            mGeneralSentAllDeleteBtn.interactable = true;
        }
        else
            mGeneralSentAllDeleteBtn.interactable = false;
    }

    /// <summary>
    /// Attaches the handler for type before sending the request, so the reply finds it subscribed.
    /// Any other tab value attaches nothing but still sends the request, and an empty list sends
    /// nothing.
    /// </summary>
    public void GetProfile(List<long> lstUID, ePostBoxTabType type)
    {
        if (lstUID.Count > 0)
        {
            if (type == ePostBoxTabType.General_Recv)
                HubProfileTexMgr.Instance.mHubCallback += RcvHubProfile_RecvMail;
            else if (type == ePostBoxTabType.General_Sent)
                HubProfileTexMgr.Instance.mHubCallback += RcvHubProfile_SentMail;
            HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
        }
    }

    /// <summary>
    /// Detaches itself first, so one request leads to one handling. Only cells currently under the
    /// list view whose mUid is among the returned uids are updated, using the URL and country the
    /// manager now holds.
    /// </summary>
    public void RcvHubProfile_RecvMail(List<long> uids)
    {
        HubProfileTexMgr.Instance.mHubCallback -= RcvHubProfile_RecvMail;

        MailListCellview[] mailList = mGeneralRecvListScrollView.GetComponentsInChildren<MailListCellview>();
        for (int idx = 0; idx < mailList.Length; idx++)
        {
            if (uids.Contains(mailList[idx].mUid) == true)
            {
                mailList[idx].SetProfile(HubProfileTexMgr.Instance.GetUrl(mailList[idx].mUid), HubProfileTexMgr.Instance.GetCountry(mailList[idx].mUid));
            }
        }
    }

    /// <summary>
    /// Mirror of RcvHubProfile_RecvMail, applied to the sent list.
    /// </summary>
    public void RcvHubProfile_SentMail(List<long> uids)
    {
        HubProfileTexMgr.Instance.mHubCallback -= RcvHubProfile_SentMail;

        MailListCellview[] mailList = mGeneralSentListScrollView.GetComponentsInChildren<MailListCellview>();
        for (int idx = 0; idx < mailList.Length; idx++)
        {
            if (uids.Contains(mailList[idx].mUid) == true)
            {
                mailList[idx].SetProfile(HubProfileTexMgr.Instance.GetUrl(mailList[idx].mUid), HubProfileTexMgr.Instance.GetCountry(mailList[idx].mUid));
            }
        }
    }

    // mark : 쪽지보내기
    private void SetSendMail()
    {
        // Builds the compose tab from mGiftData and FriendManager.SelectData. The gift buttons
        // show only while the gift feature is active for the post box, and an inactive feature
        // drops any chosen gift.
        bool isOpen = InAppGiftManager.Instance.IsActive(InAppGiftData.ButtonType.POST_BOX);
        mGiftStarBtn.SetActive(isOpen);
        mGiftGpBnt.SetActive(isOpen);

        if (isOpen == false)
        {
            mGiftData = null;
        }

        if (mGiftData != null)
        {
            mSelectedGiftObj.SetActive(true);

            Sprite giftIcon = null;

            // When CheckMoneyLimit passes for the server country and language, the two currency
            // categories get their own sprites and anything else uses the item texture. When it
            // fails, every gift uses the item texture.
            if (FlagLimitMgr.Instance.CheckMoneyLimit(ConnectMgr.Instance.m_strGameServerCountry, LocalizedMgr.Instance.LocalIndex) == true)
            {
                if (mGiftData._itemCategory == InAppData.eCategory.CATEGORY_SP)
                {
                    giftIcon = UIManager.GetSprite("Item/ios_img_paidsp2");
                }
                else if (mGiftData._itemCategory == InAppData.eCategory.CATEGORY_GP)
                {
                    giftIcon = UIManager.GetSprite("Item/ios_img_paidgp2");
                }
                else
                {
                    giftIcon = UIManager.GetSprite(string.Format("Item/{0}", gsString.GetItemTextureName(mGiftData._nItemId)));
                }
            }
            else
            {
                giftIcon = UIManager.GetSprite(string.Format("Item/{0}", gsString.GetItemTextureName(mGiftData._nItemId)));
            }
           
            mSelectedGiftIcon.sprite = giftIcon;

            // The gift count is the sum of _nPlusCount over all entries, so entries of 1000 and
            // 500 show "1,500" in a culture that groups digits with commas.
            int itemCnt = 0;
            for (int idx = 0; idx < mGiftData._lstPlusItem.Count; idx++)
            {
                itemCnt += mGiftData._lstPlusItem[idx]._nPlusCount;
            }

            mSelectedGiftCnt.text = string.Format("{0:n0}", itemCnt);

            string cur = string.Empty;
            string text = string.Empty;
            // Only the formatted price text is shown.
            InAppManager.Instance.GetPrice(mGiftData, out text, out cur);

            mSelectedGiftPrice.gameObject.SetActive(true);
            mSelectedGiftPrice.text = text;

            // Hands the chosen friend to InAppGiftManager, because OnSendBtn refuses a gift
            // purchase while that field is null.
            if (FriendManager.Instance.SelectData != null)
                InAppGiftManager.Instance.mFriendData = FriendManager.Instance.SelectData;
        }
        else
        {
            mSelectedGiftObj.SetActive(false);
            mSelectedGiftPrice.gameObject.SetActive(false);
        }

        if (FriendManager.Instance.SelectData != null)
        {
            FriendData oFriend = FriendManager.Instance.SelectData;

            m_InputName.text = oFriend.strUserNick;

            // Shows a cached picture at once if a URL is known, and still requests a fresh profile
            // below. RcvSendMailHubProfile reloads the picture when that reply arrives.
            string strProfileUrl = HubProfileTexMgr.Instance.GetUrl(oFriend.uid);
            if (string.IsNullOrEmpty(strProfileUrl) == false)
            {
                mProfile.gameObject.SetActive(true);
                UIManager.Instance.LoadWWWTexture(strProfileUrl, mProfile);
            }
            else
                mProfile.gameObject.SetActive(false);

            List<long> lstUID = new List<long>();
            lstUID.Add(oFriend.uid);
            GetSendMailProfile(lstUID);

            mCountry.gameObject.SetActive(true);
            mCountry.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(oFriend.strNatinalCode));

            // An icon id of 0 hides the icon image.
            if (oFriend.m_nIconId != 0)
            {
                mIcon.gameObject.SetActive(true);
                mIcon.sprite = UIManager.GetIcon(oFriend.m_nIconId);
            }
            else
                mIcon.gameObject.SetActive(false);

            mName.text = oFriend.strUserNick;

            mGradeBg.gameObject.SetActive(true);
            mGradeBg.sprite = UIManager.Instance.GetUserGradeBgSprite(oFriend.eGrade);
            mGrade.sprite = UIManager.Instance.GetUserGradeSprite(oFriend.eGrade);

            mLevel.text = string.Format("{0}{1}", LocalizedMgr.Instance.GetLocalText("SOURCECODE_136"), oFriend.nUserLevel);
        }
        else
        {
            // With no friend selected, the gift has no recipient.
            InAppGiftManager.Instance.mFriendData = null;

            // A nickname left in PostManager by another screen is shown and checked with the
            // server, then cleared so it is used only once.
            if (PostManager.Instance.mSendMailNick != string.Empty)
            {
                m_InputName.text = PostManager.Instance.mSendMailNick;
                CNetwork.Instance.GAME_REQ_CHECK_LOGINID(PostManager.Instance.mSendMailNick);
                PostManager.Instance.mSendMailNick = string.Empty;
            }
            else
                m_InputName.text = string.Empty;

            mProfile.gameObject.SetActive(false);

            mCountry.gameObject.SetActive(false);
            mIcon.gameObject.SetActive(false);
            mName.text = string.Empty;
            mGradeBg.gameObject.SetActive(false);
            mLevel.text = string.Empty;

            // Typed text is kept only when a gift is chosen; a plain message with no recipient
            // starts empty.
            if (mGiftData == null)
            {
                mSavedContent = string.Empty;
            }
        }

        // Writing the saved text back restores whatever was typed before a popup or an ID check.
        m_InputContent.text = mSavedContent;

        SetContentCnt();
    }

    /// <summary>
    /// Shows the text length over the input's limit, for example "12/200".
    /// </summary>
    public void SetContentCnt()
    {
        mContentCnt.text = string.Format("{0}/{1}", m_InputContent.text.Length, m_InputContent.characterLimit);
    }

    /// <summary>
    /// Opens the friend picker with every friend from FriendManager. The six options are three
    /// keys, each ascending and then descending, and their order must match the branches in
    /// FriendListSortChange.
    /// </summary>
    private void FriendList()
    {
        mFriendSelectPopup.SetActive(true);

        Dictionary<long, FriendData> friend = FriendManager.Instance.GetMyFriends;

        mFriendDataList.Clear();
        foreach (KeyValuePair<long, FriendData> data in friend)
        {
            mFriendDataList.Add(data.Value);
        }

        Sprite up = UIManager.GetSprite("Friend/ios_invite_sorting_image_02");
        Sprite down = UIManager.GetSprite("Friend/ios_invite_sorting_image_03");
        List<Dropdown.OptionData> dataList = new List<Dropdown.OptionData>();
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_ID"), up));
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_ID"), down));
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_Level"), up));
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_Level"), down));
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_Last_Login"), up));
        dataList.Add(new Dropdown.OptionData(LocalizedMgr.Instance.GetLocalText("Friends_List_Sort_Last_Login"), down));

        mDropdown.options = dataList;
        mDropdown.onValueChanged.AddListener(FriendListSortChange);

        // PlayerPrefs.GetInt returns 0 for a missing key; zero, negative and out-of-range values
        // all fall back to option 0.
        int nCacheNum = PlayerPrefs.GetInt("PostBoxFriendListSortNum");
        if (nCacheNum <= 0 || nCacheNum >= dataList.Count)
        {
            nCacheNum = 0;
        }

        mDropdown.value = nCacheNum;
        // Called directly because setting value to the option already selected does not raise
        // onValueChanged, which would leave the list unsorted.
        FriendListSortChange(nCacheNum);
    }

    /// <summary>
    /// Sorts the working list for option idx: 0 and 1 by nickname, 2 and 3 by level, 4 and 5 by
    /// connection. It then rebinds the list view, saves idx for the next opening and scrolls to the
    /// top. An unknown idx leaves the order unchanged but is still rebound and saved.
    /// </summary>
    private void FriendListSortChange(int idx)
    {
        if (idx == 0)
        {
            mFriendDataList.Sort((FriendData p1, FriendData p2) => { return p1.strUserNick.CompareTo(p2.strUserNick); });
        }
        else if(idx == 1)
        {
            mFriendDataList.Sort((FriendData p1, FriendData p2) => { return p2.strUserNick.CompareTo(p1.strUserNick); });
        }
        else if (idx == 2)
        {
            mFriendDataList.Sort((FriendData p1, FriendData p2) => { return p1.nUserLevel.CompareTo(p2.nUserLevel); });
        }
        else if (idx == 3)
        {
            mFriendDataList.Sort((FriendData p1, FriendData p2) => { return p2.nUserLevel.CompareTo(p1.nUserLevel); });
        }
        else if (idx == 4)
        {
            mFriendDataList.Sort(LastConnectTimeSortASC);
        }
        else if (idx == 5)
        {
            mFriendDataList.Sort(LastConnectTimeSortDESC);
        }

        m_FriendListScrollView.ScrollView.MessageObj = base.gameObject;
        m_FriendListScrollView.Data = mFriendDataList;
        m_FriendListScrollView.ReLoadData(false);
        PlayerPrefs.SetInt("PostBoxFriendListSortNum", idx);

        // 1.0 is the top of a vertical ScrollRect.
        m_FriendListScrollView.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
    }

    /// <summary>
    /// Connected friends come first. Among friends with the same connected flag, the larger
    /// LastConnectTime comes first, and equal times compare as 0.
    /// </summary>
    private int LastConnectTimeSortASC(FriendData x, FriendData y)
    {
        if (x.connected == true && y.connected == false)
        {
            return -1;
        }
        if (y.connected == true && x.connected == false)
        {
            return 1;
        }

        if (x.LastConnectTime < y.LastConnectTime)
        {
            return 1;
        }
        else if (x.LastConnectTime > y.LastConnectTime)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Exact reverse of LastConnectTimeSortASC: connected friends come last and the smaller
    /// LastConnectTime comes first.
    /// </summary>
    private int LastConnectTimeSortDESC(FriendData x, FriendData y)
    {
        if (x.connected == true && y.connected == false)
        {
            return 1;
        }
        if (y.connected == true && x.connected == false)
        {
            return -1;
        }

        if (x.LastConnectTime < y.LastConnectTime)
        {
            return -1;
        }
        else if (x.LastConnectTime > y.LastConnectTime)
        {
            return 1;
        }

        return 0;
    }

    public void OnFriendListExitBnt()
    {
        mFriendSelectPopup.SetActive(false);
    }

    /// <summary>
    /// Opens the gift picker on category type: it turns on the matching toggle, tells InAppManager
    /// and the gift view the category, and reloads. The warning depends first on the game country
    /// being "CN" and then on the Korean locale; any other combination shows none.
    /// </summary>
    private void InitGiftShop(InAppData.eCategory type)
    {
        mGiftSelectPopup.SetActive(true);

        if (type == InAppData.eCategory.CATEGORY_SP)
        {
            m_StarToggle.isOn = true;
        }
        else if (type == InAppData.eCategory.CATEGORY_GP)
        {
            m_GpToggle.isOn = true;
        }

        InAppManager.Instance.CurCategory = type;
        m_GiftCurrentType = type;

        m_GiftScrollView.Category = m_GiftCurrentType;
        m_GiftScrollView.ReLoadData(true);

        if (string.Equals(GambleMatchManager.Instance.MyCountry, "CN") == true)
        {
            m_GiftWarningObj.SetActive(false);
            m_GiftWarningCN.SetActive(true);
        }
        else
        {
            if (LocalizedMgr.Instance.LocalIndex == LocalizedIndex.LocalIndex_KOR)
            {
                m_GiftWarningObj.SetActive(true);
            }
            else
            {
                m_GiftWarningObj.SetActive(false);
            }
            m_GiftWarningCN.SetActive(false);
        }
    }
    
    public void OnGiftShopExitBtn()
    {
        mGiftSelectPopup.SetActive(false);
    }

    public void OnWarning()
    {
        // The link is read from localized text, so it can differ by language.
        Application.OpenURL(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1935"));
    }

    /// <summary>
    /// Static entry for other screens: it keeps the current selection through the next InitTab,
    /// then asks UIManager to refresh.
    /// </summary>
    public static void TabReset()
    {
        m_IsReset = true;
        UIManager.Instance.OnReflesh();
    }

    /// <summary>
    /// Maps the current tab to a server mailbox type. Both friend tabs use USER_PAGE, and the
    /// compose tab falls back to ANNOUNCEMENT.
    /// </summary>
    public NetMessage.eMAILBOX_TYPE GetMailBoxType()
    {
        NetMessage.eMAILBOX_TYPE type = NetMessage.eMAILBOX_TYPE.ANNOUNCEMENT;
        if (m_CurrentTap == ePostBoxTabType.Reward)
        {
            type = NetMessage.eMAILBOX_TYPE.ANNOUNCEMENT;
        }
        else if (m_CurrentTap == ePostBoxTabType.System)
        {
            type = NetMessage.eMAILBOX_TYPE.PERSONAL;
        }
        else if(m_CurrentTap == ePostBoxTabType.General_Recv)
        {
            type = NetMessage.eMAILBOX_TYPE.USER_PAGE;
        }
        else if(m_CurrentTap == ePostBoxTabType.General_Sent)
        {
            type = NetMessage.eMAILBOX_TYPE.USER_PAGE;
        }

        return type;        
    }

    /// <summary>
    /// Steps back from PostManager's page, not from mCurPage, and does nothing at page 0. Only the
    /// list tabs send a request.
    /// </summary>
    public void OnPrevPageBtn()
    {
        int page = PostManager.Instance.mCurPage - 1;

        if (page < 0)
            return;
        switch (m_CurrentTap)
        {
            case ePostBoxTabType.Reward:
                mCurPage = page;
				CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
                break;
            case ePostBoxTabType.System:
                mCurPage = page;
                CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
                break;
            case ePostBoxTabType.General_Recv:
                mCurPage = page;
                CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
				break;
			case ePostBoxTabType.General_Sent:
                mCurPage = page;
                CNetwork.Instance.GAME_REQ_SEND_MAIL_INFO(page);
				break;
        }
    }

    /// <summary>
    /// CurTabMaxPage is exclusive: with 3 pages numbered 0 to 2, pressing next on page 2 gives 3,
    /// and nothing is sent.
    /// </summary>
    public void OnNextPageBtn()
    {
        int page = PostManager.Instance.mCurPage + 1;
        int maxPage = PostManager.Instance.CurTabMaxPage();

        if (page >= maxPage)
            return;

        switch (m_CurrentTap)
        {
            case ePostBoxTabType.Reward:
                mCurPage = page;
				CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
                break;
            case ePostBoxTabType.System:
                mCurPage = page;
				CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
                break;
            case ePostBoxTabType.General_Recv:
                mCurPage = page;
				CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(page, GetMailBoxType());
				break;
			case ePostBoxTabType.General_Sent:
                mCurPage = page;
				CNetwork.Instance.GAME_REQ_SEND_MAIL_INFO(page);
				break;
        }
    }

    /// <summary>
    /// Restarts both page counters at 0, then asks the server to receive every mail of the current
    /// mailbox type.
    /// </summary>
    public void OnReceiveAllGoodsBtn()
    {
        mCurPage = 0;
        PostManager.Instance.mCurPage = 0;

        CNetwork.Instance.GAME_REQ_RECV_ALL_MAIL_MONEY(GetMailBoxType());
    }

    /// <summary>
    /// Resets both page counters and asks for confirmation with the text for the current friend
    /// tab, defaulting to the received-mail text. DeleteAllOK runs on yes.
    /// </summary>
    public void OnDeleteAllBtn()
    {
        mCurPage = 0;
        PostManager.Instance.mCurPage = 0;

        string message = LocalizedMgr.Instance.GetLocalText("Mailbox_User_Recv_All_Delete");
        if(m_CurrentTap == ePostBoxTabType.General_Recv)
        {
            message = LocalizedMgr.Instance.GetLocalText("Mailbox_User_Recv_All_Delete");
        }
        else if (m_CurrentTap == ePostBoxTabType.General_Sent)
        {
            message = LocalizedMgr.Instance.GetLocalText("Mailbox_User_Send_All_Delete");
        }

        UIManager.Instance.OnYesNo(message, string.Empty, ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH, ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH, DeleteAllOK, null);
    }

    /// <summary>
    /// Sends 0 for received mail and 1 for sent mail; other tabs send nothing.
    /// </summary>
    private void DeleteAllOK()
    {
        int type=0;
        if (m_CurrentTap == ePostBoxTabType.General_Recv)
        {
            type = 0;
        }
        else if (m_CurrentTap == ePostBoxTabType.General_Sent)
        {
            type = 1;
        }
        else
            return;

        CNetwork.Instance.GAME_REQ_DELETE_MAIL_ALL(type);
    }

    /// <summary>
    /// Stores the typed nickname in PostManager, keeps the message text and starts the ID check.
    /// </summary>
    public void OnIDCheckBtn()
    {
        PostManager.Instance.SetNick(m_InputName.text);
        mSavedContent = m_InputContent.text;
        PostManager.Instance.IdCheck();
    }

    public void OnSelectFriendBtn()
    {
        mSavedContent = m_InputContent.text;
        FriendList();
    }

    /// <summary>
    /// The nickname comes from the label SetSendMail fills, not from the input field. With a gift,
    /// the purchase runs only when InAppGiftManager has a recipient, after which the screen
    /// refreshes; otherwise an error box appears. Without a gift, PostManager sends the message
    /// with the nickname and content set here. The saved text is cleared in every case.
    /// </summary>
    public void OnSendBtn()
    {
        PostManager.Instance.SetNick(mName.text);

        PostManager.Instance.SetContent(m_InputContent.text);

        if (mGiftData != null)
        {
            if (InAppGiftManager.Instance.mFriendData == null)
            {
                CUtil.Instance.CreateMessageBoxOK(LocalizedMgr.Instance.GetLocalText("Mailbox_ID_Error"), ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH);
            }
            else
            {
                InAppManager.Instance.BuyItem(mGiftData._nShopId, true);
                OnReflesh();
            }
        }
        else
        {
            PostManager.Instance.SendMail();
        }
        
        mSavedContent = string.Empty;
    }

    public void OnFriendListBnt()
    {
        OnReflesh();
    }

    public void OnGiftPopupOpenStar()
    {
        // Saves the message text first so SetSendMail can restore it afterwards.
        mSavedContent = m_InputContent.text;

        InitGiftShop(InAppData.eCategory.CATEGORY_SP);
    }

    public void OnGiftPopupOpenGP()
    {
        mSavedContent = m_InputContent.text;

        InitGiftShop(InAppData.eCategory.CATEGORY_GP);
    }

    public void OnGiftStarBtn()
    {
        // Skips reloading when the star category is already shown.
        if(m_GiftCurrentType == InAppData.eCategory.CATEGORY_SP)
        {
            return;
        }


        InitGiftShop(InAppData.eCategory.CATEGORY_SP);
    }

    public void OnGiftGpBtn()
    {
        if (m_GiftCurrentType == InAppData.eCategory.CATEGORY_GP)
        {
            return;
        }

        InitGiftShop(InAppData.eCategory.CATEGORY_GP);
    }

    /// <summary>
    /// Always ends with a new hidden bubble. DeleteBubble nulls the field, so the prefab is loaded
    /// and instantiated on every call.
    /// </summary>
    public void ResetBubble()
    {
        DeleteBubble();

        if (mItemExBubble == null)
        {
            string path = "UIPrefab/Common/ItemExBubble";
            GameObject obj = ResourceLoader.Load(path) as GameObject;
            GameObject clone = GameObject.Instantiate<GameObject>(obj);
            mItemExBubble = clone.GetComponent<ToolTipControl>();

            mItemExBubble.gameObject.SetActive(false);
        }
    }

    public void DeleteBubble()
    {
        // Destroys the bubble's object and clears the field, so ResetBubble will make a new one.
        if (mItemExBubble != null)
        {
            GameObject.Destroy(mItemExBubble.gameObject);
            mItemExBubble = null;
        }
    }

    /// <summary>
    /// Like GetProfile, but for the compose tab's single recipient.
    /// </summary>
    public void GetSendMailProfile(List<long> lstUID)
    {
        if (lstUID.Count > 0)
        {
            HubProfileTexMgr.Instance.mHubCallback += RcvSendMailHubProfile;
            HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
        }
    }

    /// <summary>
    /// Detaches itself first. If the selection was cleared meanwhile, the reply is ignored, and
    /// only a uid equal to the selected friend's updates the picture.
    /// </summary>
    public void RcvSendMailHubProfile(List<long> uids)
    {
        HubProfileTexMgr.Instance.mHubCallback -= RcvSendMailHubProfile;

        FriendData tempData = FriendManager.Instance.SelectData;
        if (tempData == null)
        {
            return;
        }

        foreach (long uid in uids)
        {
            if (uid == tempData.uid)
            {
                string strProfileUrl = HubProfileTexMgr.Instance.GetUrl(uid);
                if (string.IsNullOrEmpty(strProfileUrl) == false)
                {
                    mProfile.gameObject.SetActive(true);
                    UIManager.Instance.LoadWWWTexture(strProfileUrl, mProfile);
                }
                else
                    mProfile.gameObject.SetActive(false);
            }
        }
    }
}
