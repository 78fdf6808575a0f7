/*
 * A waiting notice with an animation that the owner switches on and off through TurnOn and
 * TurnOff. Update always advances the animation but counts on-time only while switched on, and
 * Draw shows the notice only after more than three seconds of that time. The newest instance is
 * reachable through the static Instance until it is destroyed.
 */
using gs;
using UnityEngine;
using UnityEngine.UI;

public class UI_Waiting : GuiControl
{
	public UI_Waiting(GuiControl parent)
	{
		this.mBG = TaiManager.Instance.GetInfo("ios_gamble_wait_count_bg");
		this.mDot1 = TaiManager.Instance.GetInfo("ios_loading_watch_img_01");
		this.mDot2 = TaiManager.Instance.GetInfo("ios_loading_watch_img_02");
		// Laid out centred 200 units below the top of the parent, though the control is attached
		// to the canvas.
		OriginalInfo originalInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 200f, (float)this.mBG.Width, (float)this.mBG.Height);
		base.Init(GuiManager.Instance.Canvas, originalInfo);
		this.mAlpha = 2.5f;
		this.mTimer = 0;
		UI_Waiting.Instance = this;
		this.mAni = new IKAniState("TinyAni/waiting", true);
		// Starts switched off, so nothing appears until TurnOn is called.
		this.mViewOn = false;
	}

	public void TurnOn()
	{
		this.mViewOn = true;
	}

	public void TurnOff()
	{
		this.mViewOn = false;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		this.mAni.ToNext(timeElapsed);
		// TurnOff does not reset the timer, so switching on again continues from the earlier
		// total.
		if (this.mViewOn)
		{
			this.mTimer += timeElapsed;
		}
	}

	public override void Draw(Material mat)
	{
		if (!this.mViewOn)
		{
			return;
		}
		// Only after more than 3000 ms of on-time are the background, the text and the animation
		// drawn.
		if (this.mTimer > 3000)
		{
			TextureMgr.Instance.DrawInfo(this.mBG, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2344", true), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
			this.mAni.Draw(this.mRect.center.x, this.mRect.yMax + 20f * GuiControl.SCALE);
		}
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		// Clears the static reference so callers stop reaching a destroyed notice.
		UI_Waiting.Instance = null;
	}

	public static UI_Waiting Instance;

	private TexInfo mBG;

	private TexInfo mDot1;

	private TexInfo mDot2;

	private float mAlpha;

	private int mTimer;

	private int mDotPos;

	private const int START = 0;

	private bool mViewOn;

	private IKAniState mAni;
}
