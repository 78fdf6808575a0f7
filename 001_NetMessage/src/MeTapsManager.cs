/*
 * Starts the Android Metaps plugin in production mode with three stored identifiers and logs its
 * failure events as warnings. MeTapsSendTracking sends an action with the same identifiers.
 */
using UnityEngine;

public class MeTapsManager : Singleton<MeTapsManager>
{
    private string clientId = "YOUR_METAPS_CLIENT_ID";
    private string applicationId = "YOUR_METAPS_APPLICATION_ID";
    private string applicationKey = "YOUR_METAPS_APPLICATION_KEY";

    public void MeTapsInitialize()
    {
        MetapsPluginAndroid.Initialize(clientId, applicationId, applicationKey, true, MetapsPluginAndroid.SdkModeProduction());

        // Each call subscribes the handler again, so calling this once per run keeps each failure
        // logged only once.
        MetapsPluginAndroid.sendActionFailed += MetapsFailureProcessing;
        MetapsPluginAndroid.initializeFailed += MetapsFailureProcessing;
    }

    public void MeTapsSendTracking()
    {
        MetapsPluginAndroid.SendAction(clientId, applicationId, applicationKey, MetapsPluginAndroid.SdkModeProduction());
    }
    
    public void MetapsFailureProcessing(string stackTrace)
    {
        Debug.LogWarning("### Metaps failed : " + stackTrace);
    }
}
