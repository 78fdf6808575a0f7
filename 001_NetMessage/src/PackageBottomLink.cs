using UnityEngine;

/// <summary>
/// Footer link of a package screen that opens its rates page.
/// </summary>
public class PackageBottomLink : MonoBehaviour
{
	public PackageSet mCurPackageSet = null;

	public void DoVisitURL()
	{
		if(mCurPackageSet != null)
		{
			// mRateInfoLink is a localization key, so each language can point to its own page.
			Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText( mCurPackageSet.mRateInfoLink ));
		}
	}
}
