/*
 * An ad button that picks the current ad for the chosen language and time, reloads it when the
 * locale changes and opens its URL on tap. The static Instance points to the live button from
 * construction until onDestroy.
 */
using UnityEngine;

public class UI_MenuBottomGalrarexAdBtn : GuiControl
{
	public static UI_MenuBottomGalrarexAdBtn Instance = null;

	public UI_MenuBottomGalrarexAdBtn(GuiControl parent, float marginx, float marginy)
	{
		m_texBG = TaiManager.Instance.GetTexInfo("ios_img_main_ADbg");
		OriginalInfo _info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, m_texBG.Width, m_texBG.Height);
		Init(parent, _info);

		Refresh();

		Instance = this;
	}

	private GalrarexAdData m_pCurrentAdData;

	NetMessage.eLANGUAGE_CODE m_eLocale;

	public override void Refresh()
	{
		base.Refresh();

		NetMessage.eLANGUAGE_CODE curLocale = Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale;

		GalrarexAdData currentAdData = Singleton<AdvertisementManager>.Instance.GetGalrarexAdData(curLocale, Singleton<TimeManager>.Instance.GetCurrentTime());

		// State is cleared and the locale recorded before the early returns, so Update does not
		// refresh again until the locale changes.
		m_pCurrentAdData = null;
		m_texAd = null;
		m_eLocale = curLocale;

		// No ad for this locale and time removes the control; an ad without a URL only hides it,
		// so it stays alive for a later Refresh.
		if (currentAdData == null)
		{
			Destroy(false);
			return;
		}

		if (currentAdData.m_isUrlNone)
		{
			Hide();
			return;
		}
		else
			Show();

		m_pCurrentAdData = currentAdData;
		m_texAd = TaiManager.Instance.GetTexInfo(m_pCurrentAdData.m_strImgName);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if (m_eLocale != Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale)
		{
			Refresh();
		}
	}

	TexInfo m_texBG;
	TexInfo m_texAd;

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (m_pCurrentAdData != null)
		{
			float scale = TextureMgr.Instance.SCALE;
			// Both images are centered on one point 55 scaled units in from the top-left corner.
			float marginX = 55.0f * scale;
			float marginY = 55.0f * scale;
			TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.x + marginX, mRect.y + marginY), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(m_texAd, new Vector2(mRect.x + marginX, mRect.y + marginY), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_MID);
		}
	}

	public override bool onTap_1(Vector2 position)
	{
		if (m_pCurrentAdData != null)
			m_pCurrentAdData.OpenURL();

		return base.onTap_1(position);
	}

	public override void onDestroy()
	{
		base.onDestroy();

		Instance = null;
	}
}
