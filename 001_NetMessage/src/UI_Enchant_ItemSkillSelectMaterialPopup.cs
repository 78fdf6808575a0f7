/*
 * Shows a modal popup where the player picks inventory items to use as materials for an item skill
 * level-up. The constructor centers a panel sized to its background texture and adds an OK button,
 * a close button and a scrolling material list whose rows do the selecting. Draw dims the screen
 * and then draws the panel and its localized text, including totals it reads each frame from
 * ItemSkillLevelMgr. RunEvent handles the button event strings, and either path recomputes the
 * totals and the panel gauge before the popup destroys itself. Any key event goes down the close
 * path.
 */
using gs;
using UnityEngine;

public class UI_Enchant_ItemSkillSelectMaterialPopup : GuiControl
{
	private TexInfo mBGImg;

	public UI_Enchant_ItemSkillSelectMaterialPopup()
	{
		this.mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_SkillSelect");
		// Centers the popup on the canvas at the background texture's own width and height, so the
		// panel size follows the image.
		OriginalInfo rect = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBGImg.Width, (float)this.mBGImg.Height);
		base.Init(GuiManager.Instance.Canvas, rect);
		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0f, 20f, false);
		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -15f, -3f, false);
		// The list is created as a child of this popup and fills its rows in its own constructor;
		// MakeScroll2 is then called on it with this popup as the host.
		UI_SkillUpMaterialList uI_SkillUpMaterialList = new UI_SkillUpMaterialList(this, TextureMgr.AlignOPT.LEFT_TOP, 30f, 151f, 589f, 285f);
		uI_SkillUpMaterialList.MakeScroll2(this, TextureMgr.AlignOPT.CENTER_TOP, 273f, 153f, 280f);
	}

	public override void Draw(Material mat)
	{
		// Covers the whole screen with translucent black (alpha 64 of 255) before drawing the
		// panel, so the popup sits over a darkened scene.
		TextureMgr.Instance.DrawSolidRect(new UnityEngine.Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color32(0, 0, 0, 64));
		TextureMgr.Instance.DrawInfo(this.mBGImg, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 41f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1702", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 92f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1736", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 125f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1756", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		// The two lines at y 463 share a baseline: the first is right-aligned, ends at x 300 and
		// shows mTotalValue[0]; the second is left-aligned, starts at x 378 and shows
		// TotalBonus(). Both are read every frame, so they change as soon as SetTotalValue
		// recomputes them.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 300f * GuiControl.SCALE, this.mRect.y + 463f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1757", true), Singleton<ItemSkillLevelMgr>.Instance.mTotalValue[0]), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 378f * GuiControl.SCALE, this.mRect.y + 463f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1758", true), Singleton<ItemSkillLevelMgr>.Instance.TotalBonus()), Color.white, TextureMgr.AlignOPT.LEFT_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 490f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1778", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		base.Draw(mat);
	}

	/// <summary>
	/// Reports every position as inside, so touches anywhere on screen count as hitting this popup,
	/// not only touches on its panel.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Close clears every selected material before recomputing, so the gauge falls back to its
		// state with no materials; ok keeps the current selection and only recomputes the totals
		// and the gauge.
		if (args == "Close")
		{
			Singleton<ItemSkillLevelMgr>.Instance.SelectClear();
			Singleton<ItemSkillLevelMgr>.Instance.SetTotalValue();
			Singleton<ItemSkillLevelMgr>.Instance.mPanelControl.SetGaugeWithBonus();
			this.Destroy(false);
		}
		else if (args == "ok")
		{
			if (Singleton<ItemSkillLevelMgr>.Instance.mPanelControl != null)
			{
				Singleton<ItemSkillLevelMgr>.Instance.SetTotalValue();
				Singleton<ItemSkillLevelMgr>.Instance.mPanelControl.SetGaugeWithBonus();
			}
			this.Destroy(false);
		}
		else
		{
			base.RunEvent(sender, args);
		}
	}

	/// <summary>
	/// Handles any key event, whatever the key, as a Close and reports it as consumed.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		this.RunEvent(this, "Close");
		return true;
	}
}
