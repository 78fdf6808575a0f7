/// <summary>
/// Which package-expansion shop asked for the store (none: the plain in-app shop).
/// </summary>
public enum ePackageExpansionOpenType
{
	NONE,
	LIMITED,
	LINK,
}
