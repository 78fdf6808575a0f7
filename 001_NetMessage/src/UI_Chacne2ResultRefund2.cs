/// <summary>
/// Builds and draws a full-screen refund result panel for the chance shop. The constructor adds a
/// refund animation, disabled coin-type locker and resell controls at mirrored offsets, and a close
/// button as children. When fever is active, it also loads the fever bar textures and a gauge. Each
/// frame, Draw paints the fever bar and ball from the player's fever points minus a pending
/// difference, then draws the children over them. Update shrinks that difference toward zero while
/// a chance result is flagged, so the gauge climbs to the real value.
/// </summary>
public class UI_Chacne2ResultRefund2 : GuiControl
{
	/// <summary>
	/// Static, so each new panel overwrites the previous button.
	/// </summary>
	public static UI_Chance2ResultClose closeBtn;

	/// <summary>
	/// afterFunc does nothing while this is null.
	/// </summary>
	public static UI_Chance2ResultRefundPreBase refundBase = null;

	private UI_ResultGaugeNew mGauge;

	private TexInfo _feverBg;

	private TexInfo _feverBall;

	private float textAniHeight;

	public UI_Chacne2ResultRefund2(GuiControl parent, byte type, int money)
	{
		OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height));
		Init(parent, info);
		new UI_Chance2ResultRefundBase(this, type, money, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f);
		new UI_Chance2ResultLocker2(this, TextureMgr.AlignOPT.CENTER_MID, 270f, 142f, enable: false, gs.ITEM_TYPE.ITEM_TYPE_COIN);
		new UI_Chance2ResultResell2(this, TextureMgr.AlignOPT.CENTER_MID, -270f, 142f, enable: false, gs.ITEM_TYPE.ITEM_TYPE_COIN);
		closeBtn = new UI_Chance2ResultClose(this, TextureMgr.AlignOPT.CENTER_MID, 150f, -235f);
		if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive)
		{
			_feverBg = TaiManager.Instance.GetInfo("ios_btn_chance_fever_bar_bg");
			_feverBall = TaiManager.Instance.GetInfo("ios_btn_chance_fever_ball");
			// Draw reads the fever textures and mGauge under the same flag, so they must exist
			// whenever that flag is set.
			mGauge = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 282f, 600f, 630, null, "ios_btn_chance_fever_bar_1", null);
		}
	}

	public static void afterFunc()
	{
		if (refundBase != null)
		{
			refundBase.AfterFunc();
		}
	}

	public override void Draw(UnityEngine.Material mat)
	{
		if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive)
		{
			float sCALE = TextureMgr.Instance.SCALE;
			// Fill fraction is (feverPoint - diff) / max; for example, feverPoint 300, diff 100
			// and max 1000 give 0.2.
			float num = ((float)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint - Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint) / Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint;
			// The ball's offset along the bar is 618 times the fraction, so 0.2 gives 123.6, and a
			// full bar's 618 is capped at 602.
			float num2 = 618f * num;
			if (num2 > 602f)
			{
				num2 = 602f;
			}
			TextureMgr.Instance.DrawInfo(_feverBg, new UnityEngine.Vector2(mRect.x + mRect.x + 140f * sCALE, mRect.y + 567f * sCALE), TextureMgr.AlignOPT.LEFT_TOP);
			mGauge.SetStart(num);
			TextureMgr.Instance.DrawInfo(_feverBall, new UnityEngine.Vector2(mRect.x + (290f + num2) * sCALE, mRect.y + 575f * sCALE), TextureMgr.AlignOPT.CENTER_TOP);
		}
		// Children are drawn after the fever bar so they appear on top of it.
		for (int i = 0; i < base.mChildren.Count; i++)
		{
			GuiControl guiControl = base.mChildren[i];
			guiControl.DrawControl(mat);
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (!Singleton<ChanceShopDataManager>.Instance.m_bFeverActive)
		{
			return;
		}
		if (textAniHeight > -16f)
		{
			textAniHeight -= 0.15f;
		}
		// With no fever points, the pending difference is dropped so the gauge starts from zero.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint < 1)
		{
			Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0f;
		}
		if (!Singleton<ChanceShopDataManager>.Instance.m_bResultChance)
		{
			return;
		}
		// Values within plus or minus max/500 snap to zero (below 2 when max is 1000). A larger
		// positive value falls by max/1000 per update, and a negative one clears at once.
		if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint < Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / 500f && Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint > Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / -500f)
		{
			Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0f;
		}
		else if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint > 0f)
		{
			Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint -= Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / 1000f;
		}
		else if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint < 0f)
		{
			Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0f;
		}
		if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
		{
			Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase.InitFever();
		}
	}
}
