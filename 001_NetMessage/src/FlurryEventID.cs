/// <summary>
/// Event ID strings passed as the first argument to FlurryManager.SendFlurry for analytics events.
/// </summary>
public class FlurryEventID
{
	public static string USER_INFO = "USER_INFO";
	public static string INGAME_PLAY = "New_InGame_Play";
	public static string IAP = "IAP";
	public static string LUCKY_BOX = "Lucky_BOX";
	public static string STORE = "STORE";
	public static string AblityStore = "AblityStore";
	
	public static string COURSE_RESULT = "Course_Result";
}
