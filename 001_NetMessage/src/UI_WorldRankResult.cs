/*
 * Builds the world ranking result screens. A tap on the rank page (UI_WorldRankResultPage)
 * replaces it with a full-screen black layer (UI_WorldRankResultBase). That layer closes the post
 * UI and hosts the result popup. The popup reads the current reward title from WorldRankManager,
 * then shows its trophy, one reward button per drawable reward entry and a confirm button. That
 * button destroys its grandparent, the black layer, re-enables the UGUI layer and may show an
 * inventory notice. UI_WorldRankRoundRank is a separate dimmed full-screen overlay for the round
 * board that closes on tap, back key or gamepad button 8.
 */
using UnityEngine;

public class UI_WorldRankResultBase : GuiControl
{
	public UI_WorldRankResultBase(GuiControl parent) 
	{
        // Covers the whole screen so the black fill in Draw hides everything behind the result
        // popup.
        OriginalInfo adjRect = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height ) );
		Init( GuiManager.Instance.Canvas, adjRect );
        Singleton<PostManager>.Instance.CloseUI();
        // The popup is created with this layer as its parent and no reference is kept; the popup's
        // confirm button later destroys this layer through Parent.Parent.
        new UI_WorldRankResult(this);
	}

	public override void Draw(Material mat)
	{
		// The fill comes before base.Draw, so the child popup is drawn over the black layer.
		TextureMgr.Instance.DrawSolidRect( mRect, gs.gsColor.CaptureBlack);

		base.Draw( mat );
	}
}

public class UI_WorldRankResultPage : GuiControl
{
    public UI_WorldRankResultPage(GuiControl parent)
    {
        OriginalInfo adjRect = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height ) );
        Init(GuiManager.Instance.Canvas, adjRect);
        mProfileTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        // 랭킹 유저 프로필 사진 
        mProfileTexHub = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);
    }

    public override void Draw(Material mat)
    {
        float fScale = TextureMgr.Instance.SCALE;
        // BG
        TextureMgr.Instance.DrawInfo(m_BG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
        
        // The localized format string gets the player's world rank as its {0} argument, and the
        // text is centred on the page.
        string itemText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, itemText, Color.black, TextureMgr.AlignOPT.CENTER_MID);
        // profile
        if (mProfileTexHub != null)
        {
            // Both profile images share one anchor, 269 base units right of and 131 above the
            // centre, times SCALE; the default frame is drawn first, so the downloaded photo
            // covers it.
            TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.center.x + 269 * fScale, mRect.center.y - 131 * fScale), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        // 프로필
        TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.center.x + 269 * fScale, mRect.center.y - 131 * fScale), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // 이름.
        TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y + 127 * fScale, Singleton<RoomManager>.Instance.MyPlayer.m_strNick, Color.black, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        // A tap anywhere moves to the result step: the black layer and its popup are created on
        // the canvas, then this page removes itself.
        new UI_WorldRankResultBase(GuiManager.Instance.Canvas);
        Destroy(false);

        return base.onTap_1(position);
    }

    private TexInfo mProfileTex;
    private TexInfo mProfileTexHub;
    /// <summary>
    /// Field initializers run before the constructor body, so the background is looked up before
    /// Init.
    /// </summary>
    private TexInfo m_BG = TaiManager.Instance.GetInfo("ios_img_license_bg_worldchampionship");
}
/// <summary>
/// One reward slot in the result popup. The base button draws the slot background, and Draw adds an
/// icon and amount chosen by reward type; item rewards open an item info popup when clicked.
/// </summary>
public class UI_WorldRankRewardItemBtn : Gui2ImgTextBtn
{
    gs.WORLDRANK_REWARD_TYPE mType;
    private int mValue; // 보상의 대한 key값
    private int mAmount; // 갯수

    // 상수키
    private Vector2 m_kItemScale = new Vector2(1.0f, 1.0f);
    private Vector2 m_kItemCountScale = new Vector2(0.7f, 0.7f);
    /// <summary>
    /// Scale for the STAR and HEART icons; GP and CHIP icons draw at full size.
    /// </summary>
    private Vector2 m_kGPScale = new Vector2(0.8f, 0.8f);
    public UI_WorldRankRewardItemBtn( GuiControl parent, 
                                    gs.WORLDRANK_REWARD_TYPE eType,
                                    int iValue,
                                    int iCount,
                                    float marginx, float marginy )
        : base(parent , "tour_itembg", "tour_itembg","", "font30" , Color.black,TextureMgr.AlignOPT.LEFT_MID ,marginx , marginy, ConstEHeader.EHTYPE.EHTYPE_INVENTORY_NOSPACE_6 , 0.8f, false)
    {
        // The slot is sized from the base button's image, so it matches the tour_itembg texture.
        // The margins are offsets under CENTER_MID alignment relative to the parent popup.
        OriginalInfo adjRect = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, this.mImageName.Width, this.mImageName.Height );
        Init( parent, adjRect );
        mType = eType;
        mValue = iValue;
        mAmount = iCount;
    }

    public override void Draw( Material mat )
    {
        // The background goes first so the icon and count draw on top of it.
        base.Draw( mat );
        TexInfo kInfo;
        TexInfo kIconBGInfo = TaiManager.Instance.GetInfo("tour_participation_bg");
        // GP, STAR, HEART는 특수 리워드로 취금에 대한 체크가 달라, 분기
        if (mType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
            // A missing texture skips the icon and count, but the slot background has already been
            // drawn.
            if (kInfo == null)
            {
                return;
            }
            // The icon's top centre sits 82 base units right of the slot's left edge, and the
            // amount text goes 65 units lower, under it.
            TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 82 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE, mAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }

        // star
        else if (mType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_STAR)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
            if (kInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, m_kGPScale, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 82 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE, mAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }

        // chip
        else if (mType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
            if (kInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 82 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE, mAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        }

        // heart
        else if (mType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
            if (kInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, m_kGPScale, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font30", mRect.x + 82 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE, mAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }
        
        // TYPE_MAX 면 없는 데이터 오류
        else if (mType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            // Any remaining type except MAX is an item, and its icon is looked up by mValue, the
            // reward key.
            kInfo = TaiManager.Instance.GetItemTexInfo(mValue);
            if (kInfo == null)
            {
                return;
            }
            // A single item shows no count. More than one adds an outlined count: an amount of 3
            // draws "x3" in sky blue, 25 units right of the icon centre.
            if (mAmount == 1)
            {
                TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, m_kItemScale, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(kInfo, mRect.x + 82 * GuiControl.SCALE, mRect.y, m_kItemScale, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
                TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 107 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE, string.Format("x{0}", mAmount.ToString()), gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_TOP);
            }
        }
    }

    public override void ClickAction()
    {
        // GP, STAR, HEART는 특수 리워드로 취금에 대한 체크가 달라, 분기
        switch (mType)
        {
            case gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP:
            case gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_STAR:
            case gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP:
            case gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART:
                break;
            default:
                new UI_TrialResultItemInfo(this, Singleton<ItemManager>.Instance.GetItem(mValue), mAmount);
                base.ClickAction();
                break;
        }
        
    }
}
public class UI_WorldRankResultBtn : Gui2ImgTextBtn
{
    private ConstEHeader.EHTYPE eType;
    /// <summary>
    /// A confirm button with a localized label, positioned by margins under CENTER_MID in its
    /// parent popup.
    /// </summary>
    public UI_WorldRankResultBtn(GuiControl parent, float marginx, float marginy)
            :base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.black,TextureMgr.AlignOPT.CENTER_MID  ,marginx, marginy, ConstEHeader.EHTYPE.EHTYPE_INVENTORY_NOSPACE_6, 0.8f, false)
    {
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }
    public override void ClickAction()
    {
        // The button's parent is the result popup, and that popup's parent is the black
        // full-screen layer, so this destroys the layer that hosts the result screen.
        Parent.Parent.Destroy();
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
        // 인벤토리에 보상 들어갈 자리 없을 시, 알림.
        if (Singleton<WorldRankManager>.Instance.CheckRewardInventoryCondition() == true)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1286"), ConstEHeader.EHTYPE.EHTYPE_INVENTORY_NOSPACE_6);       
        }
    }

}

/// <summary>
/// The result popup: background, title, the trophy of the current reward title, a centred row of
/// reward buttons and the confirm button.
/// </summary>
public class UI_WorldRankResult : GuiControl
{
    #region 상수
    // 텍스쳐
    private TexInfo mTexBG;
    private TexInfo mTexRoundBG;
    private TexInfo mTexTrophy;
    private TexInfo mTexRewardBG;
    private TexInfo mTexScrollBG;
    /// <summary>
    /// A field initializer, so the localized title is fetched once when the popup is created; Draw
    /// shows it at the top.
    /// </summary>
    private string m_strTrialName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1325");
    // 아이템들의 스케일
    private Vector2 m_kItemScale = new Vector2(1.0f, 1.0f);
    private Vector2 m_kItemCountScale = new Vector2(0.7f, 0.7f);
    private Vector2 m_kGPScale = new Vector2(0.8f, 0.8f);

    // 글씨색
    private Color32 m_kTitleColor = new Color32(58,37,10,255);
    private Color32 m_kLevelColor = new Color32(159,159,159,255);

    #endregion
    #region 멤버변수
    private string m_strReward;
    /// <summary>
    /// Null when WorldRankManager has no current reward title; the popup then shows only the
    /// fallback trophy and the button.
    /// </summary>
    private WorldRankRewardTitle m_kReward;
    private UI_WorldRankResultBtn m_kBtn;
    // 스크롤 x pos
    private float m_fScrollX;
    // 리워드 icon x
    private float m_fReardIconX;
    #endregion
    #region Method
    public UI_WorldRankResult(GuiControl parent)
    {
        // 보상
        m_kReward = Singleton<WorldRankManager>.Instance.CurrentRewardTitle;
        // A missing reward title only raises a notice, and construction continues so the screen
        // can still be closed with its button.
        if (m_kReward == null)
        {
            CUtil.Instance.CreateMessageBoxOK("Reward is Empty!!", ConstEHeader.EHTYPE.EHTYPE_INVENTORY_NOSPACE_6);
        }

        // 텍스쳐
        mTexBG = TaiManager.Instance.GetInfo("ios_img_popup_03");
        mTexRoundBG = TaiManager.Instance.GetInfo("world_reward_trophy_bg");

        mTexRewardBG = TaiManager.Instance.GetInfo("world_reward_itembg");
        // mTexBG has to be loaded before this line, since its width and height set the popup rect,
        // centred in the parent.
        OriginalInfo adjRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, this.mTexBG.Width, this.mTexBG.Height);
        Init(parent, adjRect);

        // The confirm button is offset 214 on y from the popup centre.
        m_kBtn = new UI_WorldRankResultBtn(this, 0, 214);

        if (m_kReward != null) 
        {
            // 트로피
            TrophyXmlData kTrophyData = Singleton<TrophyMgr>.Instance.GetData(m_kReward.GetTrophyID());
            // The trophy texture comes from the reward's trophy ID; unknown trophy data leaves
            // mTexTrophy null, so the fallback below applies.
            if (kTrophyData != null)
            {
                mTexTrophy = TaiManager.Instance.GetInfo(kTrophyData.imgName);
            }

            // 보상 첫 x좌표 지정 N * 118 /2 - 59
            int iRewardCount = 0;
            // Counts the reward entries other than MAX and TROPHY; the count centres the row of
            // reward buttons.
            foreach (var kIter in m_kReward.m_sReward)
            {
                if (kIter.m_etype != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX &&
                    kIter.m_etype != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
                {
                    iRewardCount++;
                }
            }

            float fWidth = mTexRewardBG.Width / 2;
            // First icon offset from centre = -(half width) × (count - 1). With a 118-wide
            // background and 3 rewards, fWidth is 59 and the offset is -118, so icons sit at -118,
            // 0 and 118; a single reward sits at 0.
            m_fReardIconX = (0 - fWidth) * (iRewardCount - 1);
            // 보상
            float fIconY = 85;
            int iReardCount = 0;

            foreach (var kIter in m_kReward.m_sReward)
            {
                // Only entries that CheckReward accepts get a button, and only they advance
                // iReardCount, so skipped entries leave no gap in the row.
                if (CheckReward(kIter.m_etype, kIter.m_iValue) == true)
                {
                    new UI_WorldRankRewardItemBtn(this, kIter.m_etype, kIter.m_iValue, kIter.m_iAmount, m_fReardIconX + iReardCount * mTexRewardBG.Width, fIconY);
                    iReardCount++;
                }
            }
            

        }
        // Fallback trophy when there is no reward title, no trophy data, or the trophy texture
        // lookup gave null.
        if (mTexTrophy == null)
        {
            mTexTrophy = TaiManager.Instance.GetInfo("tour_nontrophy");
        }
        
        
        
    }
    public override void Draw(Material mat)
    {

        
        // Drawing order: popup background, trophy ring, child buttons, title, then the trophy last
        // so it sits over the children. The trophy's bottom centre is 259 units below the top,
        // drawn at 0.8 scale.
        TextureMgr.Instance.DrawInfo(mTexBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mTexRoundBG, mRect.center.x, mRect.y + 20 * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 35 * GuiControl.SCALE, m_strTrialName, m_kTitleColor, TextureMgr.AlignOPT.CENTER_TOP,bScale:0.785f);

        if (mTexTrophy != null)
        {
            TextureMgr.Instance.DrawInfo(mTexTrophy,mRect.center.x,mRect.y + 259 * GuiControl.SCALE,Vector2.one * 0.8f,new Color(1,1,1,1),TextureMgr.AlignOPT.CENTER_BOT);
        }

    }
    /// <summary>
    /// Tells whether a reward entry can be drawn, using the same lookups as
    /// UI_WorldRankRewardItemBtn.Draw. It returns true when the icon for the entry's type loads,
    /// false when it does not, and false for MAX.
    /// </summary>
    private bool CheckReward(gs.WORLDRANK_REWARD_TYPE eType, int iValue)
    {
        TexInfo kInfo;

        // GP, STAR, HEART는 특수 리워드로 취금에 대한 체크가 달라, 분기
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
            if (kInfo == null)
            {
                return false;
            }
            return true;
        }

        // star
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_STAR)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
            if (kInfo == null)
            {
                return false;
            }
            return true;
        }

        // chip
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
            if (kInfo == null)
            {
                return false;
            }
            return true;
        }

        // heart
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            kInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
            if (kInfo == null)
            {
                return false;
            }
            return true;
        }

        else if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            kInfo = TaiManager.Instance.GetItemTexInfo(iValue);
            if (kInfo == null)
            {
                return false;
            }
            return true;
        }

        return false;
    }
    #endregion
}
/// <summary>
/// Dimmed full-screen overlay that hosts the round board and closes on tap or on the back or
/// gamepad close key.
/// </summary>
public class UI_WorldRankRoundRank : GuiControl
{
    #region Method
    public UI_WorldRankRoundRank(GuiControl parent)
    {
        OriginalInfo adjRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, adjRect);

        new UI_WorldRankRoundBoard(this);

        mUseGesture = true;
    }

    public override void Draw(Material mat)
    {
        // 60% black over the whole screen; the board draws above it because children are drawn in
        // base.Draw.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0f, 0, 0f, 0.6f));
        base.Draw(mat);

        // gamepad on off모드에 따라 변경되는 키맵설정, 표시
        if (Singleton<GamePadKeyMapManager>.Instance.IsShowKeyMap == true)
        {
            Singleton<GamePadKeyMapManager>.Instance.DrawKeyMapInGamePause();
        }
    }
    public override void onDestroy()
    {
        // Children are destroyed before the base teardown runs.
        DestroyAll();
        base.onDestroy();
    }
    public override bool onTap_1(Vector2 position)
    {
        // Any tap that reaches this overlay closes it.
        this.Destroy();
        return base.onTap_1(position);
    }
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up)
        {
            this.DestroyAll();
            this.Destroy();
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadButton8_Up)
        {
            this.DestroyAll();
            this.Destroy();
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadKeyMap_Down)
        {
            // The key map shows while the key map button is held and hides on release; Draw reads
            // this flag.
            Singleton<GamePadKeyMapManager>.Instance.IsShowKeyMap = true;
            return true;
        }
        else if (e.keyType == KeyEventType.GamepadKeyMap_Up)
        {
            Singleton<GamePadKeyMapManager>.Instance.IsShowKeyMap = false;
            return true;
        }
        // Every key event is reported as handled, including ones not matched above, so none pass
        // on to other controls.
        return true;
    }
    #endregion
}
