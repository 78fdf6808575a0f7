// Stand-in for the in-house push module's plugin: it keeps the consent settings and the local pushes registered; no
// device shows them.
using System.Collections.Generic;

public class DRATADEXPushPlugin
{
    int m_nAgreeNotice = 0;
    int m_nAgreeNight = 0;
    Dictionary<int, string> m_dicLocalPush = new Dictionary<int, string>();

    public void setAgree(int notice, int night)
    {
        m_nAgreeNotice = notice;
        m_nAgreeNight = night;
    }

    public int getAgreeNotice()
    {
        return m_nAgreeNotice;
    }

    public int getAgreeNight()
    {
        return m_nAgreeNight;
    }

    public void registerLocalpush(int pushID, string title, string msg, string ticker, string largeicon, string smallicon, string obj, string sendby, long after)
    {
        m_dicLocalPush[pushID] = msg;
    }

    public void unRegisterLocalpush(int pushID)
    {
        m_dicLocalPush.Remove(pushID);
    }

    public void unRegisterAllLocalpush()
    {
        m_dicLocalPush.Clear();
    }
}
