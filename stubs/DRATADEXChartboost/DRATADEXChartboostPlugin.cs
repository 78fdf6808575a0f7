// Stand-in for the in-house Chartboost ad plugin: no ads are available here, so each interstitial load or show
// answers CB_LOAD_FAILED (4) to the notifier on a later frame.
using com.unity3d.player;

public class DRATADEXChartboostPlugin
{
    const string CB_LOAD_FAILED = "4";

    string m_strNotifierObject = string.Empty;
    string m_strNotifierMethod = string.Empty;
    bool m_bEnable = true;

    public void setLog(bool isLog)
    {
    }

    public void install(string appID, string appSignature)
    {
    }

    public void setNotifier(string unityObjName, string unityFuncName)
    {
        m_strNotifierObject = unityObjName;
        m_strNotifierMethod = unityFuncName;
    }

    public void setEnable(bool isEnable)
    {
        m_bEnable = isEnable;
    }

    public void loadInterstitial()
    {
        Notify(CB_LOAD_FAILED);
    }

    public void showInterstitial()
    {
        if (m_bEnable)
            Notify(CB_LOAD_FAILED);
    }

    public void pause()
    {
    }

    public void resume()
    {
    }

    void Notify(string msg)
    {
        if (!string.IsNullOrEmpty(m_strNotifierObject))
            UnityPlayer.UnitySendMessage(m_strNotifierObject, m_strNotifierMethod, msg);
    }
}
