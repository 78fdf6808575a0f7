/*
 * Drives the pre-match equipment popup. On entry it refreshes five equipped-item slots from
 * inventory, calls the play shop manager's item and ability setup, opens the club tab and fills
 * the cost area for the last game mode. Tab handlers bind one shared scroll view to that tab's
 * sorted play-shop list and light only their own slot, while m_CurrentTap keeps the tab for
 * OnReflesh. OnGameStart routes by play-shop state and game mode to a network request or match
 * entry, then cleans up and pops. OnClose clears shop state and slides the popup out before
 * popping.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Xml.Schema;
using NetMessage;

public class UI_PVPMatch_UGUI : UIBase
{
    /// <summary>
    /// The values double as indices. InitTab uses them to pick from m_Toggle, the select handlers
    /// read m_Toggle[0] to m_Toggle[4] in this same order, and eITEM_TYPE_MAX (5) sizes that array.
    /// </summary>
    public enum eITEM_TYPE
    {
        eITEM_TYPE_CLUB,
        eITEM_TYPE_CLUBBAG,
        eITEM_TYPE_COVER,
        eITEM_TYPE_PIN,
        eITEM_TYPE_BALL,
        eITEM_TYPE_MAX,
    }


    /// <summary>
    /// These are the slot views, one per tab. Each nested class rereads its equipped item from the
    /// inventory manager whenever Init, SetActive or OnChangeItem runs, so what it shows follows
    /// the inventory at the time of that call.
    /// </summary>
    public UI_PVPMatch_Equip_Club m_club;
    public UI_PVPMatch_Equip_ClubBag m_golfbag;
    public UI_PVPMatch_Equip_Cover m_cover;
    public UI_PVPMatch_Equip_Pin m_pin;
    public UI_PVPMatch_Equip_Ball m_ball;

    /// <summary>
    /// All five tabs share this one view. SetScrollView replaces its Data with the chosen tab's
    /// list and reloads it.
    /// </summary>
    public PVPMatchItemScrollViewController m_ItemScrollViewController;
    public UIText m_TextDistance;
    public UIText m_TextControl;
    public UIText m_TextImpact;
    /// <summary>
    /// Shows the PVP streak fee count or the localized SOURCECODE_663 text. Grand champion mode
    /// leaves it unchanged and uses the separate cost area instead.
    /// </summary>
    public UIText m_TextUsingHeart;

    /// <summary>
    /// Holds the tab last opened through InitTab. OnReflesh reopens it, so a refresh keeps the
    /// current tab instead of going back to clubs.
    /// </summary>
    eITEM_TYPE m_CurrentTap = eITEM_TYPE.eITEM_TYPE_CLUB;
    /// <summary>
    /// Found by name in OnEnter and tweened in and out. It is null until OnEnter has run, so
    /// OnClose relies on OnEnter having run first.
    /// </summary>
    GameObject PopupObject;

    /// <summary>
    /// Indexed by eITEM_TYPE. The select handlers assume slot 0 is the club toggle and slot 4 the
    /// ball toggle.
    /// </summary>
    public Toggle[] m_Toggle = new Toggle[(int)eITEM_TYPE.eITEM_TYPE_MAX];

    // -------------------------------------- //
    // 다른 매치에서의 입장 비용 표시기능 추가 
    public GameObject m_BaseCostObj;
    /// <summary>
    /// Grand champion mode hides m_BaseCostObj and shows this object, with an icon and count taken
    /// from the fee table. Every other mode keeps the base cost object and leaves this one hidden.
    /// </summary>
    public GameObject m_CostObj;
    public Image m_CostImage;
    public UIText m_CostText;
    // -------------------------------------- //


    // Use this for initialization
    public override void OnEnter ()
    {
        base.OnEnter();

        // The screen is filled before the slide-in tween below starts.
        Initalize();
		// Requires an active object named EquipPopup. The tween moves it to local Y 0 over 0.5
		// seconds, and OnClose later moves it back to 639.
		PopupObject = GameObject.Find("EquipPopup");
        PopupObject.transform.DOLocalMoveY(0, 0.5f);
    }
	
	// Update is called once per frame
	public override void OnUpdate ()
    {
        base.OnUpdate();
	}

	public override void OnExit()
	{
		base.OnExit();

	}

	/// <summary>
	/// Builds the whole screen from manager state. SetMultiPlayShopItem(true) and SetOpenAbility
	/// are called before InitTab and before the StartStat reads, so both of those steps come after
	/// the manager calls.
	/// </summary>
	protected void Initalize()
	{
        m_club.Init();
        m_golfbag.Init();
        m_cover.Init();
        m_pin.Init();
        m_ball.Init();

        // 등장 아이템 정리
        Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(true);

        // 능력치 업데이트
        Singleton<PlayShopMgr>.Instance.SetOpenAbility();

        // 탭 초기화
        InitTab(eITEM_TYPE.eITEM_TYPE_CLUB);

        // 토글 버튼 초기화
        m_club.SelectBG.gameObject.SetActive(true);
        // Only the club background is lit, matching the club tab opened above. The other four are
        // switched off in case an earlier visit left one lit.
        m_golfbag.SelectBG.gameObject.SetActive(false);
        m_cover.SelectBG.gameObject.SetActive(false);
        m_pin.SelectBG.gameObject.SetActive(false);
        m_ball.SelectBG.gameObject.SetActive(false);

        // 스텟 초기화
        m_TextDistance.text = Singleton<CUnitManager>.Instance.GetDistanceString(Singleton<PlayShopMgr>.Instance.StartStat._nDist, "n1");
        m_TextImpact.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nImpact);
        m_TextControl.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nControl);
        
        // ---------------------------------------------------------------- //
        // -- 소모재료 초기화
        m_BaseCostObj.SetActive(true);
        m_CostObj.SetActive(false);

        if(LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.PVP_STREAK)
        {
            // A fee count of 0 shows the localized SOURCECODE_663 text. Any other count is shown
            // as its number, so a count of 3 reads 3.
            if (Singleton<PVPStreakInfoManager>.Instance.m_FeeCount == 0)
            {
                m_TextUsingHeart.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");
            }
            else
            {
                m_TextUsingHeart.text = Singleton<PVPStreakInfoManager>.Instance.m_FeeCount.ToString();
            }
        }
        else if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.GRAND_CHAMPION)
        {
            m_BaseCostObj.SetActive(false);
            // Fee data comes from the selected championship match: FeeIndex picks the fee record
            // and MatchIndex the round record.
            GrandChampionShipFeeInfo feeInfo = Singleton<GrandChampionShipManager>.Instance.GetFeeInfo(Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch.FeeIndex);
            GRANDCHAMPION_ROUND roundData = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionRound(Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch.MatchIndex);
            // This is the index into the parallel FeeType, FeeValue and FeeCount arrays. With no
            // round record it is 0; a trycount of 2 reads the third entry, so each array must be
            // longer than trycount.
            int index = roundData != null ? roundData.trycount : 0;
            // Fee type 0 hides the icon and shows the localized SOURCECODE_663 text. Any other
            // type shows the item sprite for that type and value, plus the fee count.
            if (feeInfo.FeeType[index] == 0)
            {
                m_CostImage.gameObject.SetActive(false);
                m_CostText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");
            }
            else
            {
                var CurrentSprite = UIManager.GetItemSprite(feeInfo.FeeType[index], feeInfo.FeeValue[index]);
                m_CostImage.gameObject.SetActive(true);
                m_CostImage.sprite = CurrentSprite;
                m_CostText.text = feeInfo.FeeCount[index].ToString();
            }
            // The cost area is made visible in both fee cases, once its contents are set.
            m_CostObj.SetActive(true);
        }
        else
        {
            // Every mode other than PVP streak and grand champion shows the localized
            // SOURCECODE_663 text in the base cost object.
            m_TextUsingHeart.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");
        }
        // ---------------------------------------------------------------- //
    }

    /// <summary>
    /// Setting isOn first can raise the Unity toggle's value-changed event when the value actually
    /// changes. The scroll view is then rebuilt and the tab is remembered for OnReflesh.
    /// </summary>
    public void InitTab(eITEM_TYPE itemType)
    {
        m_Toggle[(int)itemType].isOn = true;
        SetScrollView(itemType);
        m_CurrentTap = itemType;
    }


    /// <summary>
    /// Each case binds the play shop manager's list for that tab, sorts that list in place with
    /// ItemComparer, reloads the view and refreshes the matching slot. eITEM_TYPE_MAX matches no
    /// case and changes nothing.
    /// </summary>
    public void SetScrollView(eITEM_TYPE itemType)
    {
        switch (itemType)
        {
            case eITEM_TYPE.eITEM_TYPE_CLUB:
                m_ItemScrollViewController.Data = Singleton<PlayShopMgr>.Instance._listCurClubItems;
                // The list is sorted after the assignment and before ReLoadData, so the reload
                // comes after the order is final.
                Singleton<PlayShopMgr>.Instance._listCurClubItems.Sort(new ItemComparer());
                m_ItemScrollViewController.ReLoadData();
                m_club.SetActive();
                break;
            case eITEM_TYPE.eITEM_TYPE_CLUBBAG:
                m_ItemScrollViewController.Data = Singleton<PlayShopMgr>.Instance._listCurClubBagItems;
                Singleton<PlayShopMgr>.Instance._listCurClubBagItems.Sort(new ItemComparer());
                m_ItemScrollViewController.ReLoadData();
                m_golfbag.SetActive();
                break;
            case eITEM_TYPE.eITEM_TYPE_COVER:
                m_ItemScrollViewController.Data = Singleton<PlayShopMgr>.Instance._listCurCoverItems;
                Singleton<PlayShopMgr>.Instance._listCurCoverItems.Sort(new ItemComparer());
                m_ItemScrollViewController.ReLoadData();
                m_cover.SetActive();
                break;
            case eITEM_TYPE.eITEM_TYPE_PIN:
                m_ItemScrollViewController.Data = Singleton<PlayShopMgr>.Instance._listCurPinItems;
                Singleton<PlayShopMgr>.Instance._listCurPinItems.Sort(new ItemComparer());
                m_ItemScrollViewController.ReLoadData();
                m_pin.SetActive();
                break;
            case eITEM_TYPE.eITEM_TYPE_BALL:
                m_ItemScrollViewController.Data = Singleton<PlayShopMgr>.Instance._listCurBallItems;
                Singleton<PlayShopMgr>.Instance._listCurBallItems.Sort(new ItemComparer());
                m_ItemScrollViewController.ReLoadData();
                m_ball.SetActive();
                break;
        }
    }

    #region uibase overidde
    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Lighter than Initalize. It calls RefreshPlayShopItemList instead of
    /// SetMultiPlayShopItem(true) and reopens m_CurrentTap rather than the club tab. Slot
    /// backgrounds and the cost area are left as they were; only the current tab's slot is
    /// refreshed, through InitTab.
    /// </summary>
    public override void OnReflesh()
    {
        base.OnReflesh();

        // 등장 아이템 정리
        Singleton<PlayShopMgr>.Instance.RefreshPlayShopItemList();

        // 등장 아이템 능력치 정리
        Singleton<PlayShopMgr>.Instance.SetOpenAbility();

        // 탭 초기화
        InitTab(m_CurrentTap);

        // 스텟 초기화
        m_TextDistance.text = Singleton<CUnitManager>.Instance.GetDistanceString(Singleton<PlayShopMgr>.Instance.StartStat._nDist, "n1");
        m_TextImpact.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nImpact);
        m_TextControl.text = string.Format("{0}%", Singleton<PlayShopMgr>.Instance.StartStat._nControl);
    }
    #endregion

    #region scrollbutton
    /// <summary>
    /// Acts only while its toggle reads on, so a call made while the toggle is off does nothing.
    /// When on, it opens the club tab and lights only the club background. The four handlers below
    /// follow the same pattern with toggles 1 to 4.
    /// </summary>
    public void OnSelectClub()
    {
        if (m_Toggle[0].isOn)
        {
            Singleton<LogManager>.Instance.Log("dev] OnSelectClub()");

            InitTab(eITEM_TYPE.eITEM_TYPE_CLUB);
            m_club.SelectBG.gameObject.SetActive(true);
            m_golfbag.SelectBG.gameObject.SetActive(false);
            m_cover.SelectBG.gameObject.SetActive(false);
            m_pin.SelectBG.gameObject.SetActive(false);
            m_ball.SelectBG.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggle index 1 must be the golf bag toggle, matching eITEM_TYPE_CLUBBAG.
    /// </summary>
    public void OnSelectGolfBag()
    {
        if (m_Toggle[1].isOn)
        {
            Singleton<LogManager>.Instance.Log("dev] OnSelectGolfBag()");

            InitTab(eITEM_TYPE.eITEM_TYPE_CLUBBAG);
            m_club.SelectBG.gameObject.SetActive(false);
            m_golfbag.SelectBG.gameObject.SetActive(true);
            m_cover.SelectBG.gameObject.SetActive(false);
            m_pin.SelectBG.gameObject.SetActive(false);
            m_ball.SelectBG.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggle index 2 must be the cover toggle.
    /// </summary>
    public void OnSelectCover()
    {
        if (m_Toggle[2].isOn)
        {
            Singleton<LogManager>.Instance.Log("dev] OnSelectCover()");

            InitTab(eITEM_TYPE.eITEM_TYPE_COVER);
            m_club.SelectBG.gameObject.SetActive(false);
            m_golfbag.SelectBG.gameObject.SetActive(false);
            m_cover.SelectBG.gameObject.SetActive(true);
            m_pin.SelectBG.gameObject.SetActive(false);
            m_ball.SelectBG.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggle index 3 must be the pin toggle. InitTab refreshes the pin slot through SetScrollView
    /// before its background is lit.
    /// </summary>
    public void OnSelectPin()
    {
        if (m_Toggle[3].isOn)
        {
            Singleton<LogManager>.Instance.Log("dev] OnSelectPin()");

            InitTab(eITEM_TYPE.eITEM_TYPE_PIN);
            m_club.SelectBG.gameObject.SetActive(false);
            m_golfbag.SelectBG.gameObject.SetActive(false);
            m_cover.SelectBG.gameObject.SetActive(false);
            m_pin.SelectBG.gameObject.SetActive(true);
            m_ball.SelectBG.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggle index 4 must be the ball toggle.
    /// </summary>
    public void OnSelectBall()
    {
        if (m_Toggle[4].isOn)
        {
            Singleton<LogManager>.Instance.Log("dev] OnSelectBall()");

            InitTab(eITEM_TYPE.eITEM_TYPE_BALL);
            m_club.SelectBG.gameObject.SetActive(false);
            m_golfbag.SelectBG.gameObject.SetActive(false);
            m_cover.SelectBG.gameObject.SetActive(false);
            m_pin.SelectBG.gameObject.SetActive(false);
            m_ball.SelectBG.gameObject.SetActive(true);
        }
    }
    #endregion

    #region other button
    /// <summary>
    /// Shop state is cleared at once, but the popup is popped only when the 0.3-second slide to
    /// local Y 639 finishes and calls OnDestroy.
    /// </summary>
    public void OnClose()
    {
        // 플레이스샵에 쓰여진 ui 아이템 클리어
        Singleton<PlayShopUIManager>.Instance.ClearShopItemUIs();

        // 상태 정리
        Singleton<PlayShopMgr>.Instance.PlayShop2Root = null;
        Singleton<PlayShopMgr>.Instance.PlayShop2SelectData = null;

        Singleton<PlayShopMgr>.Instance.bStartSingleGame = false;

        PopupObject.transform.DOLocalMoveY(639, 0.3f).OnComplete(OnDestroy);
    }

    /// <summary>
    /// Named like Unity's message, so Unity also calls it when this component's object is
    /// destroyed; it pops only this screen, and only while it is on the UI stack.
    /// </summary>
    public void OnDestroy()
    {
        UIManager.Instance.PopUI(this, false);
    }
    
    /// <summary>
    /// Routes by PrePlayShopState. SINGLE sends a single-game start request with the stored
    /// tournament and round indices, and MULTI dispatches on the last game mode. Any other state
    /// only runs the cleanup below.
    /// </summary>
    public void OnGameStart()
    {
        if (Singleton<PlayShopMgr>.Instance.PrePlayShopState == PlayShopMgr.ePLAYSHOP_STATE.SINGLE)
        {
            Tournament curTournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<PlayShopMgr>.Instance.PreTournamentIndex);
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(Singleton<PlayShopMgr>.Instance.PreTournamentIndex, LobbyActionMgr.Instance.SelectRoundIndex);
        }
        else if (Singleton<PlayShopMgr>.Instance.PrePlayShopState == PlayShopMgr.ePLAYSHOP_STATE.MULTI)
        {
            if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.PVP_STREAK)
            {
                // Having fewer drinks than the streak fee shows a message box and returns early,
                // so the popup stays open and the cleanup below is skipped. Equal counts pass: 3
                // drinks against a fee of 3 enters the match.
                if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < Singleton<PVPStreakInfoManager>.Instance.m_FeeCount))
                {
                    CUtil.Instance.CreateMessageBoxOkClose(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NOT_ENOUGH_DRINK"), "OK", ConstEHeader.EHTYPE.UI_CLOSE, ConstEHeader.EHTYPE.UI_CLOSE);
                    return;
                }
                else
                {
                    CPlayerManager.EnterOneToOneMatch();
                }
            }
            else if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.TOUR)
            {
                // Tour is refused here with only a log line, and the cleanup and pop below still
                // run.
                Singleton<LogManager>.Instance.LogError(" 'Tour' is only for Single GameMode.");
            }
            else if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.WORLD_RANK_MATCH)
            {
                CPlayerManager.EnterWorldRankMulti();
            }
            else if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.BUDDY)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
            }
            else if(LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.CUSTOM_MATCH)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
            }else if( LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.PVP_TOURNAMENT )
            {
                CPlayerManager.EnterPVPTournamentMatch();
            }
            else if(LobbyActionMgr.Instance.mLastPlayGameMode == (int)NetMessage.GAME_TYPE.GRAND_CHAMPION)
            {
                CPlayerManager.EnterGrandChampionShip();
            }
        }

        // Reached on every path except the early return above. PlayShop2Root is destroyed when
        // set, the single-game flag is cleared and the top UI is popped.
        if (Singleton<PlayShopMgr>.Instance.PlayShop2Root != null)
        {
            Singleton<PlayShopMgr>.Instance.PlayShop2Root.Destroy();
        }
        Singleton<PlayShopMgr>.Instance.bStartSingleGame = false;

        // Pops whatever is on top of the UI stack rather than this screen by reference, and plays
        // none of the slide-out tween that OnClose uses.
        UIManager.Instance.Pop(false);
    }
    #endregion

    #region base
    // 뒤로가기 버튼
    public override bool OnBackButton()
    {
        // Starts the animated close and then returns true.
        OnClose();
        return true;
    }
    #endregion

    #region subclass
    /// <summary>
    /// Club slot. Init and SetActive both reread the equipped club. With none equipped, the enchant
    /// label is hidden before the base refresh. Otherwise the label is shown, filled from the
    /// enchant level, and the count label is hidden.
    /// </summary>
    [Serializable]
    public class UI_PVPMatch_Equip_Club : UI_PVPMatch_Equip
    {
        public override void Init()
        {
            SetActive();
        }

        public override void SetActive()
        {
            m_Item = Singleton<InvenManager>.Instance.GetEquipClub();

            if (m_Item == null)
            {
                Enchant.gameObject.SetActive(false);

                base.SetActive();
                return;
            }

            Enchant.gameObject.SetActive(true);
            base.SetActive();

            if (Enchant != null)
            {
                // An enchant level of 3 shows +3. A level of 0 or below clears the text instead of
                // showing +0.
                if (m_Item.m_EquipInven.enchantInfo.enchantLevel > 0)
                {
                    Enchant.text = "+" + m_Item.m_EquipInven.enchantInfo.enchantLevel.ToString();
                }
                else
                {
                    Enchant.text = string.Empty;
                }
            }

            if (Count != null)
            {
                Count.gameObject.SetActive(false);
            }
        }

        public override void OnChangeItem()
        {
            base.OnChangeItem();

            // The equipped club is reread after the base handler, and SetActive then reads it
            // again itself.
            InvenClubItem tmp = Singleton<InvenManager>.Instance.GetEquipClub();
            m_Item = tmp;

            SetActive();
        }
    }

    
    /// <summary>
    /// Same flow as the club slot, but it reads the equipped golf bag.
    /// </summary>
    [Serializable]
    public class UI_PVPMatch_Equip_ClubBag : UI_PVPMatch_Equip
    {
        public override void Init()
        {
            SetActive();
        }

        public override void SetActive()
        {
            m_Item = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (m_Item == null)
            {
                Enchant.gameObject.SetActive(false);

                base.SetActive();
                return;
            }

            Enchant.gameObject.SetActive(true);
            base.SetActive();

            if (Enchant != null)
            {
                if (m_Item.m_EquipInven.enchantInfo.enchantLevel > 0)
                {
                    Enchant.text = "+" + m_Item.m_EquipInven.enchantInfo.enchantLevel.ToString();
                }
                else
                {
                    Enchant.text = string.Empty;
                }
            }

            if (Count != null)
            {
                Count.gameObject.SetActive(false);
            }
        }

        public override void OnChangeItem()
        {
            base.OnChangeItem();

            InvenGolfBagItem tmp = Singleton<InvenManager>.Instance.GetEquipGolfBag();
            m_Item = tmp;

            SetActive();
        }
    }

    /// <summary>
    /// Same flow as the club slot, but it reads the equipped cover.
    /// </summary>
    [Serializable]
    public class UI_PVPMatch_Equip_Cover : UI_PVPMatch_Equip
    {
        public override void Init()
        {
            SetActive();
        }

        public override void SetActive()
        {
            m_Item = Singleton<InvenManager>.Instance.GetEquipCover();

            if (m_Item == null)
            {
                Enchant.gameObject.SetActive(false);

                base.SetActive();
                return;
            }

            Enchant.gameObject.SetActive(true);
            base.SetActive();

            if (Enchant != null)
            {
                if (m_Item.m_EquipInven.enchantInfo.enchantLevel > 0)
                {
                    Enchant.text = "+" + m_Item.m_EquipInven.enchantInfo.enchantLevel.ToString();
                }
                else
                {
                    Enchant.text = string.Empty;
                }
            }

            if (Count != null)
            {
                Count.gameObject.SetActive(false);
            }
        }

        public override void OnChangeItem()
        {
            base.OnChangeItem();

            InvenCoverItem tmp = Singleton<InvenManager>.Instance.GetEquipCover();
            m_Item = tmp;

            SetActive();
        }
    }
    
    /// <summary>
    /// Pin slot. It works on m_UseItem from the PIN use-item equip instead of m_Item. It hides the
    /// enchant label and shows the stack count, so 5 pins read x5.
    /// </summary>
    [Serializable]
    public class UI_PVPMatch_Equip_Pin : UI_PVPMatch_Equip
    {
        public override void Init()
        {
            SetActive();
        }

        public override void SetActive()
        {
            m_UseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.PIN);

            if (m_UseItem == null)
            {
                Count.gameObject.SetActive(false);

                base.SetActive();
                return;
            }

            Count.gameObject.SetActive(true);

            base.SetActive();

            // A second lookup of the same equipped pin; its count fills the label.
            InvenUseItem tmp = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.PIN);

            if (Enchant != null)
            {
                Enchant.gameObject.SetActive(false);
            }

            if (Count != null)
            {
                Count.text = "x" + tmp.m_Inven.itemCount.ToString();
            }
        }

        /// <summary>
        /// Unlike the equipment slots, it does not reread the item here; SetActive does that.
        /// </summary>
        public override void OnChangeItem()
        {
            base.OnChangeItem();

            SetActive();
        }
    }

    /// <summary>
    /// Same flow as the pin slot, for the BALL use item.
    /// </summary>
    [Serializable]
    public class UI_PVPMatch_Equip_Ball : UI_PVPMatch_Equip
    {
        public override void Init()
        {
            SetActive();
        }

        public override void SetActive()
        {
            m_UseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.BALL);

            if (m_UseItem == null)
            {
                Count.gameObject.SetActive(false);

                base.SetActive();
                return;
            }

            Count.gameObject.SetActive(true);
            base.SetActive();
            InvenUseItem tmp = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.BALL);

            if (Enchant != null)
            {
                Enchant.gameObject.SetActive(false);
            }

            if (Count != null)
            {
                // Shows the stack count with an x prefix, so a count of 12 reads x12.
                Count.text = "x" + tmp.m_Inven.itemCount.ToString();
            }
        }

        public override void OnChangeItem()
        {
            base.OnChangeItem();

            SetActive();
        }
    }
    #endregion
}
