/*
 * Plain data holder for an alarm popup: two text lines, button label, timings and flags.
 */
using UnityEngine;

using NetMessage;


public class AlarmData : System.Object
{
    public string text1;
    public string text2;
    public string btnText;

    public int viewTime;
    public int delayTime;

    public bool guideActive;
    public bool active;
}
