/*
 * Loads a localized banner image into the attached UITexture. Each frame until a load succeeds,
 * Update builds a Banner_Img_ key from the current language and asks ChatManager for the link. If
 * a link comes back, it starts LoadBannerImage. The two flags keep only one download running at a
 * time.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UITexture))]
public class GS_DownloadTexture : MonoBehaviour
{
	public string url = string.Empty;
	public bool pixelPerfect = true;

	bool loadedImage = false;
	bool loadingImage = false;

	Texture2D mTex;

	#region MonoBehaviour START!

	void Start ()
	{
		loadedImage = false;
	}

	void Update()
	{
		if ( !loadedImage && !loadingImage )
		{
			string key = string.Empty;

			if ( gs.XMLUtil.EnumToString<NetMessage.eLANGUAGE_CODE>( Singleton<LocalizedMgr>.Instance.LocalIndex, ref key, "LOCALE_" ) )
				key = string.Format("Banner_Img_{0}", key);
			else
				key = string.Format("Banner_Img_ENG{0}", key);

			if ( !string.IsNullOrEmpty(key) )
				url = Singleton<ChatManager>.Instance.GetBannerLink(key);

			if ( !string.IsNullOrEmpty(url) )
				StartCoroutine(LoadBannerImage());
		}
	}

	#endregion

	IEnumerator	LoadBannerImage()
	{
		if (loadedImage || string.IsNullOrEmpty(url) )
		{
			Singleton<LogManager>.Instance.LogError("[Error] Banner URL is NULL. GS_DownloadTexture.cs -> LoadBannerImage");
			yield break;
		}

		// Set before the first yield, so Update cannot start a second coroutine while this
		// download is in progress.
		loadingImage = true;

		WWW	www = new WWW(url);
		yield return	www;

		// If the download fails or gives no texture, loadedImage stays false and the next Update starts
		// another try.
		mTex = string.IsNullOrEmpty(www.error) ? www.texture : null;
		if ( mTex != null )
		{
			UITexture ut = GetComponent<UITexture>();
			ut.mainTexture = mTex;
			if ( pixelPerfect )
				ut.MakePixelPerfect();

			loadedImage = true;					
		}

		www.Dispose();
		loadingImage = false;
	}

	void OnDestroy()
	{
		// The downloaded texture is a Unity object, so it is destroyed together with this
		// component.
		if ( mTex != null ) Destroy( mTex );
	}

}
