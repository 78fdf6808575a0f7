using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using static ConstEHeader;

public class UI_Friend_UGUI : UIBase
{
    public enum eTabType
    {
        FriendList = 0,
        FriendPresent,
        FriendAdd,
        ReciveRequest,
        FriendInvite,
        MAX,
    }
    eTabType m_CurrentTap;
    public Toggle[] m_Toggle = new Toggle[(int)eTabType.MAX];
    public GameObject[] m_TabUIObject = new GameObject[(int)eTabType.MAX];
    [SerializeField]
    public TabFriendList mTab_FriendList;
    [System.Serializable]
    public class TabFriendList
    {
        public FriendListScrollView mScrollView;
        public UIText mEmpty;
        public UIText mFriendCnt;
        public Dropdown mDropdown;
        public List<FriendData> mFriendList = new List<FriendData>();
    }
    [SerializeField]
    public TabFriendPresent mTab_FriendPresent;
    [System.Serializable]
    public class TabFriendPresent
    {
        public FriendPresentScrollView mScrollView;
        public UIText mEmpty;
        public UIText mPresentCnt;
        public Button mAllGetBtn;
    }
    [SerializeField]
    public TabFriendAdd mTab_FriendAdd;
    [System.Serializable]
    public class TabFriendAdd
    {
        public RecommendFriendScrollViewController m_ScrollViewController;
        public InputField m_InputField;
        public UIText m_Empty;
        public Dropdown mDropdown;
        public List<FriendData> mFriendList = new List<FriendData>();
    }
    [SerializeField]
    public TabRecvRequest mTab_RecvRequest;
    [System.Serializable]
    public class TabRecvRequest
    {
        public RequestFriendScrollView m_RequestFriendController;
        public UIText m_Empty;
    }
    [SerializeField]
    public TabFriendInvite mTab_FriendInvite;
    [System.Serializable]
    public class TabFriendInvite
    {
        public enum eTabType
        {
            FaceBook = 0,
            HIVE,
            SNS,
            MAX = 3
        }
        private const int MAX_REWARD_ITEM = 4;
        public eTabType m_CurruntTap;
        public GameObject[] m_TabTypeObj = new GameObject[(int)eTabType.MAX];
        public Toggle[] m_Toggle = new Toggle[(int)eTabType.MAX];
        public GameInviteRewardItem[] m_RewardItems = new GameInviteRewardItem[MAX_REWARD_ITEM];
        public GameObject m_RewardObj;
        public UIText m_FriendInviteCount;
        public Image m_RewardImage;
        public UIText m_RewardActive;
        public UIText m_Explanation;
        public GameObject m_Login;
        public GameObject m_Logout;
        public UIText m_FaceBookRewardText;
        public GameInviteScrollViewController m_FacebookGameInviteScrollViewController;
        public UIText m_FaceBookEmpty;
        public GameInviteScrollViewController m_HiveGameInviteScrollViewController;
        public UIText m_HiveEmpty;
        public GameObject m_HiveCafe;
        public void InitTab(eTabType tabType)
        {
            for (int i = 0; i < m_TabTypeObj.Length; ++i)
            {
                m_TabTypeObj[i].SetActive(false);
            }
            m_TabTypeObj[(int)tabType].SetActive(true);
            switch (tabType)
            {
                case eTabType.FaceBook:
                    ///? 페이스북 , 하이브 , SNS 로  이미지를 바꾸길 요청 하셨음
                    m_RewardImage.sprite = UIManager.GetSprite("Friend/ios_invite_facebook_img");
                    m_RewardImage.SetNativeSize();
                    m_RewardImage.rectTransform.localScale = new Vector3(0.55f, 0.55f, 1f);
                    m_Explanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2327", true);
                    m_FaceBookRewardText.gameObject.SetActive(true);

                    bool isAuthrize = Singleton<LoginData>.Instance.IsFacebookAuthrize();
                    m_Login.SetActive(isAuthrize);
                    m_Logout.SetActive(!isAuthrize);
                    m_RewardObj.SetActive(isAuthrize);
                    m_FacebookGameInviteScrollViewController.m_ScrollViewType = GameInviteScrollViewController.eScrollViewType.FACEBOOK;
                    m_FacebookGameInviteScrollViewController.Data = Singleton<FriendManager>.Instance.GetFacebookFriendList();
                    m_FacebookGameInviteScrollViewController.ReLoadData(false);
                    if (m_FacebookGameInviteScrollViewController.Data.Count == 0)
                        m_FaceBookEmpty.gameObject.SetActive(true);
                    else
                        m_FaceBookEmpty.gameObject.SetActive(false);
                    m_FriendInviteCount.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2311", true), m_FacebookGameInviteScrollViewController.Data.Count);///? 페이스북 친구와 게임하기!
                    break;
                case eTabType.HIVE:
                    ///? 페이스북 , 하이브 , SNS 로  이미지를 바꾸길 요청 하셨음
                    m_RewardImage.sprite = UIManager.GetSprite("Item/ios_img_invite_tip_02");
                    m_RewardImage.SetNativeSize();
                    m_RewardImage.rectTransform.localScale = Vector3.one;
                    m_Explanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2321", true);
                   m_FaceBookRewardText.gameObject.SetActive(false);

                    m_RewardObj.SetActive(true);
                    m_HiveGameInviteScrollViewController.m_ScrollViewType = GameInviteScrollViewController.eScrollViewType.HIVE;
                    m_HiveGameInviteScrollViewController.Data = Singleton<FriendManager>.Instance.GetHubFriendList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB).FindAll(rx => rx.bGolfstarUser == false);
                    m_HiveGameInviteScrollViewController.ReLoadData(false);
                    if (m_HiveGameInviteScrollViewController.Data.Count == 0)
                        m_HiveEmpty.gameObject.SetActive(true);
                    else
                        m_HiveEmpty.gameObject.SetActive(false);
                    m_FriendInviteCount.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2319"), Singleton<CommunityMgr>.Instance.BasicInviteCnt);
                    break;
                case eTabType.SNS:
                    m_RewardObj.SetActive(true);
                    break;
            }

            m_Toggle[(int)tabType].isOn = true;
            m_CurruntTap = tabType;
            SetRewardItem();
        }
        public void SetRewardItem()
        {
            CommunityData data = Singleton<CommunityMgr>.Instance.GetCommunityData(CommunityData.eEVENTVIEW_KEY.FRIENDGAME);
            List<CommunityData.sRewardContainer> rewardList = data.Rewards;
            List<CommunityData.sRewardContainer> FBrewardList = data.FBRewards;
            switch(m_CurruntTap)
            {
                case eTabType.FaceBook:
                    if(Singleton<CommunityMgr>.Instance.FaceBookActive == true)
                    {
                        for (int i = 0; i < m_RewardItems.Length; ++i)
                        {
                            if (i < FBrewardList.Count)
                            {
                                m_RewardItems[i].SetItem(FBrewardList[i].mIsRewardRecv, FBrewardList[i]);
                                m_RewardItems[i].gameObject.SetActive(true);
                            }
                            else
                                m_RewardItems[i].gameObject.SetActive(false);
                        }
                        m_RewardActive.gameObject.SetActive(false);
                    }
                    else
                    {
                        foreach (var rewardItem in m_RewardItems)
                            rewardItem.gameObject.SetActive(false);
                        m_RewardActive.gameObject.SetActive(true);
                    }
                    break;
                case eTabType.HIVE:
                    if(Singleton<CommunityMgr>.Instance.HiveActive == true)
                    {
                        for (int i = 0; i < m_RewardItems.Length; ++i)
                        {
                            if(i < rewardList.Count)
                            {
                                bool isRewardRecv = false;
                                if (rewardList[i].nInviteCount <= Singleton<CommunityMgr>.Instance.BasicInviteCnt)
                                    isRewardRecv = true;
                                m_RewardItems[i].SetItem(isRewardRecv, rewardList[i]);
                                m_RewardItems[i].gameObject.SetActive(true);
                            }
                            else
                                m_RewardItems[i].gameObject.SetActive(false);
                        }
                        m_RewardActive.gameObject.SetActive(false);
                    }
                    else
                    {
                        foreach (var rewardItem in m_RewardItems)
                            rewardItem.gameObject.SetActive(false);
                        m_RewardActive.gameObject.SetActive(true);
                    }
                    break;
            }
        }
    }
#region 친구 요청
    private void InitFriendAdd()
    {
        Sprite iconSprite = UIManager.GetSprite("Friend/ios_invite_sorting_image_01");
        List<Dropdown.OptionData> mOption = new List<Dropdown.OptionData>();
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Add_Condition_Level"), iconSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Add_Condition_Grade"), iconSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Add_Condition_Language"), iconSprite));
        mTab_FriendAdd.mDropdown.options = mOption;
        mTab_FriendAdd.mDropdown.onValueChanged.AddListener(FriendAddSortChange);
        int cursorting = PlayerPrefs.GetInt("FriendAddSortNum");
        if (cursorting <= 0 || cursorting >= mOption.Count)
            cursorting = 0;
        mCurSortType = (NetMessage.eFRIEND_RECOMMEND_TYPE)cursorting;
        mTab_FriendAdd.mDropdown.value = cursorting;
        if(cursorting == 0)
            FriendAddSortChange(cursorting);
    }

    public void OnSearch()
    {
        if (Singleton<FriendManager>.Instance.GetMyFriends.Count >= 99)
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_285"), null, EHTYPE.EHT_OK_1);
            return;
        }
        Singleton<LogManager>.Instance.LogUnity("Find to Friend");
        if (string.IsNullOrEmpty(mTab_FriendAdd.m_InputField.text))
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_521"), null, EHTYPE.EHT_OK_1);
            return;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(mTab_FriendAdd.m_InputField.text);
    }

    void FriendAddSortChange(int idx)
    {
        if (idx <= 0)
            idx = 0;
        if (idx >= 3)
            idx = 2;
        mCurSortType = (NetMessage.eFRIEND_RECOMMEND_TYPE)idx;
        PlayerPrefs.SetInt("FriendAddSortNum", idx);
        if (mCurSortType == NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_LEVEL)
        {
            mTab_FriendAdd.mFriendList = Singleton<FriendManager>.Instance.GetRecommendFriends_Level.Values.ToList();
        }
        else if (mCurSortType == NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_GRADE)
        {
            mTab_FriendAdd.mFriendList = Singleton<FriendManager>.Instance.GetRecommendFriends_Grade.Values.ToList();
        }
        else if (mCurSortType == NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_LANG)
        {
            mTab_FriendAdd.mFriendList = Singleton<FriendManager>.Instance.GetRecommendFriends_Language.Values.ToList();
        }
        
        mTab_FriendAdd.m_ScrollViewController.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f; 
        mTab_FriendAdd.m_ScrollViewController.ScrollView.MessageObj = gameObject;
        mTab_FriendAdd.m_ScrollViewController.Data = mTab_FriendAdd.mFriendList;
        mTab_FriendAdd.m_ScrollViewController.ReLoadData(false);

        if (mTab_FriendAdd.m_ScrollViewController.Data.Count == 0)
            mTab_FriendAdd.m_Empty.gameObject.SetActive(true);
        else
            mTab_FriendAdd.m_Empty.gameObject.SetActive(false);
    }

    List<FriendData> FriendAddList(int idx)
    {
        List<FriendData> list = new List<FriendData>();
        var tempList = Singleton<FriendManager>.Instance.GetRecommendFriends;
        List<FriendData> values = tempList.Values.ToList<FriendData>();
        for (int i = 0; i < values.Count; ++i)
        {
            if (idx == (int)NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_LEVEL)
            {
                if (values[i].nUserLevel >= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level - 5 && values[i].nUserLevel <= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level + 5)
                    list.Add(values[i]);
            }
            else if (idx == (int)NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_GRADE)
            {
                if (values[i].eGrade == Singleton<RoomManager>.Instance.MyPlayer.GetGrade())
                    list.Add(values[i]);
            }
            else if (idx == (int)NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_LANG)
            {
                if (values[i].strNatinalCode == Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode)
                    list.Add(values[i]);
            }
        }
        return list;
    }
#endregion
#region 게임 초대
    void InitGameInvite()
    {
        mTab_FriendInvite.InitTab(mTab_FriendInvite.m_CurruntTap);
    }

    public void OnToggleFaceBook()
    {
        if (mTab_FriendInvite.m_CurruntTap == TabFriendInvite.eTabType.FaceBook)
            return;

        mTab_FriendInvite.InitTab(TabFriendInvite.eTabType.FaceBook);
    }

    public void OnToggleHive()
    {
        if (mTab_FriendInvite.m_CurruntTap == TabFriendInvite.eTabType.HIVE)
            return;
        mTab_FriendInvite.InitTab(TabFriendInvite.eTabType.HIVE);
    }

    public void OnToggleSNS()
    {
        if (mTab_FriendInvite.m_CurruntTap == TabFriendInvite.eTabType.SNS)
            return;
        mTab_FriendInvite.InitTab(TabFriendInvite.eTabType.SNS);
    }


    public void OnFBLogin()
    {
        if (Singleton<LoginData>.Instance.IsFacebookAuthrize())
            return;

        // 페이스북 로그인 기능 호출
        HUB2.FBLogin(FBLoginCallback);
    }

    //페이스북 로긴 callback함수
    void FBLoginCallback()
    {
        SendFaceBookRewardItem();
    }

    void SendFaceBookRewardItem()
    {
        int cnt = Singleton<FriendManager>.Instance.GetFacebookFriendList().Count;
        Singleton<CNetwork>.Instance.GAME_REQ_FACEBOOK_FRIEND_REWARD(cnt);
    }

    public void OnFBFriendInvite()
    {
        if (Singleton<LoginData>.Instance.IsFacebookAuthrize())
            HUB2.FBFriendInvite();
    }

    public void OnFBWallWrite()
    {
        if (Singleton<LoginData>.Instance.IsFacebookAuthrize())
            HUB2.FBSocialShare();
    }

    public void OnHUBCafe()
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin() == false)
            HUB2.RequestShowDialog("club/board");
    }

    void OnFBFriendListCallback()
    {
        mTab_FriendInvite.m_FacebookGameInviteScrollViewController.Data = Singleton<FriendManager>.Instance.GetHubFriendList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK);
        mTab_FriendInvite.m_FacebookGameInviteScrollViewController.ReLoadData(false);
    }
#endregion
#region 친구 리스트
    public void InitFriendList()
    {
        if (!Singleton<FriendManager>.Instance.mIsUpdateFriendListOnly)
        {
            mCurFriendList = Singleton<FriendManager>.Instance.GetMyFriends.Values.ToList();
        }
        else
        {
            Singleton<FriendManager>.Instance.mIsUpdateFriendListOnly = false;
            mCurFriendList = mTab_FriendList.mScrollView.Data;
            mTab_FriendList.mScrollView.ReLoadData(false);
            return;
        }

        mTab_FriendList.mFriendCnt.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Count"), mCurFriendList.Count, "99");

        Sprite normalSprite = UIManager.GetSprite("Friend/ios_invite_sorting_image_02");
        Sprite reverseSprite = UIManager.GetSprite("Friend/ios_invite_sorting_image_03");
        List<Dropdown.OptionData> mOption = new List<Dropdown.OptionData>();
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_ID"), normalSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_ID"), reverseSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_Level"), normalSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_Level"), reverseSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_Last_Login"), normalSprite));
        mOption.Add(new Dropdown.OptionData(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_List_Sort_Last_Login"), reverseSprite));

        mTab_FriendList.mFriendList = mCurFriendList;
        mTab_FriendList.mDropdown.options = mOption;
        mTab_FriendList.mDropdown.onValueChanged.AddListener(FriendListSortChange);
        int cursorting = PlayerPrefs.GetInt("FriendListSortNum");
        if (cursorting <= 0 || cursorting >= mOption.Count)
            cursorting = 0;
        mTab_FriendList.mDropdown.value = cursorting;
        FriendListSortChange(cursorting);
    }

    void FriendListSortChange(int idx)
    {
        if (idx == 0)
        {
            mTab_FriendList.mFriendList.Sort(delegate (FriendData p1, FriendData p2)
            {
                return p1.strUserNick.CompareTo(p2.strUserNick);
            });
        }
        else if (idx == 1)
        {
            mTab_FriendList.mFriendList.Sort(delegate (FriendData p1, FriendData p2)
            {
                return p2.strUserNick.CompareTo(p1.strUserNick);
            });
        }
        else if (idx == 2)
        {
            mTab_FriendList.mFriendList.Sort(delegate (FriendData p1, FriendData p2)
            {
                return p1.nUserLevel.CompareTo(p2.nUserLevel);
            });
        }
        else if (idx == 3)
        {
            mTab_FriendList.mFriendList.Sort(delegate (FriendData p1, FriendData p2)
            {
                return p2.nUserLevel.CompareTo(p1.nUserLevel);
            });
        }
        else if (idx == 4)
        {
            mTab_FriendList.mFriendList.Sort(LastConnectTimeSortASC);
        }
        else if (idx == 5)
        {
            mTab_FriendList.mFriendList.Sort(LastConnectTimeSortDESC);
        }

        if (mCurFriendList.Count == 0)
            mTab_FriendList.mEmpty.gameObject.SetActive(true);
        else
            mTab_FriendList.mEmpty.gameObject.SetActive(false);

        mTab_FriendList.mScrollView.ScrollView.MessageObj = gameObject;
        mTab_FriendList.mScrollView.Data = mTab_FriendList.mFriendList;
        mTab_FriendList.mScrollView.ReLoadData(false);
        PlayerPrefs.SetInt("FriendListSortNum", idx);
        if (Singleton<FriendManager>.Instance.mSendingGiftFriendData != null)
        {
            Singleton<FriendManager>.Instance.mSendingGiftFriendData = null;
        }
        else
        {
            mTab_FriendList.mScrollView.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
        }
    }

    int LastConnectTimeSortASC(FriendData x, FriendData y)
    {
        if (x.connected == true && y.connected == true)
            return 0;
        if (x.connected == true)
            return -1;
        if (y.connected == true)
            return 1;
        else
        {
            if (x.LastConnectTime < y.LastConnectTime)
                return 1;
            else if (x.LastConnectTime > y.LastConnectTime)
                return -1;
            else
                return 0;
        }
    }
    int LastConnectTimeSortDESC(FriendData x,FriendData y)
    {
        if (x.connected == true && y.connected == true)
            return 0;
        if (x.connected == true)
            return 1;
        if (y.connected == true)
            return -1;
        else
        {
            if (x.LastConnectTime < y.LastConnectTime)
                return -1;
            else if (x.LastConnectTime > y.LastConnectTime)
                return 1;
            else
                return 0;
        }
    }
    #endregion
    #region 친구 선물
    public void InitFriendPresent()
    {
        mTab_FriendPresent.mPresentCnt.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Gift_Count"), Singleton<FriendManager>.Instance.mRecvDailyGiftCnt, "99");

        if (mTab_FriendPresent.mScrollView.ScrollView == null)
            return;

        mTab_FriendPresent.mScrollView.ScrollView.MessageObj = gameObject;
        mTab_FriendPresent.mScrollView.Data = Singleton<FriendManager>.Instance.GetPresentFriends.Values.ToList();
        mTab_FriendPresent.mScrollView.ReLoadData(false);

        if (mTab_FriendPresent.mScrollView.Data.Count == 0)
        {
            if (Singleton<FriendManager>.Instance.mRecvDailyGiftCnt >= 99)
                mTab_FriendPresent.mEmpty.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Gift_Max");
            else
                mTab_FriendPresent.mEmpty.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Gift_Blank");
            
            mTab_FriendPresent.mEmpty.gameObject.SetActive(true);
            mTab_FriendPresent.mAllGetBtn.interactable = false;
        }
        else
        {
            mTab_FriendPresent.mEmpty.gameObject.SetActive(false);
            mTab_FriendPresent.mAllGetBtn.interactable = true;
        }
    }

    public void OnGetAll()
    {
        if(Singleton<FriendManager>.Instance.GetPresentFriends.Count > 0)
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_GIFT_GET(0, true);
    }
    #endregion
    #region 친구 요청
    void InitRequestFriend()
    {
        mTab_RecvRequest.m_RequestFriendController.ScrollView.MessageObj = gameObject;
        mTab_RecvRequest.m_RequestFriendController.Data = Singleton<FriendManager>.Instance.GetRecvFriends.Values.ToList();
        mTab_RecvRequest.m_RequestFriendController.ReLoadData(false);

        if (mTab_RecvRequest.m_RequestFriendController.Data.Count == 0)
            mTab_RecvRequest.m_Empty.gameObject.SetActive(true);
        else
            mTab_RecvRequest.m_Empty.gameObject.SetActive(false);
    }
    #endregion

    public GameObject mPresentNewMark, mRequestNewMark;

    #region 콜백 함수
    public override bool IsPopup { get { return true; } }
    public override void OnEnter()
    {
        base.OnEnter();
        Initalize();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
    #endregion

    protected void Initalize()
    {
        if (mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.SNS] != null)
            mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.SNS].gameObject.SetActive(false);

        mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.FaceBook].gameObject.SetActive(Singleton<CommunityMgr>.Instance.FaceBookActive);
        mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.HIVE].gameObject.SetActive(Singleton<CommunityMgr>.Instance.HiveActive);

        if (Singleton<CommunityMgr>.Instance.FaceBookActive && EnableFaceBook())
        {
            if (Singleton<LoginData>.Instance.IsFacebookAuthrize() == false)
                HUB2.FBIsAuthorize();
            else
                SendFaceBookRewardItem();
        }
        else
        {
            if (mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.FaceBook] != null)
                mTab_FriendInvite.m_Toggle[(int)TabFriendInvite.eTabType.FaceBook].gameObject.SetActive(false);
            mTab_FriendInvite.m_CurruntTap = TabFriendInvite.eTabType.HIVE;
        }
        
        InitTab(m_CurrentTap);
        
    }
    
    public void InitTab(eTabType type)
    {
        mPresentNewMark.SetActive(Singleton<FriendManager>.Instance.GetPresentFriends.Count > 0 ? true : false);
        mRequestNewMark.SetActive(Singleton<FriendManager>.Instance.GetRecvFriends.Count > 0 ? true : false);
        for (int i = 0; i < m_TabUIObject.Length; ++i)
        {
            m_TabUIObject[i].SetActive(false);
        }
        m_TabUIObject[(int)type].SetActive(true);

        switch (type)
        {
            case eTabType.FriendList:                
                InitFriendList();
                break;
            case eTabType.FriendPresent:
                InitFriendPresent();
                break;
            case eTabType.FriendAdd:
                InitFriendAdd();
                break;
            case eTabType.ReciveRequest:
                InitRequestFriend();
                break;
            case eTabType.FriendInvite:
                InitGameInvite();
                break;
        }
        m_Toggle[(int)type].isOn = true;
        m_CurrentTap = type;
    }

    public void OnToggleFriendList()
    {
        if (m_CurrentTap == eTabType.FriendList)
            return;

        InitTab(eTabType.FriendList);
    }

    public void OnToggleFriendPresent()
    {
        if (m_CurrentTap == eTabType.FriendPresent)
            return;

        InitTab(eTabType.FriendPresent);
    }

    public void OnToggleFriendInvite()
    {
        if (m_CurrentTap == eTabType.FriendInvite)
            return;
        InitTab(eTabType.FriendInvite);
    }

    public void OnToggleFriendAdd()
    {
        if (m_CurrentTap == eTabType.FriendAdd)
            return;
        InitTab(eTabType.FriendAdd);
    }

    public void OnToggleReciveRequest()
    {
        if (m_CurrentTap == eTabType.ReciveRequest)
            return;
        InitTab(eTabType.ReciveRequest);
    }

    NetMessage.eFRIEND_RECOMMEND_TYPE mCurSortType = NetMessage.eFRIEND_RECOMMEND_TYPE.RECOMMEND_TYPE_GRADE;

    List<FriendData> mCurFriendList = new List<FriendData>();

    public override void OnReflesh()
    {
        base.OnReflesh();
        InitTab(m_CurrentTap);
    }

    bool EnableFaceBook()
    {
#if UNITY_ANDROID
        if (BuildInfo.IsFaceBookGame() == false && TableManager.useProductAll == false)
            return false;
#elif UNITY_IOS
        if (BuildInfo.IsFaceBookGame() == false)
            return false;
#endif
        string buttonExposureWord = Singleton<LocalizedMgr>.Instance.GetLocalText("Facebook_Friend_Button_Print");
        if (string.IsNullOrEmpty(buttonExposureWord))
            return false;

        return true;
    }
}
