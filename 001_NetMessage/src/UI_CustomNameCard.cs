/*
 * Shows one player's row in the in-game name card list and keeps it current. Init picks the card
 * type by comparing the login ID with the local player, caches one network-status sprite per
 * status entry, and fills rank, name and flag through SetPlayerData. Each Update recomputes
 * whether the player is valid, active and local, and restyles through ResetCard only when one of
 * those or the parent's mIsFrameOpen flag has changed. It then writes the shot count, total score
 * and hole-result badge and draws the ping icon.
 */
using UnityEngine;
using gs;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


/// <summary>
/// One scoreboard row per player, refreshed every frame. Init must run before the first Update,
/// because Update reads mPlayer set there, and skips the refresh while it is null.
/// </summary>
public class UI_CustomNameCard : MonoBehaviour
{
    /// <summary>
    /// NPCTALK is never assigned here, because Init sets only MYCARD or OTHERPLAYER.
    /// UI_NameCardFrame.CloseMoveComplete keeps only MYCARD cards visible.
    /// </summary>
    public enum CUSTOM_NAMECARDTYPE
    {
        MYCARD = 0,
        OTHERPLAYER,
        NPCTALK
    }
    public CUSTOM_NAMECARDTYPE mType;

    public Image mBg;
    public Image mPointBg;

    public Image mPing;
    public Image mFlag;
    public UIText mRank;
    public UIText mName;
    public UIText mTime;
    public UIText mPoint;
    public Image mEmotion;

    public List<Image> mResultImg = new List<Image>();

    private CPlayer mPlayer;
    private string m_sPlayerName = string.Empty;
    private int m_nPositionIndex = -1;

    /// <summary>
    /// mIsConnecting is set by DrawNetWorkStatus from the ping grade. mCurConnecting and
    /// mCurFrameOpen hold the values Init copies from it and from the parent's flag.
    /// </summary>
    private bool mIsConnecting = true;
    private bool mCurConnecting = true;
    private bool mCurFrameOpen = true;

    /// <summary>
    /// Indexed by network grade, so every grade used in DrawNetWorkStatus must be below the count
    /// of network status entries.
    /// </summary>
    private Sprite[] mNetworkStatusIcon;
    private UI_NameCardFrame mParent;
    private NetPlayerBase m_pNetPlayer = null;

    public void Init(UI_NameCardFrame parent, int playerrank, string loginId)
    {
        mParent = parent;

        // Comparing with the local player's LoginID decides the card type. The local card also
        // gets its highlighted background and white name at once, before Update first restyles it.
        if (Singleton<RoomManager>.Instance.MyPlayer.LoginID.Equals(loginId))
        {
            mType = CUSTOM_NAMECARDTYPE.MYCARD;

            mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_05");
            mName.color = Color.white;

        }
        else
        {
            mType = CUSTOM_NAMECARDTYPE.OTHERPLAYER;
        }


        mNetworkStatusIcon = new Sprite[Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count];
        for (int i = 0; i < Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count; i++)
        {
            // GetFileNameWithoutExtension drops the folder and the extension, so only the bare
            // file name is used as the sprite key.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData[i].m_strImageFileName);
            mNetworkStatusIcon[i] = UIManager.GetSprite(fileName);
        }

        // Passing -1 makes SetPlayerData use the parent's current card count as the position.
        // AddNameCard calls Init before adding a new card to its dictionary, so the third card
        // gets position 2.
        SetPlayerData(CPlayerManager.GetRoomPlayerByloginId(loginId), playerrank, -1, loginId);

        mCurConnecting = mIsConnecting;
        mCurFrameOpen = mParent.mIsFrameOpen;
    }

    /// <summary>
    /// These hold the last state passed to ResetCard, and Update restyles only when the new state
    /// differs. All start false, so a first state of invalid, inactive and not local, with an
    /// unchanged frame flag, triggers no ResetCard. The card then keeps its prefab or Init look.
    /// </summary>
    bool mCurValid = false;
    bool mCurActive = false;
    bool mCurMyplayer = false;

    /// <summary>
    /// Branches are checked in priority order. An invalid player is dimmed to half alpha whatever
    /// else is true, then an inactive player gets the plain style. The local player is highlighted
    /// with a white name while the frame is open and gets the plain style when it is closed.
    /// Everyone else gets the other-player background.
    /// </summary>
    void ResetCard(bool isvalid, bool isactive, bool ismyplayer)
    {
        if (isvalid == false)
        {
            mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_04");
            mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_3");
            mFlag.color = new Color(1f, 1f, 1f, 0.5f);
            mRank.color = new Color(1f, 1f, 1f, 0.5f);
            mName.color = new Color(0, 0f, 0f, 0.5f);
            mTime.color = new Color(1f, 1f, 1f, 0.5f);
        }
        else if (isactive == false)
        {
            mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_01");
            mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0");
            mFlag.color = new Color(1f, 1f, 1f, 1f);
            mRank.color = new Color(1f, 1f, 1f, 1f);
            mName.color = new Color(0, 0f, 0f, 1f);
            mTime.color = new Color(1f, 1f, 1f, 1f);
        }
        else if(ismyplayer)
        {
            if (mParent.mIsFrameOpen)
            {
                mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_05");
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0");
                mFlag.color = new Color(1f, 1f, 1f, 1f);
                mRank.color = new Color(1f, 1f, 1f, 1f);
                mName.color = new Color(1, 1f, 1f, 1f);
                mTime.color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_01");
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0");
                mFlag.color = new Color(1f, 1f, 1f, 1f);
                mRank.color = new Color(1f, 1f, 1f, 1f);
                mName.color = new Color(0, 0f, 0f, 1f);
                mTime.color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            mBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_06");
            mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0");
            mFlag.color = new Color(1f, 1f, 1f, 1f);
            mRank.color = new Color(1f, 1f, 1f, 1f);
            mName.color = new Color(0, 0f, 0f, 1f);
            mTime.color = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// The login ID arrives here as strName. Only the non-null branch sets mPlayer, so a card built
    /// for a login ID with no room player never refreshes in Update.
    /// </summary>
    void SetPlayerData(CPlayer player, int playerrank, int positionindex, string strName)
    {

        mEmotion.gameObject.SetActive(false);

        if (player != null)
        {
            string s = player.GetPlayerName();
            mPlayer = player;
            m_sPlayerName = player.GetPlayerName();
            m_pNetPlayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId(s);
            
            m_nPositionIndex = positionindex == -1 ? mParent.NameCardCount() : positionindex;

            // A found player shows playerrank as given, while the fallback branch shows playerrank
            // + 1. So rank 0 prints "0" here and "1" below.
            mRank.text = "" + playerrank;
            mName.text = s;
            mFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(m_pNetPlayer == null ? string.Empty : m_pNetPlayer.m_strNatinalCode));

            // In world rank games an AI player's name is replaced by the localized text keyed by
            // its LoginID, and other players show their raw name. Outside world rank the print
            // name is used, with trailing spaces trimmed.
            if (Singleton<RoomManager>.Instance.IsWorldRank())
            {
                NetAIPlayer pAIPlayer = m_pNetPlayer as NetAIPlayer;

                if (null == pAIPlayer)
                {
                    mName.text = s;
                }
                else
                {
                    mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(pAIPlayer.LoginID, false).TrimEnd();
                }
            }
            else
            {
                mName.text = player.GetPlayerPrintName().TrimEnd();
            }
        }
        else
        {
            mRank.text = "" + (playerrank + 1);
            m_nPositionIndex = positionindex == -1 ? mParent.NameCardCount() : positionindex;
            m_sPlayerName = strName;
            mName.text = strName.TrimEnd();

            // m_pNetPlayer is not reassigned in this branch. It holds whatever an earlier call
            // with a found player stored, or null on the first Init, and only a guild war AI there
            // takes the opponent member's flag.
            NetGuildWarAIPlayer pGuildWarAIPlayer = m_pNetPlayer as NetGuildWarAIPlayer;
            if (null != pGuildWarAIPlayer)
            {
                mFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_strNatinalCode));
            }
            else
            {
                mFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(string.Empty));
            }
        }
    }

    void Update()
    {
        
        if (mPlayer == null)
            return;

        int nHole = CTerrain.Instance().GetHoleNumber();
        int nPar = CTerrain.Instance().GetParNumber();

        bool bHoleOut = mPlayer.IsHoleOut();
        int nShotCount = mPlayer.GetShotCount();
        int nTotalScore = mPlayer.GetTotalScore();

        bool bMyPlayer = false;
        bool bValidPlayer = false;
        bool bHoleLoading = false;

        bool bActive = false;
        bool bAIPlayer = false;

        string sHoleFormat = nHole + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H");
        string sParFormat = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_BigPAR") + " " + nPar;

        bMyPlayer = mPlayer.GetPlayerName().Equals(Singleton<RoomManager>.Instance.MyPlayer.LoginID);

        // A conceded hole counts as not holed out, so the row keeps showing the shot count instead
        // of a result badge.
        if (mPlayer.IsConcedeEnd())
        {
            bHoleOut = false;
        }

        bActive = mPlayer.IsActive();
        // A login ID the room no longer knows counts as an AI player.
        bAIPlayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_sPlayerName) == null ? true : Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_sPlayerName).GetJoinInfo().aiPlayer;

        if (!Singleton<RoomManager>.Instance.IsMultiGame())
        {
            // 싱글
            bHoleLoading = false;
            bValidPlayer = true;
        }
        else
        {
            // In multiplayer, a player is loading while the tee start has not happened and their
            // load percent is under 100. Loading players and AI players are invalid and get
            // dimmed.
            bHoleLoading = CEngine.Instance.IsHoleTeeStart() == false && mPlayer.GetHoleLoadingPercent() < 100;
            bValidPlayer = bHoleLoading == false && bAIPlayer == false;
        }

        // 길드전
        if (Singleton<RoomManager>.Instance.IsGuildWarGame())
        {
            // A guild war overrides both results: validity only means the player is still in the
            // room, and loading is ignored.
            bValidPlayer = null != Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_sPlayerName);
            bHoleLoading = false;
        }
        
        // The parent's frame flag is part of this check because the local card's style depends on
        // it. Opening or closing the frame restyles the card on the next frame.
        if (bValidPlayer != mCurValid || bActive != mCurActive || bMyPlayer != mCurMyplayer || mParent.mIsFrameOpen != mCurFrameOpen )
        {
            mCurValid = bValidPlayer;
            mCurActive = bActive;
            mCurMyplayer = bMyPlayer;
            mCurFrameOpen = mParent.mIsFrameOpen;

            ResetCard(bValidPlayer, bActive, bMyPlayer);
        }

        if (bHoleOut)
        {
            mPoint.text = string.Empty;

            // Hole-in-one is tested before the par difference, so one shot on a par 3 (difference
            // -2) shows hole-in-one, not eagle. For example, 2 shots on par 5 gives -3 (albatross)
            // and 7 on par 4 gives +3 (over).
            if (nShotCount == 1)
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_holeinone");
            }
            else if ((nShotCount - nPar)== -3)
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_albatross");
            }
            else if ((nShotCount - nPar) == -2)
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_eagle");
            }
            else if ((nShotCount - nPar) == -1)
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_birdie");
            }
            else if ((nShotCount - nPar) == 0)
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_par");
            }
            else
            {
                mPointBg.sprite = UIManager.GetSprite("Common/ios_img_ingame_list_03_0_over");
            }
        }

        mTime.text = "" + nTotalScore;

        if (bHoleOut == false)
        {
            mPoint.text = nShotCount.ToString();
            mPoint.color = Color.black;
        }
        else
        {
            // After holing out, only an over-par score gets text, so 6 shots on par 4 prints "+2"
            // in white. At or under par the text stays empty from the earlier step, and the badge
            // alone shows the result.
            if (nShotCount > nPar)
            {
                mPoint.text = "+" + (nShotCount - nPar);
                mPoint.color = Color.white;
            }
        }

        // The ping icon is drawn only outside gamble match mode.
        if ( !Singleton<RoomManager>.Instance.IsGambleMatchMode() )
        {
            DrawNetWorkStatus(bMyPlayer, bValidPlayer);
        }
        else
        {
            GambleMatchSkinsRewardData s_pReward = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithMatchID(Singleton<GambleMatchManager>.Instance.SelectRound.Index);
            if (s_pReward != null)
            {
            }
        }
    }

    /// <summary>
    /// AI players never get a ping icon. For other players, a null m_pNetPlayer is treated as
    /// grade 0, since its join info cannot be read.
    /// </summary>
    public void DrawNetWorkStatus(bool aIsMyPlayer, bool aIsValid)
    {
        NetAIPlayer pAIPlayer = m_pNetPlayer as NetAIPlayer;
        if (pAIPlayer != null)
            return;

        // A ping is drawn only in multiplayer games with the status manager active. The local card
        // uses the local connection's grade, and other cards use the grade looked up by the
        // player's hub ID.
        if (Singleton<RoomManager>.Instance.IsMultiGame() && Singleton<NetworkStatusManager>.Instance.m_bActive)
        {
            int ngrade = m_pNetPlayer == null ? 0 : Singleton<NetworkStatusManager>.Instance.GetMultiPlayerNetworkGrade(m_pNetPlayer.GetJoinInfo().hubUniqueId);

            if (aIsMyPlayer)
            {
                mPing.sprite = mNetworkStatusIcon[Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade];
            }
            else
            {
                // An invalid other player is forced to grade 0, which also marks them as not
                // connecting.
                if(aIsValid == false)
                {
                    ngrade = 0;
                }

                mPing.sprite = mNetworkStatusIcon[ngrade];
                if (ngrade == 0)
                {
                    mIsConnecting = false;
                }
                else
                {
                    mIsConnecting = true;
                }
            }
        }
    }
}
