/// <summary>
/// Billing targets the in-app plugin can be switched to (InAppManager.SelectTarget): the target
/// numbers InAppScript.InitStore starts the plugin with.
/// </summary>
public enum ePackageTarget
{
	GOOGLE = 15,
	APPLE = 0,
	LeBi = 2,
	KRQHUBEN = 4,
	KOTSTOREBILL = 3,
	KOEPIIAP = 5,
	SAMSUNG = 9,
}
