/*
 * Loads achievement definitions from XML into a dictionary keyed by achievement index. It also
 * forwards sign-in, achievement unlock, score report and UI display requests to a static Android
 * Java plugin class through AndroidJavaClass.CallStatic. SetUnlockAchievements joins the two
 * parts: it walks the cleared entries held by ArchiveManager, looks each one up by its data index
 * in the dictionary, and unlocks the matching key. Parse has to run first; until it does, every
 * lookup returns null and nothing is unlocked. The one leaderboard id is shared by score reporting
 * and the leaderboard UI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class GPGSManager : Singleton<GPGSManager>
{    
    public static string GPGS_LeaderBoard_Id = "YOUR_GPGS_LEADERBOARD_ID";        
    public static string GPGS_Application_Id = "YOUR_GPGS_APPLICATION_ID";  
        
    public UI_GpgsBoard mGpgsBoard;
    /// <summary>
    /// Keyed by GPGSAchiveInfo.mIndex; filled only by Parse and read through GetGPGSAchiveInfo.
    /// </summary>
    public Dictionary<int , GPGSAchiveInfo> mDicAchiveInfos = new Dictionary<int , GPGSAchiveInfo>();
    public bool mIsFirstSignIn = true;
    
    /// <summary>
    /// Reads every GPGS_Info element under /db/GPGS_Set and skips any element whose attributes fail
    /// GPGSAchiveInfo.Parse. When an index repeats, the first entry read is kept. Returns true even
    /// when no node matches.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile, false);
        XmlNodeList t_GeneralNodeList = kDoc.SelectNodes("/db/GPGS_Set/GPGS_Info");
        foreach(XmlNode kGeneralNode in t_GeneralNodeList)
        {
            XmlElement kGeneralElement = kGeneralNode as XmlElement;
            GPGSAchiveInfo ainfo = new GPGSAchiveInfo();
            if (ainfo.Parse(kGeneralElement))
            {
                if (!mDicAchiveInfos.ContainsKey(ainfo.mIndex))
                {
                    mDicAchiveInfos.Add(ainfo.mIndex , ainfo);
                }
            }            
        }        
        return true;
    }
    
    public void PlayGameActive()
    {
        // AndroidJavaClass reaches a Java class only when running on Android, and each plugin call
        // in this class builds a fresh handle.
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");            
        CJavaPlugIn.CallStatic("gpgsSign");               
    }
    
    public bool IsSignIn()
    {
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");                
        return CJavaPlugIn.CallStatic<bool>("isSign");          
    }
        
    public void UnlockAchievement(string achievementID)
    {
        Singleton<LogManager>.Instance.Log("1 UnlockAchievement : " + achievementID);
        // Null or empty ids return after the first log line, so the second log line shows whether
        // the plugin call was reached.
        if(string.IsNullOrEmpty(achievementID))
            return;
        Singleton<LogManager>.Instance.Log("2 UnlockAchievement : " + achievementID);
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");            
        CJavaPlugIn.CallStatic("gpgsUnlockAchievement", achievementID);            
    }
    
    public void SetUnlockAchievements()
    {
        Singleton<LogManager>.Instance.Log("SetUnlockAchievements");
        Dictionary<int, ArchiveData>.Enumerator kItor = Singleton<ArchiveManager>.Instance.ClearArchiveInfos.GetEnumerator();
        Singleton<LogManager>.Instance.Log("SetUnlockAchievements count : " + Singleton<ArchiveManager>.Instance.ClearArchiveInfos.Count) ;
        for (; kItor.MoveNext (); ) {			
            ArchiveData data = kItor.Current.Value;

            // A cleared entry's m_nDataIndex must equal an Achieve_Index read from the XML;
            // entries with no match are only logged and nothing is unlocked for them.
            GPGSAchiveInfo ainfo = GetGPGSAchiveInfo(data.m_nDataIndex);
            if (ainfo != null)
            {
                Singleton<LogManager>.Instance.Log("SetUnlockAchievements, GPGSAchiveInfo index is: " + data.m_nDataIndex);
                UnlockAchievement(ainfo.mKey);
            }
            else
            {
                Singleton<LogManager>.Instance.Log("SetUnlockAchievements, GPGSAchiveInfo is null : " + data.m_nDataIndex);
            }
        }
    }   


    public void ReportScore(int score)
    {

        Singleton<LogManager>.Instance.Log("ReportScore " + score);
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");            
        // The score always goes to the single leaderboard in GPGS_LeaderBoard_Id; the plugin
        // receives the id string and the int score.
        CJavaPlugIn.CallStatic("gpgsReportScore", GPGS_LeaderBoard_Id, score);    
    }

    public void ShowAchievementsUI()
    {
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");            
        CJavaPlugIn.CallStatic("gpgsShowAchievement");                
    }

    public void ShowLeaderboardUI()
    {
        AndroidJavaClass CJavaPlugIn = new AndroidJavaClass ("com.galrarex.golfstar.utils.GolfStarUtils");            
        CJavaPlugIn.CallStatic("gpgsShowLeaderBoard", GPGS_LeaderBoard_Id);  
    }

    /// <summary>
    /// Returns null for an unknown index instead of letting the indexer throw, and
    /// SetUnlockAchievements relies on that null check.
    /// </summary>
    public GPGSAchiveInfo GetGPGSAchiveInfo(int index)
    {
        if (!mDicAchiveInfos.ContainsKey(index))
            return null;
        return mDicAchiveInfos[index];
    }
}

/// <summary>
/// One achievement row, filled from the attributes of a single XML element.
/// </summary>
public class GPGSAchiveInfo
{
    public int mIndex;
    public bool mActive;
    public int mPoint;
    public string mName;
    public string mKey;

    public GPGSAchiveInfo ()
    {
    }

    /// <summary>
    /// GPGS_Achieve_Active is checked first with bool.TryParse, so a missing or non-boolean value
    /// fails with a warning before the numbers are read. GetAttribute gives an empty string for a
    /// missing attribute, and Convert.ToInt32 throws FormatException on it or on non-digits; the
    /// catch turns that into false. Name and key may be empty. Fields set before a failure stay on
    /// the object, but Parse in the manager then discards it.
    /// </summary>
    public bool Parse (XmlElement kElement)
    {
        
        try
        {
            if(!bool.TryParse(kElement.GetAttribute ("GPGS_Achieve_Active"), out mActive )) {
                Singleton<LogManager>.Instance.LogWarning("GPGSAchiveInfo, Boolean.TryParse was failed");
                return false;            
            }
            
            mIndex = System.Convert.ToInt32(kElement.GetAttribute("Achieve_Index"));
            mPoint = System.Convert.ToInt32(kElement.GetAttribute("GPGS_Achieve_Point"));
            mName = kElement.GetAttribute("GPGS_Achieve_name");
            mKey = kElement.GetAttribute ("GPGS_Achieve_Key");
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
        
    }
}    
