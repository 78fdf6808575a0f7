/// <summary>
/// Pairs the most recently received JSON object with its response code.
/// </summary>
public class LastReceivedJSonInfo
{
	public JSONObject m_LastRcvJSonObject;
	public long m_LastRcvJSonResponseCode;
}
