using System.Collections.Generic;

/// <summary>
/// Keeps log lines by filter keyword for the in-game log viewer: mFilterList holds every keyword
/// seen, mFilterOnList whether each is switched on, and MakeList builds mViewLogList from them.
/// </summary>
public class LogMgrEX : Singleton<LogMgrEX>
{
    private class LogLine
    {
        public string mFilter;
        public string mLog;
    }

    private List<LogLine> mLogList = new List<LogLine>();

    public List<string> mFilterList = new List<string>();
    public List<bool> mFilterOnList = new List<bool>();
    public List<string> mViewLogList = new List<string>();

    public void AddLog(string log, string filter)
    {
        LogLine line = new LogLine();
        line.mLog = log;
        line.mFilter = filter;
        mLogList.Add(line);

        if (mFilterList.Contains(filter) == false)
        {
            mFilterList.Add(filter);
            mFilterOnList.Add(false);
        }
    }

    public void ToggleValue(int index)
    {
        if (index < 0 || index >= mFilterOnList.Count)
            return;

        mFilterOnList[index] = !mFilterOnList[index];
    }

    public void ToggleValue(string filter, bool bOn)
    {
        int index = mFilterList.IndexOf(filter);
        if (index < 0)
            return;

        mFilterOnList[index] = bOn;
    }

    /// <summary>
    /// The lines of every switched-on filter, and with a keyword also the lines that contain it.
    /// </summary>
    public void MakeList(string keyword)
    {
        mViewLogList.Clear();
        foreach (LogLine line in mLogList)
        {
            int index = mFilterList.IndexOf(line.mFilter);
            bool bOn = (index >= 0 && mFilterOnList[index]);
            if (bOn || (string.IsNullOrEmpty(keyword) == false && line.mLog.Contains(keyword)))
            {
                mViewLogList.Add(line.mLog);
            }
        }
    }

    /// <summary>
    /// The index of the first shown line at or after start that contains the text, or -1.
    /// </summary>
    public int FindLogIndex(string text, int start)
    {
        for (int i = System.Math.Max(start, 0); i < mViewLogList.Count; ++i)
        {
            if (mViewLogList[i].Contains(text))
                return i;
        }
        return -1;
    }
}
