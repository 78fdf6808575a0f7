/// <summary>
/// Receives each Spider response as the five values gathered before it fires.
/// </summary>
public interface ISpiderCallback {
	void onSpiderResponse(string paramString, int paramInt, int paramRequestAPI, object param, object callbackParam);
}
