/*
 * Announces a gained icon. It looks up the icon data by index, loads the sprite from the Icon
 * folder with the .png suffix removed, and shows the localized title in brackets. If no data is
 * found, the popup closes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class UI_IconGainPopup : UIBase
{

	public Image m_imgIcon;
	public UIText m_txtIcon;

	public void InitPopup(int iconIdx) {
		IconData data = IconManager.Instance.GetIconData(iconIdx);
		if (data == null) {
			Pop(true);
			return ;
		}

		string imgName = data.m_strIconImg.Replace (@".png", string.Empty);

		m_imgIcon.sprite = UIManager.GetSprite ("Icon/"+ imgName);
		m_txtIcon.text = string.Format (@"[{0}]", LocalizedMgr.Instance.GetLocalText (data.m_strTitle, false));
	}

	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}

}
