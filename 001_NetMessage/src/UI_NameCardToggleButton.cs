/*
 * A button that opens or closes the in-game name card list, with one instance for each direction.
 * Update decides visibility each frame and runs 0.2-second appear and disappear timers. Draw hides
 * the image while appearing and slides it while disappearing. Taps and gamepad button 6 toggle the
 * list only when no timer is running.
 */
using UnityEngine;

public class UI_NameCardToggleButton : GuiControl 
{
	private const float BORDERX = 12;
	private const float BORDERY = 12;

	private UI_InGameMain m_pUIGameMain = null;

	private TexInfo m_sImgNormal = null;
	private TexInfo m_sImgClick = null;
	private bool m_bOpenButton = true;
	private bool m_bPrevShowCardList;
	private bool m_bMouseDown = false;

	private float m_fAppearingTime = 0f;
	private float m_fDisappearingTime = 0f;

	private float m_fMovingHeight = 0f;

	private const float MOVINGTIME = 0.2f;

	public UI_NameCardToggleButton(GuiControl parent, bool openbutton)
	{
		m_bOpenButton = openbutton;
		m_pUIGameMain = parent as UI_InGameMain;

		// Each card beyond the first adds height. For example, 3 cards give 3*37-52 = 59, and 1
		// card gives max(0, -15) = 0. The close button negates the value, so it sits lower by 59
		// and slides upward.
		m_fMovingHeight = Mathf.Max(0f, m_pUIGameMain.GetNameCardListCount() * 37 - 52);
		if (!m_bOpenButton)	// or closebutton이면
		{
			m_fMovingHeight *= -1f;
		}

		OriginalInfo orgInfo = null;
		if (m_bOpenButton)
		{
			m_sImgNormal = TaiManager.Instance.GetInfo("ios_btn_ingam_list_open_normal");
			m_sImgClick = TaiManager.Instance.GetInfo("ios_btn_ingam_list_open_click");
			// The control rect is the image plus a 12-unit border on every side. Draw offsets the
			// image by that border.
			orgInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_TOP, 58f, 44f, m_sImgNormal.Width + BORDERX + BORDERX, m_sImgNormal.Height + BORDERY + BORDERY);
		}
		else
		{
			m_sImgNormal = TaiManager.Instance.GetInfo("ios_btn_ingam_list_close_normal");
			m_sImgClick = TaiManager.Instance.GetInfo("ios_btn_ingam_list_close_click");
			orgInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_TOP, 58f, 44f - m_fMovingHeight, m_sImgNormal.Width + BORDERX + BORDERX, m_sImgNormal.Height + BORDERY + BORDERY);
		}
		Init(parent, orgInfo);
		// The button starts hidden, and Update shows it once its conditions hold.
		Hide();
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		bool bShowToggleUI = CPlayerManager.CurPlayerInstance() != null && CPlayerManager.CurPlayerInstance().IsShowNameCardToggleUI();
		// The open button qualifies while the list is closed and the close button while it is
		// open. Both need more than one card.
		bool bShowCardList = m_bOpenButton != m_pUIGameMain.IsNameCardListOn() && m_pUIGameMain.GetNameCardListCount() > 1;
		bool bShow = bShowToggleUI && bShowCardList;
		
		if (IsShow() && !bShow)
		{
			if (!bShowToggleUI)
			{
				Hide();
				m_fAppearingTime = 0f;
				m_fDisappearingTime = 0f;

			}
			else if (0f == m_fDisappearingTime)
			{
				m_fAppearingTime = 0f;
				m_fDisappearingTime = MOVINGTIME;
			}
			else
			{
				m_fAppearingTime = 0f;
				// timeElapsed is in milliseconds, so 16 ms removes 0.016 s.
				m_fDisappearingTime = Mathf.Max(0f, m_fDisappearingTime - timeElapsed * 0.001f);
				if (0f == m_fDisappearingTime)
				{
					Hide();
				}
			}
		}
		else if (!IsShow() && bShow)
		{
			// The appear delay applies only when the list state changed since the last frame.
			if (m_bPrevShowCardList == bShowCardList)
			{
				m_fAppearingTime = 0f;
			}
			else
			{
				m_fAppearingTime = MOVINGTIME;
			}
			m_fDisappearingTime = 0f;

			Show();
		}
		else
		{
			if (m_fAppearingTime > 0f)
			{
				m_fAppearingTime = Mathf.Max(0f, m_fAppearingTime - timeElapsed * 0.001f);
				m_fDisappearingTime = 0f;
			}
		}

		m_bPrevShowCardList = bShowCardList;
	}

	public override void Draw(Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;

		base.Draw(mat);

		float fMovingHeight = 0;
		if (m_fAppearingTime > 0f)
		{
			return;
		}
		if (m_fDisappearingTime > 0f)
		{
			// For example, 0.1 s left gives (1-0.5)*59 = 29.5 units, which is then scaled.
			fMovingHeight = (1f-(m_fDisappearingTime/MOVINGTIME)) * m_fMovingHeight * fScale;
		}

		TextureMgr.Instance.DrawInfo(m_bMouseDown ? m_sImgClick : m_sImgNormal,
								mRect.x + BORDERX * fScale,
								fMovingHeight + mRect.y + BORDERY * fScale,
								Vector2.one,
								Color.white,
								TextureMgr.AlignOPT.LEFT_TOP);
	}

	public override bool onTap_1(Vector2 position)
	{
		if (0f == m_fAppearingTime && 0f == m_fDisappearingTime)
		{
			m_pUIGameMain.ToggleNameCardList();
			Singleton<NpcTalkManager>.Instance.ResetNpcTalkUIPos();
		}
		// The pressed image shows even when the toggle was skipped. onTouchUp_1 clears it.
		m_bMouseDown = true;

		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{

		base.onTouchUp_1(position);
		m_bMouseDown = false;
		return  true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.GamepadButton6_Up)
		{
			if (0f == m_fAppearingTime && 0f == m_fDisappearingTime)
			{
				m_pUIGameMain.ToggleNameCardList();
				Singleton<NpcTalkManager>.Instance.ResetNpcTalkUIPos();
			}
			return true;
		}

		return false;
	}
}
