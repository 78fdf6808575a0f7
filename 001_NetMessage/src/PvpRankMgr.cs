/*
 * Keeps the PvP world ranking list and the player's own rank, and remembers when the ranking's new
 * mark may show again. Rows arrive one at a time through AddWorldRank with a default national
 * code, which SetNational can replace; SetTieRank then flags repeated ranks. GetFirstWorldRank
 * starts a shared enumerator that GetNextWorldRank advances, so a walk begins with the first call.
 * Adding or clearing rows mid-walk makes the next MoveNext throw. The new-mark time is stored per
 * login ID in PlayerPrefs as a small XML document.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections.Generic;

public class PvPRankMgr : Singleton<PvPRankMgr>
{
    const int m_nLastWeekWinnerRank = -1;

    protected PvPMyRank _mMyRankInfo = new PvPMyRank();
    /// <summary>
    /// Zero ticks means no time has been saved, which IsEnableNewMark treats as showing the mark.
    /// </summary>
    protected System.DateTime _mNewMarkCheckTime = new System.DateTime(0);
    protected bool _mNewMarkCheck;

    private List<PvPRankData> _listRankInfo = new List<PvPRankData>();
    /// <summary>
    /// A struct enumerator shared by GetFirstWorldRank and GetNextWorldRank, holding the walk's
    /// position.
    /// </summary>
    private List<PvPRankData>.Enumerator _RankInfoIter;

    protected float m_nMyPosition = 100f;   //상위 0~100%

    // Which week's ranking the ladder board shows
    public enum eWeekRanking
    {
        THIS_WEEK,
        BEFORE_WEEK,

        /// <summary>
        /// Aliases sharing the values of the first two members.
        /// </summary>
        CURRENT_WEEK = THIS_WEEK,
        LAST_WEEK = BEFORE_WEEK,
    }

    public eWeekRanking WeekRanking = eWeekRanking.THIS_WEEK;


    #region Public Methods

    public PvPMyRank MyPvPRankInfo
    {
        get { return _mMyRankInfo; }
    }

    public int LastWeekWinnerRank
    {
        get { return m_nLastWeekWinnerRank; }
    }

    public float GetMyPosition()
    {
        return m_nMyPosition;
    }

    /// <summary>
    /// Rank as a percent of the player count, so rank 5 of 200 gives 2.5. A zero rank or zero count
    /// gives 100.
    /// </summary>
    public void SetMyPosition(float myRank, float playerCount)
    {
        //내상위 %계산법.
        if (playerCount == 0 || myRank == 0)
            m_nMyPosition = 100;
        else
            m_nMyPosition = 100 * myRank / playerCount;
    }

    /// <summary>
    /// The ladder ranking's own line: the rank and the ladder points (the win counts stay).
    /// </summary>
    public void SetMyRank(int myrank, int ladderPoint)
    {
        _mMyRankInfo._nMyRank = myrank;
        _mMyRankInfo._nMyLadderPoint = ladderPoint;
    }

    public void SetMyRank(int myrank, int myCurrentWinningStreak , int curWin, int curLose)
    {
        _mMyRankInfo._nMyRank = myrank;
        _mMyRankInfo._nMyCurrentWinningStreak = myCurrentWinningStreak;
        _mMyRankInfo._nMyCurrentWin = curWin;
        _mMyRankInfo._nMyCurrentLose = curLose;
    }

    public void AddWorldRank(NetMessage.PVP_RANK_INFO info)
    {
        PvPRankData rankInfo = new PvPRankData();
        rankInfo._rankInfo = info;        
        // Every row starts with "A1", the same code GetNational returns for an unknown uid. A null
        // info is dropped, so stored rows always have rank info.
        rankInfo._strNational = "A1";  
        if (null != info)
            _listRankInfo.Add(rankInfo);
    }

    /// <summary>
    /// Updates every row with this uid, not just the first.
    /// </summary>
    public void SetNational(long uid ,string code)
    {
        foreach (PvPRankData rank in _listRankInfo)
        {
            if (rank._rankInfo.uId == uid)
                rank._strNational = code;
        }
    }

    public string GetNational(long uid)
    {
        foreach (PvPRankData rank in _listRankInfo)
        {
            if (rank._rankInfo.uId == uid)
                return rank._strNational;
        }
        return "A1";
    }

    /// <summary>
    /// Restarts the walk, and returns null on an empty list.
    /// </summary>
    public PvPRankData GetFirstWorldRank()
    {
        if (null == _listRankInfo)
            return null;

        _RankInfoIter = _listRankInfo.GetEnumerator();
        if ( _RankInfoIter.MoveNext() == true )
            return _RankInfoIter.Current;

        return null;
    }

    public PvPRankData GetNextWorldRank()
    {
        if (null == _listRankInfo)
            return null;

        // After the last row this keeps returning null.
        if (_RankInfoIter.MoveNext() == true)
            return _RankInfoIter.Current;

        return null;
    }

    public void ClearMyRankInfo()
    {
        MyPvPRankInfo.Clear();
    }

    public void ClearWorldRankInfo()
    {
        if (null == _listRankInfo)
            return;

        _listRankInfo.Clear();
    }

    /// <summary>
    /// Flags a row when its rank equals the previous row's rank, together with every row sharing
    /// that row's uid. Ranks 1, 2, 2, 3 flag only the third row. The previous rank starts at 0, so
    /// a first row with rank 0 is flagged too.
    /// </summary>
    public void SetTieRank()
    {
        List<PvPRankData>.Enumerator iterRank = _listRankInfo.GetEnumerator();
        int nRank = 0;

        while (iterRank.MoveNext())
        {
            if (iterRank.Current._rankInfo.pvpRankData.rank == nRank)
            {
                foreach (PvPRankData data in _listRankInfo)
                {
                    if (data._rankInfo.uId == iterRank.Current._rankInfo.uId)
                        data._bTie = true;
                }
                iterRank.Current._bTie = true;
            }
            nRank = iterRank.Current._rankInfo.pvpRankData.rank;
        }
    }

    #region NewMark Check

    /// <summary>
    /// Shows the mark when no time is saved or the current game time has passed the saved one.
    /// </summary>
    public bool IsEnableNewMark()
    {
        if (_mNewMarkCheckTime.Ticks <= 0)
            return true;

        if (TimeManager.Instance.GetCurrentTime().Ticks > _mNewMarkCheckTime.Ticks)
            return true;

        return false;
    }

    public void SaveNewMarkCheckTime()
    {
        // Hides the mark for six hours from now and saves that time at once.
        const double nNewMarkCheckTime = 6.0f;
        _mNewMarkCheckTime = TimeManager.Instance.GetCurrentTime() + System.TimeSpan.FromHours(nNewMarkCheckTime);
        SaveData();
    }


    public bool SaveData()
    {
        string strXML = string.Empty;
        XmlDocument rankInfo = new XmlDocument();

        // Only the new-mark time is stored. It is written with DateTime.ToString in the current
        // culture and read back with DateTime.TryParse.
        XmlElement profileNode = rankInfo.CreateElement("PvpRankInfo");
        rankInfo.AppendChild(profileNode);
        //자신의 랭크 정보 저장.
        profileNode.SetAttribute("NewMarkEnableTime", _mNewMarkCheckTime.ToString());
    
        //유아이디로 계정 나누기.
        StringWriter sw = new StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        // Saving through an XmlTextWriter into a StringWriter yields the document as a string for
        // PlayerPrefs.
        rankInfo.Save(xw);
        strXML = sw.ToString();

        string strKey = "PvpRankInfo_" + Singleton<LoginData>.Instance.GetLoginID();
        PlayerPrefs.SetString(strKey, strXML);

        return true;
    }

    /// <summary>
    /// Returns false when the stored text is not valid XML, which includes a missing key, since
    /// PlayerPrefs then gives an empty string.
    /// </summary>
    public bool LoadNewMarkEnableTime()
    {
        XmlDocument profileDoc = new XmlDocument();

        try
        {
            string strKey = "PvpRankInfo_" + Singleton<LoginData>.Instance.GetLoginID();
            profileDoc.LoadXml(PlayerPrefs.GetString(strKey));
        }
        catch (XmlException)
        {
            return false;
        }

        XmlNode profileNode = profileDoc.SelectSingleNode("PvpRankInfo");
        XmlElement profileNodeElement = profileNode as XmlElement;
 
            if (profileNodeElement != null)
            {
                if (profileNodeElement.GetAttribute("NewMarkEnableTime") != null)
                {
                    // A failed parse sets the time to DateTime.MinValue, whose zero ticks make
                    // IsEnableNewMark show the mark.
                    System.DateTime.TryParse(profileNodeElement.GetAttribute("NewMarkEnableTime"), out _mNewMarkCheckTime);
                }
            }

        return true;
    }
    #endregion
    #endregion
}
