/*
 * Panel that compares the player's stats before and after the selected shop changes. The starting
 * values are copied once at construction. The changed values are fetched again on every Draw, so
 * the panel always reflects the current selection.
 */
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShopAbility : GuiControl
{
	/// <summary>
	/// This initial object is replaced in the constructor by PlayShopMgr's StartStat.
	/// </summary>
	private PlayShopDataViewAbaility _mStartPlayShopData = new PlayShopDataViewAbaility();

	public UI_PlayShopAbility(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo rect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 236f, 184f);
		Init(parent, rect);
		// StartStat is read once here, so later changes to it are not shown as the starting value.
		_mStartPlayShopData = Singleton<PlayShopMgr>.Instance.StartStat;
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		float scale = TextureMgr.Instance.SCALE;
		// Holds the differences from the start values, not the final values. DrawData adds the two
		// together.
		PlayShopDataViewAbaility changedAbilityData = Singleton<PlayShopMgr>.Instance.GetChangedAbilityData();
		// Rows sit at x offset 65. They start at y 4 and step by 42, which gives 4, 46, 88 and 130
		// for the four rows.
		float num = 65f;
		float num2 = 4f;
		float num3 = 42f;
		// Both the start value and the change are converted with the same unit setting, so they
		// can be added in DrawData.
		float distanceValue = Singleton<CUnitManager>.Instance.GetDistanceValue(_mStartPlayShopData._nDist);
		float distanceValue2 = Singleton<CUnitManager>.Instance.GetDistanceValue(changedAbilityData._nDist);
		string distanceUnitString = Singleton<CUnitManager>.Instance.GetDistanceUnitString(false);
		DrawData(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_169", false), distanceValue, distanceUnitString, distanceValue2, mRect.x + num * scale, mRect.y + num2 * scale);
		num2 += num3;
		DrawData(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_21", false), _mStartPlayShopData._nImpact, "%", changedAbilityData._nImpact, mRect.x + num * scale, mRect.y + num2 * scale);
		num2 += num3;
		DrawData(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_24", false), _mStartPlayShopData._nControl, "%", changedAbilityData._nControl, mRect.x + num * scale, mRect.y + num2 * scale);
		num2 += num3;
		DrawData(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_738", false), _mStartPlayShopData._nBackSpin, "%", changedAbilityData._nBackSpin, mRect.x + num * scale, mRect.y + num2 * scale);
	}

	public void DrawData(string strTitle, float nStartValue, string strKindValue, float nChangedValue, float x, float y)
	{
		float scale = TextureMgr.Instance.SCALE;
		Rect rect = TextureMgr.Instance.DrawFont("font20", x + 49f * scale, y, strTitle, new Color32(210, 185, 140, byte.MaxValue), TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		// The trailing space is part of the start value text.
		string text = string.Format("{0}{1} ", nStartValue, strKindValue);
		Rect rect2 = TextureMgr.Instance.DrawFont("font30_Main", x, y + rect.height, text, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 2, 0.85f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		string text2 = string.Empty;
		Color color;
		// The colour shows the direction of the change: white for none, red for a gain, light blue
		// for a loss. For example, a start of 10 and a change of -2 shows "8%" in light blue.
		if (nChangedValue == 0f)
		{
			color = Color.white;
			text2 = string.Format("{0}{1}", nStartValue + nChangedValue, strKindValue);
		}
		else if (nChangedValue > 0f)
		{
			color = new Color(1f, 0.49f, 0.49f, 1f);
			text2 = string.Format("{0}{1}", nStartValue + nChangedValue, strKindValue);
		}
		else
		{
			color = new Color(0.568f, 0.941f, 1f, 1f);
			text2 = string.Format("{0}{1}", nStartValue + nChangedValue, strKindValue);
		}
		// The result is drawn 107 units to the right of the start value, on the same line below
		// the title.
		TextureMgr.Instance.DrawFont("font30_Main", x + 107f * scale, y + rect.height, text2, color, TextureMgr.AlignOPT.CENTER_TOP, 2, 0.85f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
	}
}
