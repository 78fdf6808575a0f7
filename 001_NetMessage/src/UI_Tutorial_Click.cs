using UnityEngine;

/// <summary>
/// Old GUI tutorial step that a tap on its click area (the whole screen when it has none) ends: it
/// dims the screen when the data asks, marks the click area and shows the guide's text; a step made
/// not started shows once the game calls StartTutorial. The steps of the other event kinds build on
/// it.
/// </summary>
public class UI_Tutorial_Click : UI_Tutorial
{
	protected bool m_bShow;

	public UI_Tutorial_Click(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
		m_bShow = bStart;
	}

	public override void StartTutorial()
	{
		m_bShow = true;
	}

	// a hidden step lets every touch through to the screen under it
	public override bool IsContains(Vector2 pos)
	{
		return m_bShow && base.IsContains(pos);
	}

	protected virtual bool IsInClickArea(Vector2 pos)
	{
		Rect rt = m_tutorialData.m_ClickRect;
		if (rt.width == 0 || rt.height == 0)
			return true;
		return rt.Contains(pos);
	}

	protected Rect SkipRect()
	{
		float scale = TextureMgr.Instance.SCALE;
		if (m_tutorialData.m_sSkipBtnRange.ToUpper() == "LEFT")
			return new Rect(mRect.x, mRect.y, 150f * scale, 80f * scale);
		return new Rect(mRect.xMax - 150f * scale, mRect.y, 150f * scale, 80f * scale);
	}

	public override bool onTap_1(Vector2 position)
	{
		if (m_tutorialData.m_bSkipBtn && SkipRect().Contains(position))
		{
			Singleton<TutorialManager>.Instance.Skip(m_tutorialData.m_TutorialType);
			return true;
		}

		if (IsInClickArea(position))
		{
			OnAction(position);
			OnDone();
		}
		return true;
	}

	// what the tap does besides ending the step: nothing for a text step
	protected virtual void OnAction(Vector2 position)
	{
	}

	protected virtual void OnDone()
	{
		Next();
	}

	// off the canvas first: the canvas keeps one tutorial at a time
	protected void Next()
	{
		End();
		Singleton<TutorialManager>.Instance.NextTutorial(m_tutorialData.m_TutorialType);
	}

	// the control the touch covers under the step
	protected GuiControl ControlUnder(Vector2 position)
	{
		bool show = m_bShow;
		m_bShow = false;
		GuiControl ctrl = GuiManager.Instance.Canvas.FindControl(position);
		m_bShow = show;
		return ctrl;
	}

	protected void PassTap(Vector2 position)
	{
		GuiControl ctrl = ControlUnder(position);
		if (ctrl != null)
			ctrl.onTap_1(position);
	}

	public override void Draw(Material mat)
	{
		if (!m_bShow)
			return;

		DrawStep();
		base.Draw(mat);
	}

	protected virtual void DrawStep()
	{
		float scale = TextureMgr.Instance.SCALE;
		if (m_tutorialData.m_bBlind)
			TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.6f));

		Rect rt = m_tutorialData.m_ClickRect;
		if (rt.width > 0 && rt.height > 0)
			TextureMgr.Instance.DrawRect(rt, gs.gsColor.Orange, 3f * scale);

		string text = Singleton<TutorialManager>.Instance.GetLocalText(m_tutorialData);
		if (!string.IsNullOrEmpty(text))
		{
			Vector2 pos = m_tutorialData.m_TextBoxPos;
			TexInfo face = string.IsNullOrEmpty(m_tutorialData.m_sFaceTex) ? null : TaiManager.Instance.GetInfo(m_tutorialData.m_sFaceTex);
			TextureMgr.Instance.DrawInfo(face, pos.x, pos.y, TextureMgr.AlignOPT.LEFT_MID);
			TextureMgr.Instance.DrawFont("font20", pos.x + 160f * scale, pos.y, text, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
		}

		if (m_tutorialData.m_bSkipBtn)
		{
			Rect skip = SkipRect();
			TextureMgr.Instance.DrawFont("font20", skip.center.x, skip.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SKIP"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
		}
	}
}
