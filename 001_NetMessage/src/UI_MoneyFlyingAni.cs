/*
 * Animates a money icon flying across the screen: after a delay it moves from a start point to an
 * end point while shrinking, then destroys itself and plays a one-shot animation by the GP or cash
 * mark.
 */
using UnityEngine;

public class UI_MoneyFlyingAni : GuiControl
{
	private TexInfo _texMoney;

	private float mAniState;

	private float fDelayTime;

	private float fCurTime;

	private bool bFlag;

	/// <summary>
	/// Starts off-screen so nothing visible is drawn while the delay runs.
	/// </summary>
	private Vector2 vecDrawPos = new Vector2(-100f, -100f);

	private Vector2 vecStartPos;

	private Vector2 vecEndPos;

	private float fAniScale = 1.2f;

	private NetMessage.eMONEY_TYPE _moneyType;

	public UI_MoneyFlyingAni(GuiControl parent, NetMessage.eMONEY_TYPE moneyType, Vector2 startPos, Vector2 endPos, float delay)
	{
		// The control covers the whole screen so Draw can place the icon at any screen position.
		OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, Screen.width, Screen.height);
		Init(parent, rt);
		if (moneyType == NetMessage.eMONEY_TYPE.eMONEY_TYPE_GP)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		}
		else if (moneyType == NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		}
		_moneyType = moneyType;
		fDelayTime = delay;
		vecStartPos = startPos;
		vecEndPos = endPos;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		fCurTime += timeElapsed;
		if (!(fCurTime < fDelayTime))
		{
			// Progress runs from 0 to 1 at 0.002 per elapsed unit, so it takes 500 units after the
			// delay; at 16 per update that is 32 updates.
			mAniState += 0.002f * (float)timeElapsed;
			vecDrawPos = new Vector2(ActionType.Instance.ActionFunc(ActionType.eACTION_TYPE.eTYPE_NORMAL_SPEED_LIST).Invoke(vecStartPos.x, vecEndPos.x, mAniState), ActionType.Instance.ActionFunc(ActionType.eACTION_TYPE.eTYPE_NORMAL_SPEED_LIST).Invoke(vecStartPos.y, vecEndPos.y, mAniState));
			// Scale shrinks from 1.2 toward 0.7 along the same curve as the position.
			fAniScale = ActionType.Instance.ActionFunc(ActionType.eACTION_TYPE.eTYPE_NORMAL_SPEED_LIST).Invoke(1.2f, 0.7f, mAniState);
			if (mAniState >= 1f)
			{
				Destroy(false);
			}
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();
		float sCALE = TextureMgr.Instance.SCALE;
		if (_moneyType == NetMessage.eMONEY_TYPE.eMONEY_TYPE_GP)
		{
			// Offsets are scaled by SCALE and measured from the rect's right edge and top.
			new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/main_gp", new Vector2((float)mRect.x + (float)mRect.width - 173f * sCALE, (float)mRect.y + 58f * sCALE), null, false, 0, true);
		}
		else if (_moneyType == NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH)
		{
			new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/main_cash", new Vector2((float)mRect.x + (float)mRect.width - 174f * sCALE, (float)mRect.y + 18f * sCALE), null, false, 0, true);
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(vecDrawPos.x, vecDrawPos.y), new Vector2(fAniScale, fAniScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	}
}
