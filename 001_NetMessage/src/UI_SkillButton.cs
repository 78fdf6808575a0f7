/*
 * In-game skill button that shows itself only while the current player can show the shot button.
 * It draws the icon of the skill in use, and a click opens a skill popup. To open it, the code
 * builds a replacement UI_SkillButton that owns the popup and destroys this one, so the next click
 * closes it. msOpenBtn tracks the latest button. A pulsing quest highlight shows until any click
 * or until the alarm time passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SkillButton : GuiButton
{
	protected string mImageName;
	protected string mDownImageName;

	protected bool mMouseDown = false;
	protected bool mQuestEffect = false;
	protected TexInfo mTexEffect;
	protected float mAlpha = 1.0f;
	protected float mEffectAlpha = 1.0f;

	protected System.Collections.Generic.List<TexInfo> mNormalInfoList = new System.Collections.Generic.List<TexInfo>();
	protected System.Collections.Generic.List<TexInfo> mClickInfoList = new System.Collections.Generic.List<TexInfo>();

	/// <summary>
	/// Half of the padded button width, updated by each new button; a 100-wide icon gives (100 +
	/// 32) / 2 = 66.
	/// </summary>
	public static int ms_ClipWidth;

	public UI_SkillPopupNew mPopup;
	// The skill button on the screen (a click replaces the button with a new one).
	public static UI_SkillButton msOpenBtn;
	private TexInfo mPopupHalfBG;

	//////////////////////////////////////////////////////
	// public 생성자/파괴자
	//////////////////////////////////////////////////////
	public UI_SkillButton(GuiControl parent, string imgName, string downImage, 
		TextureMgr.AlignOPT alignOpt)
		: base(parent, ConstEHeader.EHTYPE.EH_UNKNOWN)
	{
		mImageName = imgName;
		mDownImageName = downImage;

		mTexEffect = TaiManager.Instance.GetInfo("ios_btn_ingame_skill_click");
		mPopupHalfBG = TaiManager.Instance.GetInfo("ios_img_ingame_itemlistbg");

		TexInfo _texInfo = TaiManager.Instance.GetInfo(mImageName);
		OriginalInfo _info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, 0.0f, 13f, _texInfo.Width + 32, _texInfo.Height + 32);
		ms_ClipWidth = ((int)_texInfo.Width + 32) / 2;

		Init(parent, _info);

		// Skill icon
		for (int i = 0; i < (int)gs.SKILL.SKILL_COUNT; i++)
		{
			mNormalInfoList.Add(TaiManager.Instance.GetInfo(gs.CConst.SKILLIMAGENAMEHEADBIG[i] + "_normal"));
			mClickInfoList.Add(TaiManager.Instance.GetInfo(gs.CConst.SKILLIMAGENAMEHEADBIG[i] + "_click"));
		}

		// 맨 앞쪽에 Disable 아이콘이 없으니까 더해줌.
		mNormalInfoList.Add(TaiManager.Instance.GetInfo(imgName));
		// Index SKILL_COUNT now holds the plain button images, which Draw uses when no skill is in
		// use.
		mClickInfoList.Add(TaiManager.Instance.GetInfo(downImage));

		UI_SkillCancelButton cancelBtn = new UI_SkillCancelButton(this, "ios_btn_skill_cancel2", "ios_btn_skill_cancel2",
			TextureMgr.AlignOPT.LEFT_BOT, 67, 66);
		cancelBtn.Hide();

		mQuestEffect = Singleton<QuestManager>.Instance.IsCheckQuestSkill();
		m_bAlarmActive = CFunctionScript.Instance.GetActive("Skill_Button", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		m_fAlarmTime = CFunctionScript.Instance.GetValue("Skill_Button");


		// Starts hidden; Update shows it once the player can use a skill, and that Show starts the
		// alarm timer.
		Hide();
		msOpenBtn = this;
	}

	public void ClosePopup()
	{
		if (mPopup != null)
			mPopup.CloseBoarder();
	}

	public override void onDestroy()
	{
		base.onDestroy();
		// A replacement made in ClickAction registers itself before this one is destroyed, so the
		// static is cleared only if it still points here.
		if (msOpenBtn == this)
			msOpenBtn = null;
	}

	public static bool mIsClickEffect = false;

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Gamepad skill input is ignored in the quarter-view and first-person cameras; otherwise
		// button 2 acts as a tap or release at the button center.
		if (CameraManager.Instance.CurrentCam is QuarterViewCamera || CameraManager.Instance.CurrentCam is FirstCamera)
			return false;

		if (e.keyType == KeyEventType.GamepadButton2_Down) // 스킬.
		{
			return onTap_1(mRect.center);
		}
		else if (e.keyType == KeyEventType.GamepadButton2_Up) // 스킬.
		{
			return onTouchUp_1(mRect.center);
		}

		return false;
	}

	// 기본 이벤트 함수. 터치를 했을때 발생하는 이벤트
	/// <summary>
	/// 기본 이벤트 함수. 터치를 했을때 발생하는 이벤트
	/// </summary>
	/// <param name="position">눌러진 위치</param>
	/// <returns></returns>
	public override bool onTap_1(UnityEngine.Vector2 position)
	{
		// mMouseDown picks the click image in Draw until the touch is released.
		mMouseDown = true;

		return base.onTap_1(position);
	}
	public override bool onTouchUp_1(UnityEngine.Vector2 position)
	{
		mMouseDown = false;

		return base.onTouchUp_1(position);
	}

	// 상태 갱신
	/// <summary>
	/// 상태 갱신
	/// </summary>
	/// <param name="timeElapsed">경과된 초단위 시간</param>
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		bool bCanUseSkill = CPlayerManager.CurPlayerInstance()
			&& CPlayerManager.CurPlayerInstance().IsShowShotButtonUI();
		if (mIsShow && !bCanUseSkill)
		{
			Hide();
		}
		else if (!mIsShow && bCanUseSkill)
		{
			Show();
		}

		// Effect control

		if (mEffectAlpha <= 0)
		{
			// The effect alpha bounces between about 0 and 1, changing 0.003 per unit of
			// timeElapsed; with 16 per call it moves 0.048.
			upAlpha = true;
		}
		else if (mEffectAlpha >= 1)
		{
			upAlpha = false;
		}


		if (upAlpha)
		{
			mEffectAlpha += .003f * timeElapsed;
		}
		else
		{
			mEffectAlpha -= .003f * timeElapsed;
		}
		if (m_bAlarmActive)
		{
			if (m_bStartAlramTime)
			{
				m_fCurAlramTime += 0.001f * timeElapsed;
			}
			// A zero alarm time never expires; otherwise, once the time since Show passes it, the
			// quest highlight turns off for good.
			if (m_fAlarmTime != 0f && m_fAlarmTime < m_fCurAlramTime)
			{
				m_bAlarmActive = false;
			}
		}
	}

	private bool upAlpha = true;

	private bool m_bAlarmActive = false;
	private float m_fAlarmTime = 0f;
	private bool m_bStartAlramTime = false;
	private float m_fCurAlramTime = 0f;

	public override void Show()
	{
		m_bStartAlramTime = true;
		base.Show();
	}

	public override void Draw(Material mat)
	{
		bool drawActivated = CPlayerManager.MyPlayerInstance().IsSkillUse();
		// With no skill in use the index is SKILL_COUNT, the plain button entry, drawn at full
		// size; an active skill's icon is drawn at 0.6.
		gs.SKILL curSkill = drawActivated ? CPlayerManager.MyPlayerInstance().GetCurSkill() : gs.SKILL.SKILL_COUNT;
		if (mPopup != null && UI_InGameMain.Instance.m_eRenderType != UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ALL_WITHOUT_GAUGE)
			TextureMgr.Instance.DrawInfo(mPopupHalfBG, mRect.x + 14 * TextureMgr.Instance.SCALE, mRect.y + 15 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);

		TexInfo clickTexInfo = mMouseDown ? mClickInfoList[(int)curSkill] : mNormalInfoList[(int)curSkill];
		TextureMgr.Instance.DrawInfo(clickTexInfo, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), 
			Vector2.one * (drawActivated ? 0.6f : 1f), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.CENTER_MID);

		// mIsClickEffect is static, so one click on any skill button stops this highlight for all
		// of them.
		if (mQuestEffect && !mIsClickEffect && mPopup == null && m_bAlarmActive)
			TextureMgr.Instance.DrawInfo(mTexEffect, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(1f, 1f), new Color(1f, 1f, 1f, mEffectAlpha), TextureMgr.AlignOPT.CENTER_MID);

		base.Draw(mat);
	}

	/// <summary>
	/// 버튼을 눌렀을때 액션
	/// </summary>
	public override void ClickAction()
	{
		Singleton<LogManager>.Instance.LogUnity("UI_SkillButton Click");

		mIsClickEffect = true;

		// Only when input is allowed: an open popup is closed; otherwise any open item popup is
		// closed first, and a new button owning a new skill popup replaces this one.
		if (CPlayerManager.MyPlayerInstance().IsAllowInput())
		{
			if (mPopup != null)
				mPopup.CloseBoarder();
			else
			{
				UI_InGameMain gamePage = SceneMainGame.GetInGameMainUI();
				if (gamePage != null)
				{
					if (gamePage.m_pUseItemOpenBtn != null)
						if (gamePage.m_pUseItemOpenBtn.mPopup != null)
							gamePage.m_pUseItemOpenBtn.mPopup.CloseBoarder();

					UI_SkillPopupNew skillpopup = new UI_SkillPopupNew(gamePage);

					gamePage.m_pSkillOpenBtn = new UI_SkillButton(gamePage, "ios_btn_ingame_skill"
						, "ios_btn_ingame_skill_click", TextureMgr.AlignOPT.LEFT_BOT);
					gamePage.m_pSkillOpenBtn.mPopup = skillpopup;

					Destroy(false);
				}
			}
		}
	}

	public void PlaySkillAni()
	{
		new GuiOneShotAni(this, "TinyAni/skill_in", new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), null);
	}
}
