/*
 * Keeps a game clock anchored to a start time, taken from a server timestamp or from the device
 * clock, and advances it by the device clock's elapsed time. SetStartTime records the start time
 * and the device time at that moment. GetCurrentTime adds the device time passed since then, so it
 * relies on a prior SetStartTime call. The remaining-time helpers subtract that current time from
 * a target.
 */
using UnityEngine;
using System;

public class TimeManager : Singleton<TimeManager>
{

    public TimeSpan _loginSpan;
    DateTime _saveTime;
    
    DateTime _currentTime = DateTime.Now;

    public void SetStartTime(NetMessage.DBTIMESTAMP timeStamp)
    {
        _currentTime = SetTime(timeStamp);

        _saveTime = DateTime.Now;
        
        // Seconds since app start, truncated to whole seconds.
        _loginSpan = new TimeSpan(0,0,(int)Time.realtimeSinceStartup);

        string str = string.Format("{0}h:{1}m:{2}s",_currentTime.Hour, _currentTime.Minute, _currentTime.Second);

        Debug.Log( str );
       
    }
    
    public void SetStartTime()
    {
        _currentTime = DateTime.Now ;

        _saveTime = DateTime.Now;

        _loginSpan = new TimeSpan(0, 0, (int)Time.realtimeSinceStartup);

    }

    /// <summary>
    /// Returns a DateTime of zero ticks when the fields do not form a valid date, such as month 13,
    /// because the constructor's exception is swallowed.
    /// </summary>
    public DateTime SetTime(NetMessage.DBTIMESTAMP timeStamp)
    {
        try
        {
            return new DateTime((int)timeStamp.year,
                              (int)timeStamp.month,
                              (int)timeStamp.day,
                              (int)timeStamp.hour,
                              (int)timeStamp.minute,
                              (int)timeStamp.second);
        }
        catch
        {
        }
        return new DateTime(0);

    }

    public DateTime GetCurrentTime()
    {
        // Example: start 12:00:00 saved when the device read 09:00:00; at device time 09:05:00
        // this returns 12:05:00.
        TimeSpan span = DateTime.Now - _saveTime;
        return _currentTime + span;

    }

    public TimeSpan GetRemainTime(NetMessage.DBTIMESTAMP endTime)
    {
        DateTime endDate = SetTime(endTime);
        TimeSpan span = endDate - GetCurrentTime();
        return span;

    }

    public TimeSpan GetRemainTime(DateTime time)
    {
        TimeSpan span = time - GetCurrentTime();
        return span;
    }

    // from a given now (a shifted clock)
    public TimeSpan GetRemainTime(DateTime time, DateTime now)
    {
        return time - now;
    }
    // the time left of the running event bonus a lobby mode button shows
    public TimeSpan m_NextBuffEventTime;
    public void SetNextBuffEventTime(TimeSpan span)
    {
        m_NextBuffEventTime = span;
    }

    public DateTime StartTime
    {
        get { return _currentTime; }
    }
    #region Public Methods
    #endregion
}
