/*
 * A mulligan item button whose enabled state comes from the mulligan record in the game history.
 * It shows how many items are owned and how many uses remain. The constructor and Refresh read the
 * same record, Update hides the button while the game UI is off or the gauge runs, and Draw skips
 * everything when the record is missing. A static instance points to the live button until
 * onDestroy clears it.
 */
using gs;
using UnityEngine;

public class UI_MuligunBtn : Gui2ImgBtn3
{
	private int m_MuligunCnt;
	public UI_MuligunToolTips m_UI_MuligunToolTips;
	/// <summary>
	/// Sets the static instance first, then applies the same enable rule as Refresh.
	/// </summary>
	public UI_MuligunBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float borderx, float bordery, ConstEHeader.EHTYPE eType) : base(parent, "mulligan_item_guide", "mulligan_item_guide", alignOpt, marginx, marginy, borderx, bordery, eType, 1f)
	{
		UI_MuligunBtn.m_Instance = this;
		this.mDisableImageName = TaiManager.Instance.GetInfo("mulligan_item_guide_off");
		if (Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
		{
			this.m_muligunState = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.MuligunState;
			// Enabled only for the AVAILABLE state; any other state, or a missing record, disables
			// it.
			if (this.m_muligunState == MuligunItemUseInfo.MULIGAN_STATE.eMULIGAN_STATE_AVAILABLE)
			{
				base.Enable = true;
			}
			else
			{
				base.Enable = false;
			}
			this.m_MuligunCnt = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.Cnt;
		}
		else
		{
			base.Enable = false;
		}
	}

	public static UI_MuligunBtn Instance
	{
		get
		{
			return UI_MuligunBtn.m_Instance;
		}
	}

	/// <summary>
	/// Re-reads the record so the enabled state and used count follow changes made after
	/// construction.
	/// </summary>
	public override void Refresh()
	{
		if (Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
		{
			this.m_muligunState = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.MuligunState;
			if (this.m_muligunState == MuligunItemUseInfo.MULIGAN_STATE.eMULIGAN_STATE_AVAILABLE)
			{
				base.Enable = true;
			}
			else
			{
				base.Enable = false;
			}
			this.m_MuligunCnt = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.Cnt;
		}
		else
		{
			base.Enable = false;
		}
		base.Refresh();
	}

	public override void Update(int timeElapsed)
	{
		// Hidden when there is no current player, the game UI is off, or the gauge is running.
		bool showUI = CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowGameUI() && !CEngine.Instance.IsGaugeRunState();
		if (this.mIsShow && !showUI)
		{
			this.Hide();
		}
		else if (!this.mIsShow && showUI)
		{
			this.Show();
		}
		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		// With no record, nothing is drawn, not even the base button image.
		if (Singleton<GameHistoryManager>.Instance.m_kUseItemRecord == null || Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse == null)
		{
			return;
		}
		int ownedCount = 0;
		if (Singleton<ItemManager>.Instance.GetItem(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.ItemID) != null)
		{
			InvenUseItem useItemByItemID = Singleton<InvenManager>.Instance.GetUseItemByItemID(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.ItemID);
			if (useItemByItemID != null)
			{
				// Inventory count less what the current game type reduces for this item, e.g. 5
				// held with 1 reduced gives 4. The count stays 0 if the item or inventory entry is
				// unknown.
				ownedCount = (int)useItemByItemID.m_Inven.itemCount - Singleton<RoomManager>.Instance.CurGameType.GetUseItemReduce(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.ItemID);
			}
		}
		base.Draw(mat);
		float scale = TextureMgr.Instance.SCALE;
		// Remaining uses are capped by both stock and the per-game limit, e.g. Max 3, 1 used and 4
		// owned gives min(4, 2) = 2.
		int remainCount = Mathf.Min(ownedCount, Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.Max - this.m_MuligunCnt);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + this.mRect.width / 2f, this.mRect.y + 77f * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1728", true), remainCount), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		if (ownedCount > 0)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", this.mRect.x + this.mRect.width / 2f + 31f * scale, this.mRect.y, string.Format("x{0}", ownedCount), gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		}
	}

	public override void ClickAction()
	{
		// The message box opens only when the current player may act; the base click action runs
		// either way.
		if (CPlayerManager.CurPlayerInstance().IsAllowInput())
		{
			CUtil.Instance.CreateMessageBoxOkClose(Singleton<LocalizedMgr>.Instance.GetLocalText("MulliganTip_8", true), Singleton<LocalizedMgr>.Instance.GetLocalText("MulliganTip_9", true), ConstEHeader.EHTYPE.EH_OK, ConstEHeader.EHTYPE.EH_NoteMessageBox);
		}
		base.ClickAction();
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// A tooltip is made only for a disabled button, and only while this field holds none.
		if (!Enable && this.m_UI_MuligunToolTips == null)
		{
			this.m_UI_MuligunToolTips = new UI_MuligunToolTips();
		}
		return base.onTouchUp_1(position);
	}

	public override void onDestroy()
	{
		UI_MuligunBtn.m_Instance = null;
		base.onDestroy();
	}

	/// <summary>
	/// Starts at the MAX value until the record is read; with no record it keeps that value.
	/// </summary>
	private MuligunItemUseInfo.MULIGAN_STATE m_muligunState = MuligunItemUseInfo.MULIGAN_STATE.eMULIGAN_STATE_MAX;

	private static UI_MuligunBtn m_Instance = null;
}
