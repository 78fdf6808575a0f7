/*
 * Shows a reward board for the selected gamble round that fades in, holds, fades out and then
 * removes itself. When it goes away it starts the local player's tee-off, unless it was made as a
 * test. If the round has no reward data, the constructor starts the tee-off at once and destroys
 * the board without drawing. A static Instance keeps one board at a time. GetRewardTypeString
 * picks the background name and, as a side effect, the caption key and colour that Draw uses.
 */
using gs;
using UnityEngine;
using UnityEngine.UI;

public class UI_GambleHoleRewardBoard : GuiControl
{
	public UI_GambleHoleRewardBoard(GuiControl parent, bool test = false)
	{
		if (Singleton<GambleMatchManager>.Instance.SelectRound != null)
		{
			// data stays null when no round is selected, which sends the constructor down the
			// no-reward path below.
			this.data = Singleton<GambleMatchManager>.Instance.GetRewardSkinsWithMatchID(Singleton<GambleMatchManager>.Instance.SelectRound.Index);
		}
		this.m_btest = test;
		if (this.data == null)
		{
			// Without a board to show, the tee-off that onDestroy would start is started here,
			// unless in test mode.
			if (!this.m_btest && CPlayerManager.MyPlayerInstance() != null)
			{
				CPlayerManager.MyPlayerInstance().StartTeeOff();
			}
			base.Destroy(false);
			return;
		}
		// Only one board at a time, so an older one is destroyed first; only the board that
		// holds Instance starts the tee-off when it goes away.
		if (UI_GambleHoleRewardBoard.Instance != null)
		{
			UI_GambleHoleRewardBoard.Instance.Destroy(false);
		}
		UI_GambleHoleRewardBoard.Instance = this;
		// Must run before Draw, since besides the image name it sets m_strInfo and m_infoColor.
		this.m_ImgBG = TaiManager.Instance.GetInfo(string.Format("ios_gamble_ingame_{0}_bg", this.GetRewardTypeString(this.data.mRewardType)));
		// Starts just above zero so the alpha <= 0 check in Update does not fire during fade-in,
		// even on a zero-length frame.
		this.m_fAlpha = 0.0001f;
		this.m_nCurTime = 0;
		OriginalInfo originalInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, (float)ValueTester.GetValue(14, 30), (float)ValueTester.GetValue(15, -50), (float)this.m_ImgBG.Width, (float)this.m_ImgBG.Height);
		base.Init(parent, originalInfo);
	}

	public override void Update(int timeElapsed)
	{
		float fadeSpeed = 0.002f;
		// Timeline: for the first 100 ms alpha grows by 0.004 per ms (about 0.4 by 100 ms), then
		// jumps to 1 and holds to 3000 ms, then drops 0.002 per ms and reaches zero about 500 ms
		// later, when the board is destroyed.
		this.m_nCurTime += timeElapsed;
		if (this.m_nCurTime < 100)
		{
			this.m_fAlpha += (float)timeElapsed * fadeSpeed * 2f;
		}
		else if (this.m_nCurTime < 3000)
		{
			this.m_fAlpha = 1f;
		}
		else
		{
			this.m_fAlpha -= (float)timeElapsed * fadeSpeed;
		}
		if (this.m_fAlpha <= 0f)
		{
			base.Destroy(false);
		}
		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawInfo(this.m_ImgBG, this.mRect.center, new Vector2(1f, 1f), new Color(1f, 1f, 1f, this.m_fAlpha), TextureMgr.AlignOPT.CENTER_MID);
		string fontString = string.Format("{0}", Singleton<GambleMatchManager>.Instance.StackHoleReward);
		// The number is drawn twice: the black copy sits two units right and down of the white
		// one, forming a shadow; both fade with the board.
		TextureMgr.Instance.DrawFont("font55", this.mRect.x + (float)ValueTester.GetValue(10, 163) * GuiControl.SCALE, this.mRect.y + (float)ValueTester.GetValue(11, 80) * GuiControl.SCALE, fontString, new Color(0f, 0f, 0f, this.m_fAlpha), TextureMgr.AlignOPT.LEFT_MID, 0, 0.81f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		TextureMgr.Instance.DrawFont("font55", this.mRect.x + (float)ValueTester.GetValue(10, 161) * GuiControl.SCALE, this.mRect.y + (float)ValueTester.GetValue(11, 78) * GuiControl.SCALE, fontString, new Color(1f, 1f, 1f, this.m_fAlpha), TextureMgr.AlignOPT.LEFT_MID, 0, 0.81f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		this.m_infoColor.a = this.m_fAlpha;
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)ValueTester.GetValue(12, 139) * GuiControl.SCALE, this.mRect.y + (float)ValueTester.GetValue(13, 114) * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(this.m_strInfo, true), this.m_infoColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
	}

	/// <summary>
	/// Every branch sets the same caption key; only the colour differs, green for GP and gold
	/// otherwise. An unlisted type returns an empty string, so the image name has nothing between
	/// its underscores.
	/// </summary>
	public string GetRewardTypeString(GAMBLE_REWARD_TYPE type)
	{
		if (type == GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR)
		{
			this.m_strInfo = "SOURCECODE_2201";
			this.m_infoColor = this.m_Color_GoldStar;
			return "star";
		}
		if (type == GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP)
		{
			this.m_strInfo = "SOURCECODE_2201";
			this.m_infoColor = this.m_Color_GreenGP;
			return "gp";
		}
		if (type == GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART)
		{
			this.m_strInfo = "SOURCECODE_2201";
			this.m_infoColor = this.m_Color_GoldStar;
			return "heart";
		}
		if (type == GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP)
		{
			this.m_strInfo = "SOURCECODE_2201";
			this.m_infoColor = this.m_Color_GoldStar;
			return "chip";
		}
		this.m_strInfo = "SOURCECODE_2201";
		this.m_infoColor = this.m_Color_GoldStar;
		return string.Empty;
	}

	public override void onDestroy()
	{
		if (UI_GambleHoleRewardBoard.Instance == this)
		{
			// A test board never starts the tee-off.
			if (!this.m_btest && CPlayerManager.MyPlayerInstance() != null)
			{
				CPlayerManager.MyPlayerInstance().StartTeeOff();
			}
			// Cleared so a later board can register and so a replaced board cannot trigger the
			// tee-off a second time.
			UI_GambleHoleRewardBoard.Instance = null;
		}
		base.onDestroy();
	}

	public static UI_GambleHoleRewardBoard Instance = null;

	private TexInfo m_ImgBG;

	private string m_strInfo = string.Empty;

	private GambleMatchSkinsRewardData data;

	private Color m_Color_GoldStar = new Color(1f, 0.84313726f, 0.3647059f, 1f);

	private Color m_Color_GreenGP = new Color(0.69411767f, 1f, 0.39607844f, 1f);

	private Color m_infoColor;

	private float m_fAlpha = 1f;

	private int m_nCurTime;

	private bool m_btest;
}
