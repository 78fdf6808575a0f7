/*
 * Static helpers that read device memory and format byte counts as text. The available-memory
 * figure and the low-memory flag come through a Java class, so those work only on Android.
 */
using UnityEngine;
using gs;

public class MemoryUtil
{
    static bool mIsLowMemory = false;

    public static long GetTotalHeapSize()
    {
        return SystemInfo.systemMemorySize;
    }

    public static long GetAvailHeapSize()
    {
        AndroidJavaClass utils = new AndroidJavaClass("com.galrarex.golfstar.utils.GolfStarUtils");
        return utils.CallStatic<long>("getAvailMemory");
    }

    public static bool IsLowMemory
    {
        get
        {
            AndroidJavaClass utils = new AndroidJavaClass("com.galrarex.golfstar.utils.GolfStarUtils");
            return (bool)utils.CallStatic<bool>("isLowMemory");
        }
        set { mIsLowMemory = value; }        
    }

    public static string ChangeHumanValue(long value)
    {
        // Bytes are cut to whole megabytes. Above 1024 the text is whole gigabytes, a dot, the
        // leftover megabytes and G, so 3072 MB gives 3.0G; exactly 1024 MB stays 1024 with the
        // localized suffix.
        value = (int)(value / (1024 * 1024));
        string strReturn = string.Empty;

        if (value > 1024)
        {
            strReturn = (int)(value / 1024) + string.Empty;
            strReturn += "." + (value % 1024) + "G";
        }
        else
        {
            strReturn = value + Singleton< LocalizedMgr >.Instance.GetLocalText("strkey_BigM", true);
        }

        return strReturn;
    }
}
