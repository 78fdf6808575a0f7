using UnityEngine;

/// <summary>
/// The notice window of a category (at start or in the lobby): its pages, and the controls of
/// the category (don't show again, later, update, review and home page links). Closing it goes on
/// with what follows the notice.
/// </summary>
public class UI_NoticeMsgBox : GuiControl
{
	public NoticeStruct.NOTICE_CATEGORY m_eCategory;

	private TexInfo m_texBG;

	public UI_NoticeMsgBox(NoticeStruct.NOTICE_CATEGORY eCategory)
	{
		m_eCategory = eCategory;
		m_texBG = TaiManager.Instance.GetInfo("ios_img_notice_bg");

		OriginalInfo info = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)m_texBG.Width, (float)m_texBG.Height);
		Init(GuiManager.Instance.Canvas, info);
		SetLayer(3);

		Singleton<NoticeManager>.Instance.UINoticeMsgBox = this;

		new UI_NoticePageScroll(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)m_texBG.Width, (float)m_texBG.Height, (float)m_texBG.Width, eCategory);

		NoticeControlData ctrlData = Singleton<NoticeManager>.Instance.GetFirstNoticeCtrlData(eCategory);
		while (ctrlData != null)
		{
			Rect rt = ctrlData.m_rectPos;
			switch (ctrlData.m_eType)
			{
				case NoticeStruct.NOTICE_CTRL_TYPE.eNOTICE_CTRL_CHECKBOX:
					new UI_Notice_Checkbox(this, ctrlData.m_eAlignOpt, rt.x, rt.y, ctrlData);
					break;
				case NoticeStruct.NOTICE_CTRL_TYPE.eNOTICE_CTRL_AFTER:
					new UI_Notice_AfterButton(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", ctrlData.m_eAlignOpt, Color.black, rt.x, rt.y, ctrlData);
					break;
				default:
					new UI_Notice_LinkButton(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", ctrlData.m_eAlignOpt, Color.black, rt.x, rt.y, ctrlData);
					break;
			}
			ctrlData = Singleton<NoticeManager>.Instance.GetNextNoticeCtrlData(eCategory);
		}

		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "close", TextureMgr.AlignOPT.RIGHT_TOP, -7f, 0f);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.5f));
		TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.center.x, mRect.center.y), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		if (args == "close")
			Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox(true);
	}

	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox(true);
			return true;
		}
		return false;
	}
}
