/// <summary>
/// Callback for received pushes, with one method each for GCM pushes and local pushes.
/// </summary>
public interface DRATADEXPushCallback
{
	void onReceivedGCMPush(int pushID, int remainPushCallback);
	void onReceivedLocalPush(int pushID, int remainPushCallback);
}
