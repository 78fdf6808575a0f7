/// <summary>
/// Billing targets the in-app plugin can be switched to (InAppManager.SelectTarget).
/// </summary>
public enum ePackageTarget
{
	GOOGLE = 0,
	APPLE,
	LeBi,
	KRQHUBEN,
	KOTSTOREBILL,
	KOEPIIAP,
	SAMSUNG,
}
