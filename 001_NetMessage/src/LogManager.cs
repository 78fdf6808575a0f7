/*
 * Keeps one queue of log strings per log type. It turns the queue of the selected type into a
 * capped print list, ordered newest first, which callers read either as one joined string or line
 * by line. RefreshLogPrint rebuilds that list only while the added-log flag is set, which
 * ShowAllLog does, so a new limit takes effect at the next refresh. MakeLog and LogTime tag a
 * message with a short caller tag or the current time, and the crash and test methods pass
 * messages straight to Unity's Debug log.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;

public class LogManager : Singleton<LogManager>
{
    public enum eLOG_TYPE
    {
        LOG_NORMAL, // gs::CLogManager::LOG_NORMAL
        LOG_ERROR,
        LOG_ALL,

        /// <summary>
        /// LOG_MAX is the number of real types and sizes the queue array, so any new type must be
        /// declared before it.
        /// </summary>
        LOG_MAX,
    };

    private const int MAX_LOGLIMIT = 256;
    private const int MAX_LOGPRINTLIMIT = 10;

    /// <summary>
    /// Selects the queue that RefreshLogPrint reads. It defaults to LOG_ALL.
    /// </summary>
    private eLOG_TYPE m_kCurLogType = eLOG_TYPE.LOG_ALL;

    private LogPrinter m_kPrinter = null;

    public string m_strPrintMsg = string.Empty;

    /// <summary>
    /// Set by ShowAllLog. RefreshLogPrint does nothing until the flag is true, and then clears it.
    /// </summary>
    private bool m_bAddedLog = false;
    
    private int m_iCurPrintLimit = MAX_LOGPRINTLIMIT;
    /// <summary>
    /// The print list that RefreshLogPrint rebuilds. Because it is a stack, it enumerates the most
    /// recently pushed entry first.
    /// </summary>
    private Stack<string> m_lstLogPrint = new Stack<string>();
    /// <summary>
    /// Shared cursor for GetFirstLogPrint and GetNextLogPrint, so only one line-by-line walk can
    /// run at a time.
    /// </summary>
    private Stack<string>.Enumerator m_itLogPrint;

    private Dictionary<eLOG_TYPE, string> m_dicLog = new Dictionary<eLOG_TYPE, string>();
    /// <summary>
    /// The array's queue slots are created in the constructor, one per log type.
    /// </summary>
    private Queue<string>[] m_queLogDB = new Queue<string>[(int)eLOG_TYPE.LOG_MAX];

    public LogManager()
    {
        for (int i = 0; i < m_queLogDB.Length; ++i)
            m_queLogDB[i] = new Queue<string>();
    }

    public void SetPrinter(LogPrinter kPrinter)
    {
    }

    public void SetLogType(eLOG_TYPE eType)
    {
        // Changing the type does not mark the print list stale. The list is rebuilt from the new
        // queue only after the flag is next set.
        m_kCurLogType = eType;
    }

    public int GetPrintLine()
    {
        return m_lstLogPrint.Count;
    }

    public void RefreshLogPrint()
    {
        if (!m_bAddedLog)
        {
            return;
        }

        m_bAddedLog = false;

        // The old list is cleared even when the selected queue is empty, which leaves nothing to
        // print.
        m_lstLogPrint.Clear();

        if (m_queLogDB[(int)m_kCurLogType].Count == 0)
        {
            return;
        }

        // Counts the oldest entries to pass over. With 15 queued and a limit of 10 the count is 5,
        // and a queue at or under the limit gives 0.
        int dwSkipCount = Math.Max(0, m_queLogDB[(int)m_kCurLogType].Count - m_iCurPrintLimit);

        Queue<string>.Enumerator it = m_queLogDB[(int)m_kCurLogType].GetEnumerator();

        while (it.MoveNext())
        {
            if (dwSkipCount-- == 0)
            {
                break;
            }
        }

        while (it.MoveNext())
        {
            // Entries are pushed from oldest to newest, so the stack hands them back newest first.
            m_lstLogPrint.Push(it.Current);
        }
    }

    public string GetPrintMessage()
    {
        // The joined text is also kept in the public m_strPrintMsg field.
        m_strPrintMsg = string.Empty;

        if (m_lstLogPrint.Count == 0)
        {
            return m_strPrintMsg;
        }

        Stack<string>.Enumerator it = m_lstLogPrint.GetEnumerator();

        while (it.MoveNext())
        {
            m_strPrintMsg += it.Current;
            // Every line ends with \r\n, including the last one.
            m_strPrintMsg += "\r\n";
        }

        return m_strPrintMsg;
    }

    public string GetFirstLogPrint()
    {
        // Starts a new walk over the current print list and must be called before GetNextLogPrint.
        // If RefreshLogPrint rebuilds the stack during a walk, the enumerator throws on its next
        // MoveNext.
        m_itLogPrint = m_lstLogPrint.GetEnumerator();

        return GetNextLogPrint();
    }

    public string GetNextLogPrint()
    {
        if (m_itLogPrint.MoveNext())
        {
            return m_itLogPrint.Current;
        }

        // An empty string marks the end of the walk, so an empty log line looks the same as the
        // end.
        return string.Empty;
    }

    // Unity log
    public void Log(string strLog)
    {
    }

    // in the given colour
    public void Log(string strLog, string strColor)
    {
    }

    public void LogError(string strLog)
    {
    }

    // Unity log
    public void LogUnity(string strLog)
    {
    }

    public void LogUnityError(string strLog)
    {
    }

    public void LogWarning(string strLog)
    {
    }

    // Crash report log: kept in release builds, where the other logs are empty
    public void LogCrash(string strLog)
    {
        UnityEngine.Debug.LogError(strLog);
    }

    // Unity log
    public void LogUnityWarning(string strLog)
    {
    }

    // Unity log
    public void TestLog(string strLog)
    {
        UnityEngine.Debug.Log(strLog);
    }

    public void TestLogError(string strLog)
    {
        UnityEngine.Debug.LogError(strLog);
    }

    public void Show(bool bShow)
    {
        if (m_kPrinter != null)
        {
            LogPrinter.m_bShow = bShow;
        }
    }

    private void AddString(eLOG_TYPE eType, string strLog)
    {
            
    }

    /// <summary>
    /// 서버로그를 전부다 볼지, 제한된 수만큼 볼지
    /// </summary>
    /// <param name="bShow"> true : 서버로그 전부 표시(256개만큼), false : 서버로그 10개만 표시 </param>
    public void ShowAllLog(bool bShow)
    {
        m_bAddedLog = true;

        m_iCurPrintLimit = (bShow ? MAX_LOGLIMIT : MAX_LOGPRINTLIMIT);

    }

    public void SaveLog()
    {

    }

    public string MakeLog(string strLog)
    {
        // Frame 1, read with file information, is the method that called MakeLog rather than
        // MakeLog itself.
        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(1, true));

        System.Diagnostics.StackFrame frames = st.GetFrame(0);

        if (frames != null)
        {
            // GetFileName returns null when no debug symbols are present; the "[x:x]" tag is used then.
            string filename = frames.GetFileName();

            if (filename == null)
                return strLog + "[x:x]";

            int index = filename.LastIndexOf('\\');

            if (0 <= index)
                filename = filename.Remove(0, index + 1);

            index = filename.IndexOf(".cs");

            if (0 <= index)
                filename = filename.Remove(index);

            string name = filename.Substring(0, 1);

            name += filename.Substring(filename.Length - 1);

            filename = name.ToLower();

            return strLog + "[" + filename + ":" + frames.GetFileLineNumber().ToString() + "]";
        }

        return strLog + "[x:x]";
    }

    public void LogTime(string strLog)
    {
        // Tags the message with the local time as [long time:milliseconds] before passing it to
        // Log.
        Log(strLog + "[" + System.DateTime.Now.ToLongTimeString() + ":" + System.DateTime.Now.Millisecond.ToString() + "]");
    }
}
