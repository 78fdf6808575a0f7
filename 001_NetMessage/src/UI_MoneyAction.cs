/*
 * Floating money text that drifts upward and then fades out before destroying itself. It shows
 * either a signed amount at a given position or, in the big mode, a padded amount with a money
 * icon at the centre of the screen. Update moves and fades it, and Draw renders it at the current
 * offset.
 */
using UnityEngine;

public class UI_MoneyAction : GuiControl
{
	private string _strValue = string.Empty;

	private Color _fontColor;

	private float _fAlpha = 1f;

	private bool _bUpMoney;

	private int _nCurTime;

	private float _fOffsetY;

	private bool _bUpBig;

	private TexInfo _texMoney;

	/// <summary>
	/// A negative amount destroys the control at once. Only GP, cash and heart choose a colour; the
	/// big mode picks an icon for GP and cash only.
	/// </summary>
	public UI_MoneyAction(GuiControl parent, TextureMgr.AlignOPT alignOpt, NetMessage.eMONEY_TYPE eMoneyType, int nMoneyValue, float marginx, float marginy, bool bUpBig = false, bool bFlyingAni = false)
	{
		if (bUpBig)
		{
			// The leading spaces leave room for the icon that Draw places at the left edge of the
			// text.
			this._strValue = string.Format("     {0}", nMoneyValue);
			if (eMoneyType == NetMessage.eMONEY_TYPE.GP)
			{
				this._texMoney = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
			}
			else if (eMoneyType == NetMessage.eMONEY_TYPE.CASH)
			{
				this._texMoney = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
			}
		}
		else
		{
			this._strValue = string.Format("{0}{1}", (nMoneyValue < 0) ? string.Empty : "+", nMoneyValue);
		}
		// Zero counts as a gain and gets a "+" sign.
		this._bUpMoney = ((nMoneyValue < 0) ? false : true);
		if (!this._bUpMoney)
		{
			base.Destroy(false);
		}
		this._bUpBig = bUpBig;
		float scale = TextureMgr.Instance.SCALE;
		Rect drawFontRect = TextureMgr.Instance.GetDrawFontRect("font55", this._strValue, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
		OriginalInfo rect = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx / scale, marginy / scale, drawFontRect.width, drawFontRect.height);
		this.Init(parent, rect);
		if (eMoneyType == NetMessage.eMONEY_TYPE.GP)
		{
			this._fontColor = new Color(0.686f, 1f, 0.352f);
		}
		else if (eMoneyType == NetMessage.eMONEY_TYPE.CASH)
		{
			this._fontColor = new Color(1f, 0.784f, 0f);
		}
		else if (eMoneyType == NetMessage.eMONEY_TYPE.HEART)
		{
			this._fontColor = new Color(1f, 0f, 0f);
		}
		base.SetLayer(1000);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (this._bUpMoney)
		{
			// Moves 0.03 units per elapsed unit, so it takes 1000 units to reach -30.
			this._fOffsetY -= (float)timeElapsed * 0.03f;
		}
		else
		{
			this._fOffsetY += (float)timeElapsed * 0.03f;
		}
		// Fading starts only after the rise, at 0.002 per unit, so alpha falls from 1 to below
		// zero over about 500 more units.
		if (this._fOffsetY <= -30f)
		{
			this._fAlpha -= (float)timeElapsed * 0.002f;
		}
		this._fontColor.a = this._fAlpha;
		if (this._fAlpha < 0f)
		{
			base.Destroy(false);
		}
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		base.Draw(mat);
		// The big mode draws at the centre of the screen and ignores the control rect; the icon is
		// drawn 5 scaled pixels above the text at 0.75 scale, using the same alpha.
		if (this._bUpBig && this._bUpMoney)
		{
			Rect rect = TextureMgr.Instance.DrawFont("font55_Main", (float)(Screen.width / 2), (float)(Screen.height / 2) + this._fOffsetY * scale, this._strValue, this._fontColor, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KR);
			TextureMgr.Instance.DrawInfo(this._texMoney, new Vector2(rect.x, rect.y - 5f * scale), new Vector2(0.75f, 0.75f), new Color(1f, 1f, 1f, this._fAlpha), TextureMgr.AlignOPT.LEFT_TOP);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font55_Main", this.mRect.x, this.mRect.y + this._fOffsetY * scale, this._strValue, this._fontColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KR);
		}
	}
}
