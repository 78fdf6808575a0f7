// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): the MonoBehaviour base that the
// program's plugin classes implement; the store's answers come back to its GameObject by name.
using UnityEngine;

public abstract class DRATADEXInAppPluginInterface : MonoBehaviour
{
    public abstract void createPlugin();
    public abstract void setCallback(IInAppCallback IinAppCallback);
    public abstract int iapInitialize(int billingTarget, string[] pids, string appid, bool autoVerify);
    public abstract void iapUninitialize();
    public abstract void iapStoreStart();
    public abstract void iapStoreEnd();
    public abstract void iapRestoreItem(string uid);
    public abstract void iapBuyItem(string pid, int quantity, string uid, string additionalInfo);
    public abstract void iapUseTestServer();
    public abstract void iapBuyFinish();
    public abstract int iapRequestBalance(string uid);
    public abstract void iapAuthorizeLicense(ILicenseCallback licenseCallback);
    public abstract void iapSelectTarget(ISelectTargetCallback selectTargetCallback);
    public abstract void setLogged(bool b);
    public abstract void onActivityResumed();
    public abstract void onActivityPaused();
    public abstract string getVersion();
}
