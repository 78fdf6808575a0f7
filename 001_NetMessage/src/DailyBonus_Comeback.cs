/*
 * Shows a countdown to the end of the current day, taken from TimeManager time and refreshed once
 * per second.
 */
using UnityEngine;
using System.Collections;

public class DailyBonus_Comeback : DailyBonusBase 
{
    private UIText m_Timer;

    public override void Initalize(params object[] obj)
	{
		base.Initalize(obj);
        // Stopping the coroutine by name first means repeated Initalize calls leave only one timer
        // running.
        StopCoroutine("StartTimer");
        StartCoroutine("StartTimer");
    }

    IEnumerator StartTimer()
    {
        m_Timer.text = string.Empty;

        while (true)
        {
            // A time of 18:30:15 gives 24h − 18:30:15, shown as 05:29:45.
            var time = new System.TimeSpan(24, 0, 0) - Singleton<TimeManager>.Instance.GetCurrentTime().TimeOfDay;

            if (time.Ticks < 0)
                break;

            string strTime = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);

            m_Timer.text = strTime;

            yield return new WaitForSeconds(1f);
        }        
    }
}
