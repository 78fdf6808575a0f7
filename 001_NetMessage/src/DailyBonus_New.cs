/*
 * Counts down the time left until midnight by TimeManager time, rewriting the timer text each
 * second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DailyBonus_New : DailyBonusBase 
{
    private UIText m_Timer;

    public override void Initalize(params object[] obj)
	{
		base.Initalize(obj);
        // Stopping the coroutine by name before starting it keeps one countdown when Initalize is
        // called again.
        StopCoroutine("StartTimer");
        StartCoroutine("StartTimer");
    }

    IEnumerator StartTimer()
    {
        m_Timer.text = string.Empty;

        while (true)
        {
            // For example, 06:00:00 gives 18:00:00 remaining.
            var time = new System.TimeSpan(24, 0, 0) - Singleton<TimeManager>.Instance.GetCurrentTime().TimeOfDay;

            if (time.Ticks < 0)
                break;

            string strTime = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);

            m_Timer.text = strTime;

            yield return new WaitForSeconds(1f);
        }        
    }
}
