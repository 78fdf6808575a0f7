using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// The skins (gamble) match: its open window and course, the layers of match cells, the hole
/// rewards, the clover boxes, and the 1:1 hole rules of a running match (fixed win or loss, extra
/// holes after a draw). Data: GAMEDATA/GambleMatchScript.
/// </summary>
public class GambleMatchManager : Singleton<GambleMatchManager>
{
    public enum CloverBoxState
    {
        NotStart = 0,           // 비활성화
        Selectable,             // 선택가능
        Proceeding,             // 진행중(알림 전송 가능)
        Waiting_For_Reset,      // Reset대기(Reset 필요)
    }

    private List<GambleMatchLayerData> m_lstLayer = new List<GambleMatchLayerData>();
    private List<GambleMatchCourseData> m_lstCourse = new List<GambleMatchCourseData>();
    private Dictionary<int, GambleMatchSkinsRewardData> m_dicSkinsReward = new Dictionary<int, GambleMatchSkinsRewardData>();
    private Dictionary<int, GambleMatchBoxControlData> m_dicBox = new Dictionary<int, GambleMatchBoxControlData>();
    private GambleMatchBoxPointInfoData m_kBoxPointInfo = new GambleMatchBoxPointInfoData();
    private List<string> m_lstGambleCountry = new List<string>();

    private GambleMatchLayerData m_kCurrentLayer = null;
    private GambleMatchRoundData m_kSelectRound = null;
    private GambleMatchCourseData m_kSkinsCourse = null;
    private GambleMatchBoxControlData m_kCurCloverBox = null;
    private sGAME_NOT_GAME_HOLE_LOADING_INFO m_kDrawLoadingInfo = null;

    // open window of the match; the course changes every mResetTime
    public DateTime mStartTime = DateTime.MinValue;
    public DateTime mEndTime = DateTime.MinValue;
    public TimeSpan mResetTime = TimeSpan.Zero;
    public int mStartCount = 0;                         // seconds of the start countdown
    public TimeSpan StartWaitingTime = TimeSpan.Zero;
    public int MIN_PLAYER = 2;

    public CloverBoxState mCloverBoxState = CloverBoxState.NotStart;
    public DateTime mCloverBoxTime = DateTime.MinValue;
    public int mCurBoxId = 0;

    public List<int> mSkinsPlayHoleList = new List<int>();     // holes loaded in this match, in order
    public int StackHoleReward = 0;
    public bool SkinsMatch_GameFinish = false;
    public bool LobbyLock = false;
    public bool ChannelMove = false;
    public bool DrawCheck = false;

    public GambleMatchManager()
    {
        Parse("GAMEDATA/GambleMatchScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile);

        foreach (XmlNode kNode in doc.SelectNodes("/db/GambleMatch_Control_Set/GambleMatch_Control_Info"))
        {
            XmlElement xe = kNode as XmlElement;
            DateTime.TryParse(xe.GetAttribute("Start_Time"), out mStartTime);
            DateTime.TryParse(xe.GetAttribute("End_Time"), out mEndTime);
            int iValue = 0;
            if (int.TryParse(xe.GetAttribute("Reset_Time"), out iValue))
                mResetTime = TimeSpan.FromMinutes(iValue);
            int.TryParse(xe.GetAttribute("Start_Count"), out mStartCount);
            if (int.TryParse(xe.GetAttribute("Start_Waiting_Time"), out iValue))
                StartWaitingTime = TimeSpan.FromSeconds(iValue);
            int.TryParse(xe.GetAttribute("Min_Player"), out MIN_PLAYER);
            m_lstGambleCountry.Clear();
            foreach (string strCountry in xe.GetAttribute("Gamble_Country").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                m_lstGambleCountry.Add(strCountry.Trim().ToUpper());
        }

        // Each layer holds its match cells.
        foreach (XmlNode kNode in doc.SelectNodes("/db/GambleMatch_Layer_Set/GambleMatch_Layer_Info"))
        {
            XmlElement xe = kNode as XmlElement;
            GambleMatchLayerData kLayer = new GambleMatchLayerData(Convert.ToInt32(xe.GetAttribute("Layer_Index")), XMLUtil.ParseBool(xe.GetAttribute("Active")));
            foreach (XmlNode kRoundNode in xe.SelectNodes("GambleMatch_Round_Info"))
            {
                GambleMatchRoundData kRound = new GambleMatchRoundData();
                if (kRound.ParseData(kRoundNode as XmlElement))
                    kLayer.AddGambleMatchRoundData(kRound);
            }
            m_lstLayer.Add(kLayer);
        }

        foreach (XmlNode kNode in doc.SelectNodes("/db/GambleMatch_Course_Set/GambleMatch_Course_Info"))
        {
            GambleMatchCourseData kCourse = new GambleMatchCourseData();
            if (kCourse.ParseData(kNode as XmlElement))
                m_lstCourse.Add(kCourse);
        }

        foreach (XmlNode kNode in doc.SelectNodes("/db/GambleMatch_Reward_Set/GambleMatch_Reward_Info"))
        {
            GambleMatchSkinsRewardData kReward = new GambleMatchSkinsRewardData();
            if (kReward.ParseData(kNode as XmlElement) && !m_dicSkinsReward.ContainsKey(kReward.Index))
                m_dicSkinsReward.Add(kReward.Index, kReward);
        }

        foreach (XmlNode kNode in doc.SelectNodes("/db/CloverBox_Control_Set/CloverBox_Control_Info"))
        {
            GambleMatchBoxControlData kBox = new GambleMatchBoxControlData();
            if (kBox.ParseData(kNode as XmlElement) && !m_dicBox.ContainsKey(kBox.mBoxIndex))
                m_dicBox.Add(kBox.mBoxIndex, kBox);
        }

        foreach (XmlNode kNode in doc.SelectNodes("/db/CloverBox_Point_Set/CloverBox_Point_Info"))
            m_kBoxPointInfo.ParseData(kNode as XmlElement);

        return true;
    }

    public string MyCountry
    {
        get { return Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode; }
    }

    /// <summary>
    /// True where betting is allowed: the player's country is one of the data's gamble countries.
    /// </summary>
    public bool CheckPossibleCountry()
    {
        return m_lstGambleCountry.Contains(MyCountry.ToUpper());
    }

    /// <summary>
    /// The mode board shows the skins match while it has an active layer.
    /// </summary>
    public bool CheckShowBtn()
    {
        return m_lstLayer.Exists(rx => rx.isActive);
    }

    public GambleMatchLayerData CurrentLayer
    {
        get { return m_kCurrentLayer; }
    }

    /// <summary>
    /// The first active layer with a cell open to the player's grade and level; false when none is.
    /// </summary>
    public bool SetCurrentLayer()
    {
        int iGrade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

        m_kCurrentLayer = null;
        for (int i = 0; i < m_lstLayer.Count; ++i)
        {
            if (!m_lstLayer[i].isActive)
                continue;

            foreach (GambleMatchRoundData kRound in m_lstLayer[i].GambleMatchRoundDatas.Values)
            {
                if (kRound.mMinGrade <= iGrade && iGrade <= kRound.mMaxGrade && kRound.mMinLevel <= iLevel && iLevel <= kRound.mMaxLevel)
                {
                    m_kCurrentLayer = m_lstLayer[i];
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The cells of the current layer (of the first layer when none is set), by index.
    /// </summary>
    public List<GambleMatchRoundData> GetCompetitionDatas()
    {
        List<GambleMatchRoundData> lstRound = new List<GambleMatchRoundData>();
        GambleMatchLayerData kLayer = m_kCurrentLayer;
        if (kLayer == null && m_lstLayer.Count > 0)
            kLayer = m_lstLayer[0];
        if (kLayer == null)
            return lstRound;

        lstRound.AddRange(kLayer.GambleMatchRoundDatas.Values);
        lstRound.Sort((a, b) => a.Index.CompareTo(b.Index));
        return lstRound;
    }

    public GambleMatchRoundData GetCompetitionData(int iMatchIndex)
    {
        for (int i = 0; i < m_lstLayer.Count; ++i)
        {
            if (m_lstLayer[i].GambleMatchRoundDatas.ContainsKey(iMatchIndex))
                return m_lstLayer[i].GambleMatchRoundDatas[iMatchIndex];
        }
        return null;
    }

    public GambleMatchRoundData GetGambleMatchRoundData(int iMatchIndex)
    {
        return GetCompetitionData(iMatchIndex);
    }

    public GambleMatchRoundData SelectRound
    {
        get { return m_kSelectRound; }
    }

    public void SetSelectRound(int iMatchIndex)
    {
        m_kSelectRound = GetCompetitionData(iMatchIndex);
    }

    public GambleMatchSkinsRewardData GetRewardSkinsWithIDX(int iIndex)
    {
        GambleMatchSkinsRewardData kReward = null;
        m_dicSkinsReward.TryGetValue(iIndex, out kReward);
        return kReward;
    }

    public GambleMatchSkinsRewardData GetRewardSkinsWithMatchID(int iMatchIndex)
    {
        foreach (GambleMatchSkinsRewardData kReward in m_dicSkinsReward.Values)
        {
            if (kReward.MatchIndex == iMatchIndex)
                return kReward;
        }
        return null;
    }

    public GambleMatchCourseData SkinsCourse
    {
        get { return m_kSkinsCourse; }
    }

    /// <summary>
    /// The course the server plays now, by its tournament.
    /// </summary>
    public void SetSkinsCourseData(int iTournamentIndex)
    {
        GambleMatchCourseData kCourse = m_lstCourse.Find(rx => rx.m_tournament != null && rx.m_tournament.ID == iTournamentIndex);
        if (kCourse != null)
            m_kSkinsCourse = kCourse;
    }

    public GambleMatchBoxControlData CurCloverBox
    {
        get { return m_kCurCloverBox; }
    }

    public void SetCurCloverBox(int iBoxId)
    {
        m_kCurCloverBox = GetGambleMatchBoxData(iBoxId);
    }

    public GambleMatchBoxControlData GetGambleMatchBoxData(int iBoxId)
    {
        GambleMatchBoxControlData kBox = null;
        m_dicBox.TryGetValue(iBoxId, out kBox);
        return kBox;
    }

    public GambleMatchBoxPointInfoData GetGambleMatchBoxPointInfoData()
    {
        return m_kBoxPointInfo;
    }

    /// <summary>
    /// The player's driver distance with the distance of the equipped glove and armlet, which
    /// decides the distance brackets offered.
    /// </summary>
    public float GetMyDistanceWithItem()
    {
        short[] Abilities = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        float fDistance = CStatData.Instance.GetAbilityDriverDistanceMeter(Abilities, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);

        InvenUseItem glove = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.eUSEITEM_TYPE_GLOVE);
        if (glove != null)
            fDistance += Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, glove.m_iItemID);

        InvenUseItem arm = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.eUSEITEM_TYPE_ARMLET);
        if (arm != null)
            fDistance += Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, arm.m_iItemID);

        return fDistance;
    }

    #region Holes of a running match
    private int RegularHoleCount
    {
        get
        {
            Tournament kTour = Singleton<RoomManager>.Instance.CurTournament;
            return (kTour != null) ? kTour.m_byHoleCount : int.MaxValue;
        }
    }

    /// <summary>
    /// Records the hole the server loads; true when the regular holes are all played, so this is a
    /// play-off hole after a draw.
    /// </summary>
    public bool IsExtraHole(int iHoleIndex)
    {
        bool bExtra = mSkinsPlayHoleList.Count >= RegularHoleCount;
        mSkinsPlayHoleList.Add(iHoleIndex);
        return bExtra;
    }

    /// <summary>
    /// True while a play-off hole is played.
    /// </summary>
    public bool IsExtraHole()
    {
        return mSkinsPlayHoleList.Count > RegularHoleCount;
    }

    /// <summary>
    /// A draw keeps the play-off hole's loading info until the result screen has shown the draw.
    /// </summary>
    public void DrawLoadingInfoSave(sGAME_NOT_GAME_HOLE_LOADING_INFO kInfo)
    {
        m_kDrawLoadingInfo = kInfo;
        DrawCheck = true;
    }

    public void DrawLoadingSwitch()
    {
        DrawCheck = false;
        if (m_kDrawLoadingInfo == null)
            return;

        sGAME_NOT_GAME_HOLE_LOADING_INFO kInfo = m_kDrawLoadingInfo;
        m_kDrawLoadingInfo = null;
        Singleton<CNetwork>.Instance.OnGameNotGameHoleLoadingInfo(kInfo);
    }

    public bool IsOtherPlayerHoleOut(CPlayer kPlayer)
    {
        CPlayer kOther = CPlayerManager.GetOtherPlayerByloginId(kPlayer.GetPlayerName());
        return kOther != null && kOther.IsHoleOut();
    }

    /// <summary>
    /// The other player has holed out in fewer strokes than the player took: the hole is theirs.
    /// </summary>
    public bool IsFixedWin(CPlayer kPlayer)
    {
        CPlayer kOther = CPlayerManager.GetOtherPlayerByloginId(kPlayer.GetPlayerName());
        return kOther != null && kOther.IsHoleOut() && kOther.GetShotCount() < kPlayer.GetShotCount();
    }

    /// <summary>
    /// The other player has holed out and the player, not yet in, has used as many strokes: the
    /// player can no longer halve the hole.
    /// </summary>
    public bool IsFixedLose(CPlayer kPlayer)
    {
        CPlayer kOther = CPlayerManager.GetOtherPlayerByloginId(kPlayer.GetPlayerName());
        return kOther != null && kOther.IsHoleOut() && !kPlayer.IsHoleOut() && kPlayer.GetShotCount() >= kOther.GetShotCount();
    }
    #endregion
}
