using System.Collections.Generic;
using UnityEngine;

public class ScoreST
{
    public int Score;
    public bool AI;
    public int Fairways;
    public int GIR;
    public int Putts;
    public int SandShots;
    public int PenaltyStrokes;
};

/// <summary>
/// Keeps one score record per hole. mCurrentIndex is set to 0 in Init and moves to the new
/// record in NextHole, so SetScore and ScoreInfo use the current hole.
/// </summary>
public class CScoreMgr : Singleton<CScoreMgr>
{
    private int                 mStartHoleNumber;
    private string              mTourName;
    private string              mCourseName;
    private List<ScoreST>       mScore = new List<ScoreST>();
    private int                 mCurrentIndex;

    public void SetStartHoleNumber(int holeNumber)
    {
        mStartHoleNumber = holeNumber;
    }

    public void SetHoleResult(NetMessage.sGAME_NOT_GAME_HOLE_RESULT msg)
    {
    }

    public void Init(int startHoleNumber, string tourName, string courseName)
    {
        mStartHoleNumber	        = startHoleNumber;
        mTourName			        = tourName;
        mCourseName			        = courseName;
        mScore.Clear();

        mCurrentIndex = 0;
        mScore.Add(new ScoreST());
    }

    public void NextHole()
    {
        mScore.Add(new ScoreST());
        mCurrentIndex = mScore.Count - 1;
    }

    public void SetScore( int score )
    {
        // Throws if Init has not added the first record.
        mScore[mCurrentIndex].Score = score;
    }

    public ScoreST ScoreInfo
    {
        get { return mScore[mCurrentIndex]; }
    }
}
