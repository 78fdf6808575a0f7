/*
 * Shows one help page: a 960x640 area with a background image, plus question buttons and text
 * boxes whose positions come from HelpManager for the page's index. Draw paints its own layers
 * instead of calling the base draw. At most one question button holds the clicked state at a time:
 * ChildClick sets it, and any touch up on the page clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_HelpPage : GuiControl
{
	private HelpPageData mData;

	private TexInfo mBGTex;

	public UI_HelpPage(GuiControl parent, HelpPageData kData)
	{
		OriginalInfo origin = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 960f, 640f);
		Init(parent, origin);

		mData = kData;

		mBGTex = TaiManager.Instance.GetInfo(mData.m_sImgName);

		List<HelpBtnData> btnDatas = Singleton<HelpManager>.Instance.GetBtnData(kData.m_nIndex);
		if (btnDatas != null)
		{
			foreach (HelpBtnData data in btnDatas)
			{
				if (data == null)
					continue;

				// The button is shifted 18 left and 27 up from the event point, while the text
				// boxes below are shifted the opposite way, 18 right and 27 down.
				new UI_HelpMsgBtn(this, "ios_btn_help_question_normal", "ios_btn_help_question_click",
				                                   TextureMgr.AlignOPT.LEFT_TOP, data.m_vEventPos.x - 18f, data.m_vEventPos.y - 27f, data);
			}
		}

		List<HelpTextData> textDatas = Singleton<HelpManager>.Instance.GetTextData(kData.m_nIndex);
		if (textDatas != null)
		{
			foreach (HelpTextData data in textDatas)
			{
				if (data == null)
					continue;

				new UI_HelpMsgText(this, data.m_vTextBox.x + 18f, data.m_vTextBox.y + 27f, data);
			}
		}
	}

	public override void Draw(Material mat)
	{		
		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f, TextureMgr.AlignOPT.CENTER_MID);

		// Only help buttons and text boxes are drawn in this pass; detail buttons are drawn later
		// by DrawClickText.
		for (int i = 0; i < mChildren.Count; i++)
		{
			if (mChildren[i] is UI_HelpMsgBtn)
			{
				UI_HelpMsgBtn ctr = (UI_HelpMsgBtn)(mChildren[i]);
				ctr.DrawControl(mat);
			}
			else if (mChildren[i] is UI_HelpMsgText)
			{
				UI_HelpMsgText ctr = (UI_HelpMsgText)(mChildren[i]);
				ctr.DrawControl(mat);
			}
		}

		DrawClickText(mat);
	}

	/// <summary>
	/// Texts are drawn after every button so no button covers them, and detail buttons come in a
	/// second loop so they sit above all texts.
	/// </summary>
	public void DrawClickText(Material mat)
	{
		for (int i = 0; i < mChildren.Count; i++)
		{
			if (mChildren[i] is UI_HelpMsgBtn)
			{
				UI_HelpMsgBtn ctr = (UI_HelpMsgBtn)(mChildren[i]);
				ctr.DrawClickText(mat);
			}
			else if (mChildren[i] is UI_HelpMsgText)
			{
				UI_HelpMsgText ctr = (UI_HelpMsgText)(mChildren[i]);
				ctr.DrawText(mat);
			}
		}

		for (int i = 0; i < mChildren.Count; i++)
		{
			if (mChildren[i] is UI_HelpMsgDetailBtn)
			{
				UI_HelpMsgDetailBtn ctr = (UI_HelpMsgDetailBtn)(mChildren[i]);
				ctr.DrawControl(mat);
			}
		}
	}

	public void ChildClick(UI_HelpMsgBtn ctr)
	{
		foreach (GuiControl child in mChildren)
		{
			if (child is UI_HelpMsgBtn)
			{
				UI_HelpMsgBtn btn = child as UI_HelpMsgBtn;
				btn.Clicked = false;
			}
		}
		
		ctr.Clicked = true;
	}

	/// <summary>
	/// Returns true after clearing every button's clicked state, whatever the position.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
	{
		foreach (GuiControl child in mChildren)
		{
			if (child is UI_HelpMsgBtn)
			{
				UI_HelpMsgBtn btn = child as UI_HelpMsgBtn;
				btn.Clicked = false;
			}
		}

		return true;
	}
}
