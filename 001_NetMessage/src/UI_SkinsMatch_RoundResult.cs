/*
 * Shows the result of one hole in a two-player skins match. On enter, init walks the rank list for
 * the current hole, or the previous hole if the current one has none, to find the join info for
 * the local player and the opponent. It then reads both players' hole results and branches on
 * isGambleHoleWinner. A single winner gets the win/lose layout through MyInfoSet and EnemyInfoSet;
 * anything else gets the draw layout. While the match manager reports a draw check, OnUpdate calls
 * DrawLoadingSwitch about every four seconds. The back button is swallowed, and the Next button
 * ends the game and closes the screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using DG.Tweening;

public class UI_SkinsMatch_RoundResult : UIBase
{
    /// <summary>
    /// Groups the inspector-assigned widgets for one side of the win/lose layout. mMyInfo and
    /// mEnemyInfo are the two sides, and each side's mObj is its root.
    /// </summary>
    [System.Serializable]
    public struct ResultInfo
    {
        public GameObject mObj;
        public GameObject mWinObj;
        public GameObject mLoseObj;

        public UIText mPlayerName;
        public RawImage mPlayerImg;

        public GameObject mWinScoreObj;
        public UIText mWinScoreCnt;

        public GameObject mWinPointObj;
        public UIText mWinPointCnt;

        public Image mRewardImg;
        public Image mRewardIcon;
        public UIText mRewardCnt;
    }
    public ResultInfo mMyInfo;
    public ResultInfo mEnemyInfo;

    /// <summary>
    /// This root, together with the name, image and score fields below it, forms the separate draw
    /// layout that only DrawInfoSet fills and shows.
    /// </summary>
    public GameObject mDrawObj;

    public UIText mMyPlayerName;
    public RawImage mMyPlayerImg;
    public UIText mMyScoreCnt;

    public UIText mEnemyPlayerName;
    public RawImage mEnemyPlayerImg;
    public UIText mEnemyScoreCnt;

    public GameObject mNextBtn;

    /// <summary>
    /// Holds the seconds accumulated while the draw check is active. It is reset in init and after
    /// each switch.
    /// </summary>
    private float mDrawLoadingTime;

    public override void OnEnter()
    {
        base.OnEnter();

        //포인트/스킨즈머니 표시 위해 결과찾기
        init();
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public override bool OnBackButton()
    {
        //결과창이 열리면 백버튼이 안불리게 처리한다.
        return true;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // The timer only advances while DrawCheck is true. Once it passes 4.0 seconds it resets to
        // zero and calls DrawLoadingSwitch; at a steady 60 fps that is about every 241 frames.
        if (Singleton<GambleMatchManager>.Instance.DrawCheck)
        {
            mDrawLoadingTime += Time.deltaTime;
            if(mDrawLoadingTime > 4.0f)
            {
                mDrawLoadingTime = 0.0f;
                Singleton<GambleMatchManager>.Instance.DrawLoadingSwitch();
            }
        }
    }

    public void init()
    {
        mDrawLoadingTime = 0.0f;

        NetMessage.JOIN_INFO joinMyInfo = null;
        NetMessage.JOIN_INFO joinEnemyInfo = null;

        // If the current hole has no first rank, the previous hole's ranking is used instead.
        HoleResultData rankdata = Singleton<GameHistoryManager>.Instance.GetFirstRank(CEngine.Instance.m_nHoleNumber);
        if (rankdata == null)
            rankdata = Singleton<GameHistoryManager>.Instance.GetFirstRank(Singleton<GameHistoryManager>.Instance.GetPrevHole(CEngine.Instance.m_nHoleNumber));
        // GetFirstRank and GetNextRank step through the ranking held in GameHistoryManager until
        // it returns null.
        while (rankdata != null)
        {
            // Players are recorded only while IsNeedSortRank is true. The local login id fills the
            // local side and every other login id fills the opponent side, so a later rank
            // overwrites an earlier one on the same side.
            if (Singleton<GameHistoryManager>.Instance.IsNeedSortRank() && rankdata != null)
            {
                NetMessage.PLAYER_INFO pInfo = Singleton<RoomManager>.Instance.GetPlayerByLoginId(rankdata.loginId);
                NetMessage.JOIN_INFO pJoin = pInfo.GetJoinInfo();

                if(rankdata.loginId == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
                {
                    joinMyInfo = pJoin;
                }
                else
                {
                    joinEnemyInfo = pJoin;
                }
            }

            rankdata = Singleton<GameHistoryManager>.Instance.GetNextRank();
        }

        // If either side was not found, only the Next button is enabled and neither layout is
        // filled, so the player can still leave.
        if (joinMyInfo == null || joinEnemyInfo == null)
        {
            mNextBtn.SetActive(true);
            return;
        }

        // Hole results are always read for the current hole number, even when the ranking came
        // from the previous hole.
        HoleResult thr = Singleton<GameHistoryManager>.Instance.GetHoleResult(CEngine.Instance.m_nHoleNumber);

        // Results are keyed by the string MakeString builds from the login id. A key missing from
        // the dictionary makes the indexer throw.
        HoleResultData hrMyInfo = thr.m_dicPlayerResult[CUtilPlugin.Instance.MakeString(joinMyInfo.loginId)];
        HoleResultData hrEnemyInfo = thr.m_dicPlayerResult[CUtilPlugin.Instance.MakeString(joinEnemyInfo.loginId)];

        if(hrMyInfo != null && hrEnemyInfo != null)
        {
            // A win needs exactly one of the two flags to be set. Both set, or neither set, is
            // shown as a draw.
            if (hrMyInfo.isGambleHoleWinner && !hrEnemyInfo.isGambleHoleWinner)
            {
                //myplayer win
                MyInfoSet(hrMyInfo, joinMyInfo, true);
                EnemyInfoSet(hrEnemyInfo, joinEnemyInfo, false);
            }
            else if (!hrMyInfo.isGambleHoleWinner && hrEnemyInfo.isGambleHoleWinner)
            {
                //enemy win
                MyInfoSet(hrMyInfo, joinMyInfo, false);
                EnemyInfoSet(hrEnemyInfo, joinEnemyInfo, true);
            }
            else
            {
                //무승부
                DrawInfoSet(hrMyInfo, joinMyInfo, hrEnemyInfo, joinEnemyInfo);
            }
        }
    }

    /// <summary>
    /// Fills the local player's half of the win/lose layout and is always called just before
    /// EnemyInfoSet. It enables the Next button and both side panels and hides the draw layout. The
    /// winning side also shows the round's reward image, the reward money icon and the stacked hole
    /// reward.
    /// </summary>
    private void MyInfoSet(HoleResultData info, NetMessage.JOIN_INFO jf, bool isWin)
    {
        mNextBtn.SetActive(true);
        mMyInfo.mObj.SetActive(true);
        mEnemyInfo.mObj.SetActive(true);
        mDrawObj.SetActive(false);

        if(isWin == true)
        {
            mMyInfo.mWinObj.SetActive(true);
            mMyInfo.mLoseObj.SetActive(false);

            mMyInfo.mPlayerName.text = info.loginId;

            string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(jf.hubUniqueId);

            // With no profile URL the image object is hidden instead of loaded, and it is never
            // re-enabled here.
            if (string.IsNullOrEmpty(url) == false)
            {
                UIManager.Instance.LoadWWWTexture(url, mMyInfo.mPlayerImg);
            }
            else
            {
                mMyInfo.mPlayerImg.gameObject.SetActive(false);
            }

            GambleMatchSkinsRewardData reward = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithIDX(Singleton<GambleMatchManager>.Instance.SelectRound.Index);

            string imgPath = string.Format("SkinsMatch/{0}", Singleton<GambleMatchManager>.Instance.GetGambleMatchRoundData(Singleton<GambleMatchManager>.Instance.SelectRound.Index).m_strImgReward);
            mMyInfo.mRewardImg.sprite = UIManager.GetSprite(imgPath);
            mMyInfo.mRewardIcon.sprite = UIManager.GetSkinsMoneySprite(reward.mRewardType);
            // The "#,#" format adds group separators, so 12500 becomes "12,500". A value of 0
            // formats as an empty string.
            mMyInfo.mRewardCnt.text = string.Format("{0:#,#}", Singleton<GambleMatchManager>.Instance.StackHoleReward);
        }
        else
        {
            mMyInfo.mWinObj.SetActive(false);
            mMyInfo.mLoseObj.SetActive(true);

            mMyInfo.mPlayerName.text = info.loginId;

            string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(jf.hubUniqueId);

            if (string.IsNullOrEmpty(url) == false)
            {
                UIManager.Instance.LoadWWWTexture(url, mMyInfo.mPlayerImg);
            }
            else
            {
                mMyInfo.mPlayerImg.gameObject.SetActive(false);
            }
        }

        // The score and point lines appear only on an extra hole. A positive score gets a plus
        // sign, zero is replaced by localized text, and a negative score is shown as is: 2 becomes
        // "+2" and -1 stays "-1".
        if(Singleton<GambleMatchManager>.Instance.IsExtraHole())
        {
            string winStr = info.score.ToString();
            if (info.score > 0)
                winStr = string.Format("+{0}", info.score);
            else if (info.score == 0)
                winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576", true);

            // On the losing side, a match that ended by concession replaces the score text with a
            // different localized string.
            if (isWin == false && isConcedeEnd())
                winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2716", true); //기권승

            mMyInfo.mWinScoreObj.SetActive(true);
            mMyInfo.mWinPointObj.SetActive(true);

            mMyInfo.mWinScoreCnt.text = winStr;
            mMyInfo.mWinPointCnt.text = info.holeCompensation.ToString();
        }
        else
        {
            mMyInfo.mWinScoreObj.SetActive(false);
            mMyInfo.mWinPointObj.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors MyInfoSet for the opponent's half but does not touch the Next button, which relies
    /// on MyInfoSet having been called first. Its localized lookups pass false where MyInfoSet
    /// passes true.
    /// </summary>
    private void EnemyInfoSet(HoleResultData info, NetMessage.JOIN_INFO jf, bool isWin)
    {
        mMyInfo.mObj.SetActive(true);
        mEnemyInfo.mObj.SetActive(true);
        mDrawObj.SetActive(false);

        if (isWin == true)
        {
            mEnemyInfo.mWinObj.SetActive(true);
            mEnemyInfo.mLoseObj.SetActive(false);

            mEnemyInfo.mPlayerName.text = info.loginId;

            //상대방의 이미지텍스쳐를 받아옵니다.
            string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(jf.hubUniqueId);

            if (string.IsNullOrEmpty(url) == false)
            {
                UIManager.Instance.LoadWWWTexture(url, mEnemyInfo.mPlayerImg);
            }
            else
            {
                mEnemyInfo.mPlayerImg.gameObject.SetActive(false);
            }

            GambleMatchSkinsRewardData reward = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithIDX(Singleton<GambleMatchManager>.Instance.SelectRound.Index);

            string imgPath = string.Format("SkinsMatch/{0}", Singleton<GambleMatchManager>.Instance.GetGambleMatchRoundData(Singleton<GambleMatchManager>.Instance.SelectRound.Index).m_strImgReward);
            mEnemyInfo.mRewardImg.sprite = UIManager.GetSprite(imgPath);
            mEnemyInfo.mRewardIcon.sprite = UIManager.GetSkinsMoneySprite(reward.mRewardType);
            mEnemyInfo.mRewardCnt.text = string.Format("{0:#,#}", Singleton<GambleMatchManager>.Instance.StackHoleReward);
        }
        else
        {
            mEnemyInfo.mWinObj.SetActive(false);
            mEnemyInfo.mLoseObj.SetActive(true);

            mEnemyInfo.mPlayerName.text = info.loginId;

            //상대방의 이미지텍스쳐를 받아옵니다.
            string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(jf.hubUniqueId);

            if (string.IsNullOrEmpty(url) == false)
            {
                UIManager.Instance.LoadWWWTexture(url, mEnemyInfo.mPlayerImg);
            }
            else
            {
                mEnemyInfo.mPlayerImg.gameObject.SetActive(false);
            }

            // These score and point objects are hidden for a losing opponent, but the extra-hole
            // branch below turns them back on.
            mEnemyInfo.mWinScoreObj.SetActive(false);
            mEnemyInfo.mWinPointObj.SetActive(false);
        }

        if (Singleton<GambleMatchManager>.Instance.IsExtraHole())
        {
            string winStr = info.score.ToString();
            if (info.score > 0)
                winStr = string.Format("+{0}", info.score);
            else if (info.score == 0)
                winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576", false); //무승부

            if (isWin == false && isConcedeEnd())
                winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2716", false); //기권승

            mEnemyInfo.mWinScoreObj.SetActive(true);
            mEnemyInfo.mWinPointObj.SetActive(true);

            mEnemyInfo.mWinScoreCnt.text = winStr;
            mEnemyInfo.mWinPointCnt.text = info.holeCompensation.ToString();
        }
        else
        {
            mEnemyInfo.mWinScoreObj.SetActive(false);
            mEnemyInfo.mWinPointObj.SetActive(false);
        }
    }

    /// <summary>
    /// Switches to the draw layout: it hides the Next button and both win/lose panels, then fills
    /// separate name, image and score widgets for each player. Scores use the same plus-sign and
    /// zero rules as the extra-hole text, with no concession override.
    /// </summary>
    private void DrawInfoSet(HoleResultData myinfo, NetMessage.JOIN_INFO myJi, HoleResultData enemyinfo, NetMessage.JOIN_INFO enemyJi)
    {
        mNextBtn.SetActive(false);

        mMyInfo.mObj.SetActive(false);
        mEnemyInfo.mObj.SetActive(false);

        mDrawObj.SetActive(true);

        mMyPlayerName.text = myinfo.loginId;

        string myUrl = Singleton<HubProfileTexMgr>.Instance.GetUrl(myJi.hubUniqueId);

        if (string.IsNullOrEmpty(myUrl) == false)
        {
            UIManager.Instance.LoadWWWTexture(myUrl, mMyPlayerImg);
        }
        else
        {
            mMyPlayerImg.gameObject.SetActive(false);
        }

        string winStr = myinfo.score.ToString();
        if (myinfo.score > 0)
            winStr = string.Format("+{0}", myinfo.score);
        else if (myinfo.score == 0)
            winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576", false); //무승부

        mMyScoreCnt.text = winStr;

        mEnemyPlayerName.text = enemyinfo.loginId;

        string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(enemyJi.hubUniqueId);

        if (string.IsNullOrEmpty(url) == false)
        {
            UIManager.Instance.LoadWWWTexture(url, mEnemyPlayerImg);
        }
        else
        {
            mEnemyPlayerImg.gameObject.SetActive(false);
        }

        winStr = enemyinfo.score.ToString();
        if (enemyinfo.score > 0)
            winStr = string.Format("+{0}", enemyinfo.score);
        else if (enemyinfo.score == 0)
            winStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576", false); //무승부

        mEnemyScoreCnt.text = winStr;
    }

    // Function GetHoleResultData
    // playerId로 hole result 찾기
    System.Collections.Generic.List<HoleResultData> GetHoleResultData(string playerId)
    {
        int i = 0;
        var list = new System.Collections.Generic.List<HoleResultData>();

        list.Clear();

        var rt = Singleton<GameHistoryManager>.Instance.GetHoleResult(CEngine.Instance.m_nHoleNumber);
        // Returns an empty list if the current hole has no result, has no player entries or has no
        // entry for playerId. Otherwise the list holds that one entry.
        if (null != rt && 0 < rt.m_dicPlayerResult.Count)
        {
            var gmrd = rt.FindDataByloginID(playerId);
            if (null != gmrd)
            {
                list.Add(gmrd);

                i += Mathf.FloorToInt(gmrd.holeCompensation);
            }
        }

        return list;
    }

    public void OnNextBtn()
    {
        // The finished flag is set on the match manager before EndGame runs, then the screen is
        // popped with false where the other screens here pass true.
        Singleton<GambleMatchManager>.Instance.SkinsMatch_GameFinish = true;

        CEngine.Instance.EndGame();

        UIManager.Instance.Pop(false);
    }

    /// <summary>
    /// Returns true if either player's IsConcedeEnd is true. If either player instance is missing,
    /// it logs an error and returns false.
    /// </summary>
    public bool isConcedeEnd()
    {
        CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
        if (null == myPlayer)
        {
            Singleton<LogManager>.Instance.LogError("MyPlayer Instance is null");
            return false;
        }

        // The opponent is found by passing the local player's name to GetOtherPlayerByloginId.
        CPlayer otherPlayer = CPlayerManager.GetOtherPlayerByloginId(myPlayer.GetPlayerName());
        if (null == otherPlayer)
        {
            Singleton<LogManager>.Instance.LogError("otherPlayer Instance is null");
            return false;
        }

        if (myPlayer.IsConcedeEnd() || otherPlayer.IsConcedeEnd())
        {
            return true;
        }

        return false;
    }
}
