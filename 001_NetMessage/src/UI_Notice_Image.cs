/*
 * Notice entry that draws an image fetched through a CDN URL localized from the entry's value.
 * Nothing is drawn when the lookup does not return a WWWTexInfo.
 */
using UnityEngine;

public class UI_Notice_Image : UI_Notice
{
    WWWTexInfo m_texImage;

    public UI_Notice_Image( GuiControl parent, NoticeData pData ) : base(parent, pData)
	{
		string localName = Singleton<LocalizedMgr>.Instance.GetCDNLocalizedImgUrl(pData.m_value);
		m_texImage = TaiManager.Instance.GetInfoFromWWW(localName, null) as WWWTexInfo;
	}

	public override void Draw(Material mat)
	{
		if (m_texImage != null )
		{
			TextureMgr.Instance.DrawInfo( m_texImage, new Vector2( mRect.x, mRect.y ),  
										  new Vector2( m_pNoticeData.m_fScale, m_pNoticeData.m_fScale ),
										  Color.white, m_pNoticeData.m_eAlignOpt );
		}
	}
}
