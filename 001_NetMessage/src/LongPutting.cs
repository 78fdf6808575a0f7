/*
 * Holds the state of the long-putting game mode in one shared singleton: per-round time limits, a
 * rank-point table and start positions that Parse reads from XML, one score record per player
 * login, and the countdown for the current putt. GetRoundPosition picks a start position for a
 * round and places the ball on the terrain. SetPuttingState and ResetPuttingTime load the
 * countdown from the limit table, and RemainTimeTick, called each frame by the mode's HUD, runs it
 * down and ends the putt on time-out. The SetRoundScore methods send results to the matching
 * LongPuttingHallScore by login ID, and UI code reads them back through GetHallResult. Until Parse
 * runs, the limits and positions hold only their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

public class LongPutting : Singleton<LongPutting>
{
    /// <summary>
    /// Number of rounds per hole; the arrays below, IsAllRoundingEnd and LongPuttingHallScore write
    /// the same count of three as literals.
    /// </summary>
    public const int MAX_ROUNDING_COUNT = 3;

    public LongPuttingPositionInfo m_CurrentLongPuttingPositionInfo;

    public LongPuttingScoreBoard m_CurrentLongPuttingScoreBoard;

    public LongPuttingIntro m_CurrentLongPuttingIntro;

    /// <summary>
    /// Set by TimeOver when the local player's round ended because the clock ran out; this class
    /// never clears it.
    /// </summary>
    public bool m_bLastResultTimeOver;

    /// <summary>
    /// Seconds left in the current putt. It is loaded from m_nArrayPuttingLimitTimes and reduced by
    /// frame time, so it can drop below zero before the time-out is handled.
    /// </summary>
    public float m_fRemainTime;

    /// <summary>
    /// Seconds elapsed in the current putt; it restarts only when a putt starts.
    /// </summary>
    public float m_fPassingTime;

    public bool m_bNowPuttingTime;

    /// <summary>
    /// Time limit in whole seconds for each of the three rounds, read from Put_LimitTime_1 to
    /// Put_LimitTime_3. The HUD multiplies it by 1000 to compare it with millisecond records.
    /// </summary>
    public int[] m_nArrayPuttingLimitTimes = new int[3];

    /// <summary>
    /// Starting point per round. In single play it holds a destination ID from 1 to 5, rolled in
    /// GetRoundPosition; in multiplayer GetStartPosition compares it with the full PID.
    /// </summary>
    public int[] m_nCurrentStartingPointID = new int[3];

    public List<LongPuttingRankingPoint> m_ListLongPuttingRankingPoint = new List<LongPuttingRankingPoint>();

    public List<LongPuttingPositionInfo> m_ListLongPuttingPositionInfo = new List<LongPuttingPositionInfo>();

    /// <summary>
    /// When not -1, this overrides the per-round choice in GetStartPosition for every round.
    /// </summary>
    public int m_nAbsoulteStartingPointID = -1;

    public Color m_NoneRecordColor = new Color(1f, 1f, 1f, 0.5f);

    /// <summary>
    /// One record per login ID; InitLongPuttingData keeps the IDs unique.
    /// </summary>
    public List<LongPuttingHallScore> m_ListLongPuttingScore = new List<LongPuttingHallScore>();

    /// <summary>
    /// Adds a record for a new login ID, or only updates the nation code of an existing one, so
    /// calling it again never resets that player's scores.
    /// </summary>
    public void InitLongPuttingData(string aLoginID, string aNationCode)
    {
        if (m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
        {
            return rx.m_strLoginID == aLoginID;
        })) == null)
        {
            LongPuttingHallScore longPuttingHallScore = new LongPuttingHallScore();
            longPuttingHallScore.m_strLoginID = aLoginID;
            longPuttingHallScore.m_strNatinalCode = aNationCode;
            m_ListLongPuttingScore.Add(longPuttingHallScore);
        }
        else
        {
            m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
            {
                return rx.m_strLoginID == aLoginID;
            })).m_strNatinalCode = aNationCode;
        }
    }

    /// <summary>
    /// Stores the distance left to the cup for one round. An unknown login ID is ignored, and
    /// LongPuttingHallScore drops rounds of 3 or more.
    /// </summary>
    public void SetRoundScoreRemainRange(int aCurrentHall, string aLoginID, int aCurrentRound, float aRemainRange)
    {
        LongPuttingHallScore val = m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
        {
            return rx.m_strLoginID == aLoginID;
        }));
        if (val != null)
        {
            val.SetRangeScore(aCurrentHall, aCurrentRound, aRemainRange);
        }
    }

    public void SetRoundScorePuttingTime(int aCurrentHall, string aLoginID, int aCurrentRound, int aPuttingTime)
    {
        LongPuttingHallScore val = m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
        {
            return rx.m_strLoginID == aLoginID;
        }));
        if (val != null)
        {
            // Best time starts at int.MaxValue, so the first recorded time always becomes the
            // best; later times replace it only when strictly lower.
            if (val.GetBestTime() > aPuttingTime)
            {
                val.SetBestTime(aPuttingTime);
            }

            val.SetTimeScore(aCurrentHall, aCurrentRound, aPuttingTime);
        }
    }

    /// <summary>
    /// Sets one hole's ranking points for a player; an unknown login ID does nothing.
    /// </summary>
    public void SetRoundScoreHallRankingScore(int aCurrentHall, string aLoginID, int aHallScore)
    {
        LongPuttingHallScore val = m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
        {
            return rx.m_strLoginID == aLoginID;
        }));
        if (val != null)
        {
            val.SetHallRankingScore(aCurrentHall, aHallScore);
        }
    }

    /// <summary>
    /// Here the round is 1-based: round 1 reads index 0, and any round past the table uses the last
    /// limit, so with three limits round 5 reads index 2. The limit minus m_fRemainTime is
    /// truncated toward zero, e.g. 30 - 12.7 = 17.3 gives 17.
    /// </summary>
    public int GetRemainPuttingTime(int aCurrentRound)
    {
        if (m_nArrayPuttingLimitTimes.Length <= aCurrentRound - 1)
        {
            return (int)((float)m_nArrayPuttingLimitTimes[m_nArrayPuttingLimitTimes.Length - 1] - m_fRemainTime);
        }

        return (int)((float)m_nArrayPuttingLimitTimes[aCurrentRound - 1] - m_fRemainTime);
    }

    /// <summary>
    /// Uses the same clamped 1-based lookup but subtracts the given int with no unit conversion,
    /// e.g. limit 30 and 5 gives 25.
    /// </summary>
    public int GetRemainPuttingTime(int aCurrentRound, int aPassingMiliSecond)
    {
        if (m_nArrayPuttingLimitTimes.Length <= aCurrentRound - 1)
        {
            return m_nArrayPuttingLimitTimes[m_nArrayPuttingLimitTimes.Length - 1] - aPassingMiliSecond;
        }

        return m_nArrayPuttingLimitTimes[aCurrentRound - 1] - aPassingMiliSecond;
    }

    /// <summary>
    /// Starting a putt clears both timers and reloads the limit only on a false-to-true change,
    /// so a repeated start does not reset a running clock. Stopping always reloads the limit.
    /// </summary>
    public void SetPuttingState(bool aSet, int aCurrentRound)
    {
        if (aSet && !m_bNowPuttingTime)
        {
            m_fRemainTime = 0f;
            m_fPassingTime = 0f;
        }
        if ((!m_bNowPuttingTime && aSet) || !aSet)
        {
            ResetPuttingTime(aCurrentRound);
        }
        m_bNowPuttingTime = aSet;
    }

    public bool IsNowPutting()
    {
        return m_bNowPuttingTime;
    }

    /// <summary>
    /// Here the round is a 0-based index; an index past the table leaves m_fRemainTime as it was,
    /// e.g. round 3 with three limits.
    /// </summary>
    public void ResetPuttingTime(int aCurrentRound)
    {
        if (m_nArrayPuttingLimitTimes.Length > aCurrentRound)
        {
            m_fRemainTime = (float)m_nArrayPuttingLimitTimes[aCurrentRound];
        }
    }

    /// <summary>
    /// Per-frame countdown that runs only while the current player is the local one and a putt is
    /// active.
    /// </summary>
    public void RemainTimeTick()
    {
        if (!(CPlayerManager.CurPlayerInstance() == null) && CPlayerManager.CurPlayerInstance().IsMyPlayer())
        {
            if (this.m_bNowPuttingTime)
            {
                this.m_fPassingTime += Time.deltaTime * 1f;
                this.m_fRemainTime -= Time.deltaTime * 1f;
                // Once the clock is below zero, the time-out fires only when the game UI is shown
                // and the shot gauge is not running. Otherwise the clock keeps going negative and
                // the check repeats on the next frame.
                if ((double)this.m_fRemainTime < 0.0)
                {
                    bool flag = false;
                    if ((UnityEngine.Object) CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowGameUI() && !CEngine.Instance.IsGaugeRunState())
                        flag = true;
                    if (flag)
                    {
                        // In multiplayer the time-out goes to the server, and clearing
                        // m_bNowPuttingTime keeps later frames from sending it again. Single play
                        // ends the round locally through TimeOver.
                        if (Singleton<RoomManager>.Instance.IsMultiGame() && CPlayerManager.CurPlayerInstance().IsMyPlayer())
                        {
                            Singleton<CNetwork>.Instance.GAME_REQ_GAME_SHOT_TIMEOVER();
                            this.m_bNowPuttingTime = false;
                            Singleton<LogManager>.Instance.Log("### GAME_REQ_GAME_SHOT_TIMEOVER - GetShotCount() : " + (object) CPlayerManager.MyPlayerInstance().GetShotCount() + " ##");
                        }
                        else
                            this.TimeOver();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the result as a time-out and ends the round only for the local player, but stops the
    /// clock in every case.
    /// </summary>
    public void TimeOver()
    {
        if (CPlayerManager.CurPlayerInstance() != (UnityEngine.Object) null && CPlayerManager.CurPlayerInstance().IsMyPlayer())
        {
            this.m_bLastResultTimeOver = true;
            CPlayerManager.CurPlayerInstance().RoundEnd();
        }
        this.m_bNowPuttingTime = false;
    }

    /// <summary>
    /// Returns null when no record exists for the login ID.
    /// </summary>
    public LongPuttingHallScore GetHallResult(string aLoginID)
    {
        LongPuttingHallScore val = m_ListLongPuttingScore.Find((Predicate<LongPuttingHallScore>)((LongPuttingHallScore rx) =>
        {
            return rx.m_strLoginID == aLoginID;
        }));

        return val;
    }

    /// <summary>
    /// Stopping goes through SetPuttingState, which reloads m_fRemainTime from the limit at aRound
    /// used as a 0-based index.
    /// </summary>
    public void ResetPuttingData(int aRound)
    {
        SetPuttingState(false, aRound);
    }

    /// <summary>
    /// True from the third shot on: a shot count of 3 ends the hole, a count of 2 does not.
    /// </summary>
    public bool IsAllRoundingEnd(int aShotCount)
    {
        Singleton<LogManager>.Instance.LogWarning("### IsAllRoundingEnd - ShotCount : " + aShotCount + " ###");
        if (3 <= aShotCount)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A linear search that returns the first match. Multiplayer matches the full PID, against
    /// either this round's entry of m_nCurrentStartingPointID or the absolute override. Single play
    /// first filters by course and hole, then matches the destination ID.
    /// </summary>
    public LongPuttingPositionInfo GetStartPosition(int aCourseID, int aHallID, int aHallCupID, int aRound, bool aIsMulti = false)
    {
        for (int i = 0; i < this.m_ListLongPuttingPositionInfo.Count; i++)
        {
            if (this.m_ListLongPuttingPositionInfo[i] != null)
            {
                if (aIsMulti)
                {
                    if (this.m_ListLongPuttingPositionInfo[i].m_nPID == this.m_nCurrentStartingPointID[aRound] && this.m_nAbsoulteStartingPointID == -1)
                    {
                        return this.m_ListLongPuttingPositionInfo[i];
                    }
                    if (this.m_ListLongPuttingPositionInfo[i].m_nPID == this.m_nAbsoulteStartingPointID)
                    {
                        return this.m_ListLongPuttingPositionInfo[i];
                    }
                }
                else if (this.m_ListLongPuttingPositionInfo[i].m_nCourseID == aCourseID && this.m_ListLongPuttingPositionInfo[i].m_nHoleID == aHallID)
                {
                    // In single play, a round index past the three-entry array returns null at the
                    // first course-and-hole match instead of searching further.
                    if (this.m_nCurrentStartingPointID.Length > aRound)
                    {
                        if (this.m_nAbsoulteStartingPointID == -1)
                        {
                            if (this.m_ListLongPuttingPositionInfo[i].m_nDestinationID == this.m_nCurrentStartingPointID[aRound])
                            {
                                return this.m_ListLongPuttingPositionInfo[i];
                            }
                        }
                        else if (this.m_ListLongPuttingPositionInfo[i].m_nDestinationID == this.m_nAbsoulteStartingPointID)
                        {
                            return this.m_ListLongPuttingPositionInfo[i];
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                // A null entry is logged and skipped; the search goes on.
                Singleton<LogManager>.Instance.LogError("m_ListLongPuttingPositionInfo[" + i + "] is null");
            }
        }

        // With no match the result is null, and GetRoundPosition then falls back to Vector3.zero.
        return null;
    }

    /// <summary>
    /// In single play every call rolls new destination IDs for all three rounds, each from 1 to 5,
    /// because the int form of Random.Range excludes its upper bound. Multiplayer keeps the IDs
    /// already stored.
    /// </summary>
    public Vector3 GetRoundPosition(int aCourseID, int aHallID, int aHallCupID, int aRound, bool aIsMulti = false)
    {
        if (!aIsMulti)
        {
            this.m_nCurrentStartingPointID = new int[3]
            {
                UnityEngine.Random.Range(0, 5) + 1,
                UnityEngine.Random.Range(0, 5) + 1,
                UnityEngine.Random.Range(0, 5) + 1
            };
        }
        LongPuttingPositionInfo startPosition = this.GetStartPosition(aCourseID, aHallID, aHallCupID, aRound, aIsMulti);
        // Stored even when null, so a failed lookup clears the previous position.
        this.m_CurrentLongPuttingPositionInfo = startPosition;
        Vector3 zero = Vector3.zero;
        if (startPosition != null)
        {
            // The stored 2D point holds world x and z. The height is the terrain height at that
            // point plus the ball radius, so the ball rests on the surface.
            zero = new Vector3(startPosition.m_vStartPosition.x, 0.0f, startPosition.m_vStartPosition.y);
            float num = CTerrain.Instance().GetTerrainHeight(zero) + gs.CConst.BALL_RADIUS_UNITY;
            zero.y = num;
        }
        Singleton<LogManager>.Instance.Log("### Pid (" + (object) (this.m_CurrentLongPuttingPositionInfo != null ? this.m_CurrentLongPuttingPositionInfo.m_nPID : -1) + ")(aRound:" + (object) aRound + ") -lVector : x - " + (object) zero.x + " # y - " + (object) zero.y + " # z - " + (object) zero.z, "white");
        return zero;
    }

    /// <summary>
    /// Reads the limits, rank points and positions from one XML file. Rank-point and position
    /// entries are appended, so a second call duplicates them.
    /// </summary>
    public void Parse(string aXmlPath)
    {
        XMLDoc xmlDoc = new XMLDoc(aXmlPath, false);
        XmlNodeList xmlNodeList1 = xmlDoc.SelectNodes("/db/Master_Set/Control_info");
        XmlElement xmlElement1 = xmlNodeList1[0] as XmlElement;
        XmlElement xmlElement2 = xmlElement1;
        // A missing or non-numeric limit attribute becomes 0, since int.TryParse writes 0 on
        // failure.
        if (xmlElement1 != (XmlElement)null)
        {
            for (int index = 0; index < this.m_nArrayPuttingLimitTimes.Length; ++index)
                int.TryParse(xmlElement2.GetAttribute("Put_LimitTime_" + (index + 1).ToString()), out this.m_nArrayPuttingLimitTimes[index]);
        }
        XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/db/RankPoint_Set/Control_info");
        // Each RankPoint_Set entry pairs a hole rank with the round points it gives.
        foreach (XmlNode current in xmlNodeList2)
        {
            XmlElement xmlElement3 = current as XmlElement;
            XmlElement xmlElement4 = xmlElement3;
            if (!(xmlElement3 == (XmlElement)null))
            {
                LongPuttingRankingPoint puttingRankingPoint = new LongPuttingRankingPoint();
                int.TryParse(xmlElement4.GetAttribute("Hrank"), out puttingRankingPoint.m_nHallRanking);
                int.TryParse(xmlElement4.GetAttribute("Rpoint"), out puttingRankingPoint.m_nRoundPoint);
                this.m_ListLongPuttingRankingPoint.Add(puttingRankingPoint);
            }
        }
        XmlNodeList xmlNodeList3 = xmlDoc.SelectNodes("/db/Position_Set/Control_info");
        foreach (XmlNode current in xmlNodeList3)
        {
            XmlElement xmlElement3 = current as XmlElement;
            XmlElement xmlElement4 = xmlElement3;
            if (!(xmlElement3 == (XmlElement)null))
            {
                LongPuttingPositionInfo puttingPositionInfo = new LongPuttingPositionInfo();
                // The PID needs at least six characters, or Substring throws. Characters 0-2 give
                // the course, 3 the hole and 4-5 the destination, and the whole string gives the
                // PID: "123405" yields course 123, hole 4, destination 5 and PID 123405.
                string attribute = xmlElement4.GetAttribute("PID");
                int.TryParse(attribute.Substring(0, 3), out puttingPositionInfo.m_nCourseID);
                int.TryParse(attribute.Substring(3, 1), out puttingPositionInfo.m_nHoleID);
                int.TryParse(attribute.Substring(4, 2), out puttingPositionInfo.m_nDestinationID);
                int.TryParse(attribute, out puttingPositionInfo.m_nPID);
                string[] strArray = xmlElement4.GetAttribute("Sposition").Split(new char[1]
                {
                    ','
                });
                // Sposition is "x,y" parsed with the invariant culture, so the user's locale does
                // not change the decimal separator. With fewer than two parts the position stays
                // at zero.
                if (strArray.Length >= 2)
                {
                    float.TryParse(strArray[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out puttingPositionInfo.m_vStartPosition.x);
                    float.TryParse(strArray[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out puttingPositionInfo.m_vStartPosition.y);
                }
                this.m_ListLongPuttingPositionInfo.Add(puttingPositionInfo);
            }
        }
    }

    /// <summary>
    /// Formats a millisecond time as seconds, with only as many decimals as needed: 5000 gives "5",
    /// 5300 gives "5.3" and 5340 gives "5.34". No format provider is passed, so the decimal
    /// separator follows the current culture.
    /// </summary>
    public string ScoreToText(int aTimeRecord)
    {
        string retStr = string.Empty;
        if (aTimeRecord % 1000 == 0)
        {
            retStr = ((int)(aTimeRecord / 1000)).ToString();
        }
        else if (aTimeRecord % 100 == 0)
        {
            retStr = string.Format("{0:F1}", aTimeRecord / 1000.0f);
        }
        else
        {
            retStr = string.Format("{0:F2}", aTimeRecord / 1000.0f);
        }
        return retStr;
    }
}
