/*
 * Draws the local player's horizontal power bar gauge and lets the player drag a power-fix pin
 * along it. A power percent maps to an x offset of centerx minus percent times 5.1, so 0% sits at
 * x 530 and 100% at x 20 within the control, and the bar, zones, markers and arrow are placed with
 * that mapping. Update pulses a text alpha, shows or hides the gauge when the shooting player
 * changes, and spawns item-use animations. Draw then reads gauge, physics and player state and
 * paints layers in a fixed order, ending with base.Draw. The touch handlers move the pin and write
 * CGauge.Instance.PowerFixedPercent back through the same mapping.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using gs;

public class UI_BarGauge : GuiControl
{
	/// <summary>
	/// X of the 0% end of the bar in unscaled control pixels; every power-to-position conversion
	/// subtracts from it.
	/// </summary>
	private const float centerx = 530;

	/// <summary>
	/// Length of the 0..100% span, so 1% equals 5.1 pixels; that is why 5.1 appears as
	/// fControlWidth and in SetPointPos.
	/// </summary>
	private const float barwidth = centerx - 20;	// centerx와 barwidth = 510 

	/// <summary>
	/// Background texture size with addedWidth added to the height; Load uses it to size the
	/// control rect.
	/// </summary>
	private Vector2 mImageSize;

	private TexInfo m_sBackgroundImage;	// 바게이지 바탕 이미지
	private TexInfo m_sBarImage;		// 게이지바

	private TexInfo m_sPerfectZoneImage;		// 퍼팩트존
	private TexInfo m_sWidePerfectZoneImage26;	// 넓은 퍼팩트존
	private TexInfo m_sNiceShotZoneImage;		// 나이스샷존
	private TexInfo m_sGoodShotZoneImage;		// 굿샷존

	private TexInfo m_sArrowImage;				// 화살표
	private TexInfo m_sPowerFixPinImage;		// 파워고정 핀
	private TexInfo m_sFlagIconImage;			// 핀 이미지

	private TexInfo m_sMuligunImg;				// 멀리건 사용했을 때 붙는 이미지
	private TexInfo m_sShotGuideSkillImg;		// 샷 가이드 스킬 이미지
	private TexInfo m_sGaugeGuideImg1;			// 파워게이지 가이드 오브젝트 이미지
	private TexInfo m_sGaugeGuideImg2;			// 파워게이지 가이드(튜토리얼용) 오브젝트 이미지

	private TexInfo m_sTextInfoBG;

	private TexInfo m_sMaxOffImage;				// 파워100 달성 불 꺼진 그림
	private TexInfo m_sMaxOnImage;				// 파워100 달성 불 들어온 그림

	private TexInfo m_sLastPowerIndicatorImage = null;	// 직전 파워 인디케이터

	/// <summary>
	/// State seen on the previous Draw, compared against the current state to decide when to play
	/// the max-power animation.
	/// </summary>
	private gs.PLAYERSTATE m_ePrevPlayerState;

	/// <summary>
	/// Last item ids seen from the use-item record; a change in either one triggers an effect
	/// animation in Update.
	/// </summary>
	int m_nUseItem;
	int m_nUseItemNew;
	/// <summary>
	/// Seconds left before a newly selected item's effect counts as applied; Draw keeps the normal
	/// perfect zone until this reaches zero.
	/// </summary>
	float m_fUseItemEffectTime;
	NetMessage.eITEM_EFFECT_TYPE m_eUseItemEffect;
	NetMessage.eITEM_EFFECT_TYPE m_eUseItemEffectNew;
	/// <summary>
	/// The only reference to the current item-use animation; a new selection overwrites it.
	/// </summary>
	GuiOneShotAni m_sUseItemEffect;

	bool m_bUseThickBarGauge;

	private float addedWidth = 50.0f;		// Public_BarGauge 추가 내용(굵은선, PowerIndicator) 표시를 위해 embedded되는 파일의 상하를 넓혀주는 값

	/// <summary>
	/// Opponent looked up once in the constructor, and only for PvP matches; the PvP text in Draw
	/// reads it.
	/// </summary>
	CPlayer mP2;
	/// <summary>
	/// Pulse value that runs 0..700 and back; PutText clamps it to 255, so the text holds full
	/// opacity for part of each cycle.
	/// </summary>
	int mAlpha;
	int mAlphaDir;
	Color32 mTxtColor;
	const byte LOWCOLOR = 0;
	/// <summary>
	/// Pin anchor in screen space; SetFixedPowerRatio stores the pin centre here, while SetPointPos
	/// stores its left edge.
	/// </summary>
	Vector2 mPointPos;
	/// <summary>
	/// Kept so that Load, which may be called again later, can re-run Init with the same parent.
	/// </summary>
	GuiControl m_parent;

	/// <summary>
	/// Builds the gauge hidden; Update shows it once the local player is the one shooting.
	/// </summary>
	public UI_BarGauge( GuiControl parent )
	{
		// Must be set before Load because Load passes it to Init.
		m_parent = parent;
		
		// The thick or thin bar style comes from the current option setting.
		Load( Singleton<OptionManager>.Instance.m_kCurOption.m_bGaugeType );

		Hide();
		
		mUseGesture = false;

		m_nUseItem = 0;
		m_nUseItemNew = 0;
		m_fUseItemEffectTime = 0.0f;

		// The static accessor returns the most recently constructed gauge.
		s_Instance = this;

		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch()) {
			mP2 = CPlayerManager.GetOtherPlayerByloginId(Singleton<RoomManager>.Instance.MyPlayer.m_strNick);
		}
		
		mAlpha = 0;
		mAlphaDir = 1;

		mTxtColor = new Color32(213, 197, 134, 255);

		// 파워고정 초기화 코드
		InitPowerFixedItem();

		// InitPowerFixedItem just above has already placed the pin at the target ratio; this
		// repeats the placement only when power fix is active.
		if (CGauge.Instance.UsePowerFix) {
			SetFixedPowerRatio(Target.Instance.GetPinRatio() * 100);
		}
	}

	static UI_BarGauge s_Instance = null;

	public static UI_BarGauge Instance
	{
		get{ return s_Instance; }
	}

	/// <summary>
	/// Picks the thin or thick texture set and then re-initialises the control rect, so every
	/// position in Draw depends on the style chosen here.
	/// </summary>
	public void Load(bool usethickbar)
	{
		m_bUseThickBarGauge = usethickbar;
		m_sBackgroundImage = TaiManager.Instance.GetInfo(m_bUseThickBarGauge ? "ios_img_ingame_bargauge_01_iPhone" : "ios_img_ingame_bargauge_01");
		m_sBarImage = TaiManager.Instance.GetInfo(m_bUseThickBarGauge ? "ios_img_ingame_bargauge_02_iPhone" : "ios_img_ingame_bargauge_02");
		m_sArrowImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_03");
		m_sPowerFixPinImage = TaiManager.Instance.GetInfo("ios_btn_ingame_powerfixed");
		m_sMaxOffImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_04");
		m_sMaxOnImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_05");
		
		m_sLastPowerIndicatorImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_06");
		// The perfect-zone texture width comes from this club ratio: ratio 0.4 gives one 1, two 2
		// and a "perfect2px" texture; ratio 2.7 gives one 3, two 6 and "perfect6px".
		float ratio = Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(NetMessage.eABILITY_TYPE.SHOT_GUAGE_NICESHOT);
		int one = 1 + (int)ratio;
		int two = one * 2;
		Singleton<LogManager>.Instance.Log("perfectzoneratio : " + ratio + ", " + one + ", " + two);
		m_sPerfectZoneImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_perfect" + two + (m_bUseThickBarGauge ? "px_iPhone" : "px"));
		m_sWidePerfectZoneImage26 = TaiManager.Instance.GetInfo(m_bUseThickBarGauge ? "ios_img_ingame_bargauge_perfect26px_iPhone" : "ios_img_ingame_bargauge_perfect26px");
		m_sNiceShotZoneImage = TaiManager.Instance.GetInfo(m_bUseThickBarGauge ? "ios_img_ingame_bargauge_niceshot_iPhone" : "ios_img_ingame_bargauge_niceshot");
		m_sGoodShotZoneImage = TaiManager.Instance.GetInfo(m_bUseThickBarGauge ? "ios_img_ingame_bargauge_goodshot_iPhone" : "ios_img_ingame_bargauge_goodshot");
		m_sFlagIconImage = TaiManager.Instance.GetInfo("ios_img_ingame_target_2");
		m_sMuligunImg = TaiManager.Instance.GetInfo("mulligan_bar_box");
		m_sGaugeGuideImg1 = TaiManager.Instance.GetInfo("img_putting_guide");
		m_sGaugeGuideImg2 = TaiManager.Instance.GetInfo("ios_img_timg_1");
		m_sTextInfoBG = TaiManager.Instance.GetInfo("ios_img_ingame_match_text_bg");

		// The extra 50 pixels of height make room above and below the bar for the markers and pin.
		mImageSize = new Vector2(m_sBackgroundImage.Width, m_sBackgroundImage.Height+addedWidth);	// PowerIndicator 추가에 따른 이미지 상,하단 여백을 추가
		// Anchors the control at the bottom centre of the canvas, 50 pixels left and 20 (thick) or
		// 13 (thin) pixels up, and trims 160 pixels from the width.
		OriginalInfo info = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt, TextureMgr.AlignOPT.CENTER_BOT, -50, m_bUseThickBarGauge ? 20 : 13, mImageSize.x-160, mImageSize.y);
		Init( m_parent, info );
	}

	/// <summary>
	/// Also destroys the item-use animation, because it is created on the canvas rather than as a
	/// child of this control.
	/// </summary>
	public override void onDestroy()
	{
		base.onDestroy();

		if (m_sUseItemEffect != null)
		{
			m_sUseItemEffect.Destroy(false);
		}
	}

	public override void Update( int timeElapsed )
	{
		// The per-frame step is timeElapsed/3 cast to a byte; at 33 ms per frame the step is 11,
		// so a full 0 to 700 sweep takes about 64 frames.
		if(mAlphaDir > 0) {
			mAlpha += (byte)(timeElapsed/3);
		} else if(mAlphaDir < 0) {
			mAlpha -= (byte)(timeElapsed/3);
		}
		// The clamps at 0 and 700 reverse the direction, which makes the value bounce between the
		// limits.
		if(mAlpha < 0)
		{
			mAlpha = 0;
			mAlphaDir = 1;
		}
		if(mAlpha > 700)
		{
			mAlpha = 700;
			mAlphaDir = -1;
		}

		CPlayer player = CPlayerManager.MyPlayerInstance();
		CPlayer curplayer = CPlayerManager.CurPlayerInstance();
		bool isCurrent = (player && curplayer && curplayer.GetUniqueId() == player.GetUniqueId());	// 현재 샷을 하고 있는 플레이어가 자신인 경우
		// The gauge is shown only when the local player is the one shooting and the player allows
		// the gauge UI.
		bool isshow = player && player.IsShowGaugeUI() && isCurrent;
		{
			// Show and Hide run only when visibility actually changes, and the item animation
			// follows the gauge so it is never visible on its own.
			if (mIsShow && isshow == false)
			{
				Hide();
				if (m_sUseItemEffect != null && m_sUseItemEffect.IsShow())
				{
					m_sUseItemEffect.Hide();
				}
			}
			else if (mIsShow == false && isshow)
			{
				Show();
				if (m_sUseItemEffect != null && m_sUseItemEffect.IsShow() == false)
				{
					m_sUseItemEffect.Show();
				}

				// 파워고정 초기화 코드
				if (CGauge.Instance.UsePowerFix) {
					// Each time the gauge reappears, the pin snaps back to the current target
					// ratio, which drops any drag made on an earlier shot.
					SetFixedPowerRatio(Target.Instance.GetPinRatio() * 100);
				}
			}
		}
		
		if (player != null)
		{
			// Only a change in the recorded selection reacts, so one item use produces one
			// animation rather than one per frame.
			if (mIsShow && m_nUseItem != Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem)
			{
				m_nUseItem = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem;
				// Starts the 0.2 s countdown that Draw waits on before widening the perfect zone.
				m_fUseItemEffectTime = 0.2f;

				ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_nUseItem);
				if (item != null)
				{
					List<ItemEffect> effects = item.GetItemAllEffect();
					// The break at the end of the loop body means only the item's first effect is
					// examined.
					foreach (ItemEffect effect in effects)
					{
						m_eUseItemEffect = effect.m_eEffectType;
						if (m_eUseItemEffect == NetMessage.eITEM_EFFECT_TYPE.ITEM_PERFECT_GAUGE_RATE)
						{
							// The animation positions come from the control rect plus fixed
							// offsets, so it appears over the bar's 0% end, one row down when
							// addedWidth is counted.
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/perfectshot_use", 
							new Vector2(mRect.x + 530 * TextureMgr.Instance.SCALE, mRect.y + (27+addedWidth) * TextureMgr.Instance.SCALE), null, false);
						}
						else if (m_eUseItemEffect == NetMessage.eITEM_EFFECT_TYPE.ITEM_NICE_GAUGE_RATE)
						{
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/niceshot_use", 
							new Vector2(mRect.x + 530 * TextureMgr.Instance.SCALE, mRect.y + ((m_bUseThickBarGauge ? 30 : 27)+addedWidth) * TextureMgr.Instance.SCALE), null, false);
						}
						else if (m_eUseItemEffect == NetMessage.eITEM_EFFECT_TYPE.ITEM_SPEED_CHARGE_CTL)
						{
							// The slow-charge animation sits right of the bar, near the percent
							// text; unlike the other two, it passes true for the last argument.
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/slowshot_use", 
							new Vector2(mRect.x + (612-20) * TextureMgr.Instance.SCALE, mRect.y + ((m_bUseThickBarGauge ? 52 : 45)+addedWidth) * TextureMgr.Instance.SCALE), null, true);
						}

						break;
					}
				}
			}

			// Repeats the handling above for the second selection slot, writing its effect type to
			// m_eUseItemEffectNew but sharing the same timer and animation field.
			if (mIsShow && m_nUseItemNew != Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew)
			{
				m_nUseItemNew = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew;
				m_fUseItemEffectTime = 0.2f;

				ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_nUseItemNew);
				if (item != null)
				{
					List<ItemEffect> effects = item.GetItemAllEffect();
					foreach (ItemEffect effect in effects)
					{
						m_eUseItemEffectNew = effect.m_eEffectType;
						if (m_eUseItemEffectNew == NetMessage.eITEM_EFFECT_TYPE.ITEM_PERFECT_GAUGE_RATE)
						{
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/perfectshot_use", 
							new Vector2(mRect.x + 530 * TextureMgr.Instance.SCALE, mRect.y + (27+addedWidth) * TextureMgr.Instance.SCALE), null, false);
						}
						else if (m_eUseItemEffectNew == NetMessage.eITEM_EFFECT_TYPE.ITEM_NICE_GAUGE_RATE)
						{
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/niceshot_use", 
							new Vector2(mRect.x + 530 * TextureMgr.Instance.SCALE, mRect.y + ((m_bUseThickBarGauge ? 30 : 27)+addedWidth) * TextureMgr.Instance.SCALE), null, false);
						}
						else if (m_eUseItemEffectNew == NetMessage.eITEM_EFFECT_TYPE.ITEM_SPEED_CHARGE_CTL)
						{
							m_sUseItemEffect = new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/slowshot_use", 
							new Vector2(mRect.x + (612-20) * TextureMgr.Instance.SCALE, mRect.y + ((m_bUseThickBarGauge ? 52 : 45)+addedWidth) * TextureMgr.Instance.SCALE), null, true);
						}

						break;
					}
				}
			}

			if (m_fUseItemEffectTime > 0.0f)
			{
				// timeElapsed is in milliseconds, so 0.2 s lasts about 13 frames at 16 ms each;
				// Max stops the value at exactly 0, which the Draw check compares against.
				m_fUseItemEffectTime = Mathf.Max(0.0f, m_fUseItemEffectTime - (float)timeElapsed * 0.001f);
			}

			// Once the player has left the aiming state, the item animation is destroyed.
			if (m_sUseItemEffect != null && player.GetState() != PLAYERSTATE.PS_AIM)
			{
				m_sUseItemEffect.Destroy(false);
			}
		}
	}

	/// <summary>
	/// Paints back to front: background, fill, shot zones, percent text, the pin and guide markers,
	/// flag, last-power marks, the power-fix pin, the arrow, the max lamp and the PvP text, and
	/// finally the child controls.
	/// </summary>
	public override void Draw( Material mat )
	{
		CPlayer player = CPlayerManager.MyPlayerInstance();
		gs.PLAYERSTATE state = player.GetState();		
		// Negative gauge values are clamped to 0 so the fill never extends past the 0% end.
		float powerpercent = Mathf.Max(0.0f, CGauge.Instance.GetPowerPercent());
		float lastpowerpercent = CGauge.Instance.GetLastPowerPercent();
		float mulligunpowerpercent = CGauge.Instance.LastMuligunPowerPecent;
		float swingtime = CPhysics.Instance.GetCurTime();
		bool isimpact = state == PLAYERSTATE.PS_SHOT;
		// Outside the shot state every layer is opaque. During the shot, alpha starts at 0.5 and
		// falls linearly to 0 over GAUGE_IMPACT_FADEOUTTIME; halfway through, it is 0.25.
		float impactpercent = !isimpact ? 1 : Mathf.Max(0.0f, 0.5f - swingtime * 0.5f / CConst.GAUGE_IMPACT_FADEOUTTIME);
		Color fadecolor = new Color(1, 1, 1, impactpercent);

		// Pixels per 1%: 510 / 100.
		float fControlWidth = 5.1f;
		float perfectwidth = 20;	// 퍼팩트존 20
		float flagxpos = 6;			// 플래그 위치 수정 값

		float scale = TextureMgr.Instance.SCALE;

		// The background's bottom-left corner sits on the rect's bottom edge, which puts it below
		// the added top margin.
		TextureMgr.Instance.DrawInfo(m_sBackgroundImage, new Vector2(mRect.x, mRect.yMax), Vector2.one, fadecolor, TextureMgr.AlignOPT.LEFT_BOT);

	 	// 바 전체에서 비율만큼 픽셀을 채우자// 그런 후 퍼센티지 표시
		float x = centerx - powerpercent * fControlWidth;
		// The fill runs from x to the fixed right edge 533 in both texture and screen space, so
		// only the part between the current power and 0% is shown. At 50%, x is 530 - 255 = 275.
		float xc = 533;
		float yb = 0;

		float h = mRect.height;

		// At exactly 100% the fill starts at texture x 0 rather than 20, covering the left cap of
		// the image as well.
		if (powerpercent == 100) x = 0;

		if(powerpercent > 0) {
			TextureMgr.Instance.DrawSubImage(m_sBarImage, x, yb, x, h,
				xc, h,
				xc, yb,
				mRect.x + x*scale, mRect.y + (yb + addedWidth) *scale,
				mRect.x + x*scale, mRect.y + (h + addedWidth) *scale,
				mRect.x + xc*scale, mRect.y + (h + addedWidth) *scale,
				mRect.x + xc*scale, mRect.y + (yb + addedWidth) *scale, fadecolor);
		}

		if (player.IsPutting() == false)
		{
			// Converts gauge time to pixels: the 510-pixel span divided by the top time. With a
			// top time of 1.0 and a good half-time of 0.1, the zone is 51 pixels and the drawn x
			// scale is 20.4.
			float fDeltaByPerfectPos = (centerx - perfectwidth) / CGauge.Instance.GetBarGaugeTopTime();
			float zoneGoodShot		= Mathf.Max(1, CGauge.Instance.GetImpactZoneHalfTime(IMPACTZONE.IZ_GOOD) * fDeltaByPerfectPos);
			float zoneNiceShot		= Mathf.Max(1, CGauge.Instance.GetImpactZoneHalfTime(IMPACTZONE.IZ_NICE) * fDeltaByPerfectPos);

			TextureMgr.Instance.DrawInfo(m_sGoodShotZoneImage	, mRect.x + centerx * scale, mRect.yMax - 64 * scale, new Vector2(zoneGoodShot*0.4f, 1), fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawInfo(m_sNiceShotZoneImage	, mRect.x + centerx * scale, mRect.yMax - 64 * scale, new Vector2(zoneNiceShot*0.4f, 1), fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
		}

		//퍼펙트샷 아이템 사용 여부
		bool perfectitemuse = (m_nUseItem != 0 || m_nUseItemNew != 0) && m_eUseItemEffect == NetMessage.eITEM_EFFECT_TYPE.ITEM_PERFECT_GAUGE_RATE && m_fUseItemEffectTime == 0f;
		// The widened perfect zone appears only after an item with the perfect-rate effect is
		// recorded and its 0.2 s countdown in Update has finished.
		if ( perfectitemuse == false )
		{
			TextureMgr.Instance.DrawInfo(m_sPerfectZoneImage, mRect.x + centerx * scale, mRect.yMax - 64 * scale, Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
		}
		else
		{
			float tick = CGauge.Instance.GetImpactZoneHalfTime(IMPACTZONE.IZ_PERFECT) * 2;
			// Full perfect-zone width in pixels, as the perfect window's share of the normal top
			// time. It is divided by 26, matching the 26-pixel texture: a 0.1 window over a 1.0
			// top time gives 51 px and a scale of about 1.96.
			float width = barwidth * tick / CConst.BARGAUGE_TOPTIME_NORMAL;
			float div = 26;
			float imgwidth = width / div;
			TextureMgr.Instance.DrawInfo(m_sWidePerfectZoneImage26, mRect.x + centerx * scale, mRect.yMax - 64 * scale, new Vector2(imgwidth, 1), fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
		}

		// Adding 0.5 before the int cast rounds to the nearest whole percent, so 49.5 shows as 50.
		TextureMgr.Instance.DrawFontOld("font34InGame", mRect.x + 600 * scale, mRect.y + ((m_bUseThickBarGauge ? 28 : 24)+addedWidth) * scale, 
			((int)(powerpercent + 0.5f)) + " %", new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_MID, -7, 1, true);

		// 파워고정 핀의 위치를 정하고 출력
		float pin = Target.Instance.GetPinRatio() * 100;
		// Vertical band for all marker lines: from 68 down to 93 (thick bar) or 86 (thin bar) in
		// unscaled pixels.
		float y1 = 18+addedWidth;	// 바 게이지 하단 ~ 숫자까지 Magic Number
		float y2 = y1 + (m_bUseThickBarGauge ? 25 : 18);
		// The red target line is drawn in any non-single game, in single games with a non-tutorial
		// tournament, and in tutorial tournaments for the two quest types below; a single game
		// without a tournament draws none.
		if(Singleton<RoomManager>.Instance.IsSingleGame()) {
			if(Singleton<RoomManager>.Instance.CurTournament != null) {
				if(Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID)) {
					if(Singleton<QuestManager>.Instance.CurrentQuest != null) {
						switch(Singleton<QuestManager>.Instance.CurrentQuest._questType) {
						case QuestData.eQUEST_TYPE.QUEST_TYPE_SHOT_DROPPOINT:
							QuestTypeShotDropPoint shotQuest = Singleton<QuestManager>.Instance.CurrentQuest._questProgress as QuestTypeShotDropPoint;
							Vector3 PlayerPos = CPlayerManager.CurPlayerInstance().GetBallPos();
							float dist1 = CUtilPlugin.Instance.GetDistXZ(PlayerPos, shotQuest.m_CurrentData.DropPoint);
							// In the drop-point quest, the target comes from the distance to the
							// quest's drop point as a percent of club distance, replacing the pin
							// ratio.
							pin = dist1 / player.GetClubDist() * 100;
							if(pin < 100) {
								// The marker is 3 pixels wide and centred on the percent; 1.5 is
								// half of that width.
								float pos1 = centerx - pin * fControlWidth - 1.5f;
								float pos2 = pos1 + 3;
								TextureMgr.Instance.DrawSolidRect(mRect.x + pos1*scale,
																	mRect.y + y1 * scale, 
																	mRect.x + pos2*scale,
																	mRect.y + y2 * scale, 
																	new Color(1, 0, 0, impactpercent));
								if (player.IsPutting() == false) {
									TextureMgr.Instance.DrawInfo(m_sGaugeGuideImg2, mRect.x + pos1*scale + (-20-9) * GuiControl.SCALE,
																					mRect.y + (16+addedWidth) * scale, 
																					new Vector2(1, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
									TextureMgr.Instance.DrawFont("font20", mRect.x + pos1*scale + (+1-20) * GuiControl.SCALE,
																					mRect.y + (addedWidth-11) * scale, 
																					Singleton<LocalizedMgr>.Instance.GetLocalText("Power_Guide"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, 0.7f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
								}
							}
							break;
						// In the approach quest, the target is the distance to the hole as a
						// percent of club distance.
						case QuestData.eQUEST_TYPE.QUEST_TYPE_APPROACH_SHOT:
							Vector3 HolePos = CTerrain.Instance().GetHolePos();
							Vector3 PlayerPos2 = CPlayerManager.CurPlayerInstance().GetBallPos();
							float dist2 = CUtilPlugin.Instance.GetDistXZ(PlayerPos2, HolePos);
							pin = dist2 / player.GetClubDist() * 100;
							if(pin < 100) {
								float pos3 = centerx - pin * fControlWidth - 1.5f;
								float pos4 = pos3 + 3;
								TextureMgr.Instance.DrawSolidRect(mRect.x + pos3*scale,
																	mRect.y + y1 * scale, 
																	mRect.x + pos4*scale,
																	mRect.y + y2 * scale, 
																	new Color(1, 0, 0, impactpercent));
								if (player.IsPutting() == false) {
									TextureMgr.Instance.DrawInfo(m_sGaugeGuideImg2, mRect.x + pos3*scale + (-20-9) * GuiControl.SCALE,
																					mRect.y + (16+addedWidth) * scale, 
																					new Vector2(1, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
									TextureMgr.Instance.DrawFont("font20", mRect.x + pos3*scale + (+1-20) * GuiControl.SCALE,
																					mRect.y + (addedWidth-11) * scale, 
																					Singleton<LocalizedMgr>.Instance.GetLocalText("Power_Guide"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, 0.7f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
								}
							}
							break;
						}
					}
				}
				else {
					// Outside tutorial tournaments, the guide image and text are added only for
					// players below level 16 who are not putting.
					if(pin < 100) {
						float pos5 = centerx - pin * fControlWidth - 1.5f;
						float pos6 = pos5 + 3;
						TextureMgr.Instance.DrawSolidRect(mRect.x + pos5*scale,
															mRect.y + y1 * scale, 
															mRect.x + pos6*scale,
															mRect.y + y2 * scale, 
															new Color(1, 0, 0, impactpercent));
						if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < 16 && player.IsPutting() == false) {
							TextureMgr.Instance.DrawInfo(m_sGaugeGuideImg2, mRect.x + pos5*scale + (-20-9) * GuiControl.SCALE,
																			mRect.y + (16+addedWidth) * scale, 
																			new Vector2(1, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
							TextureMgr.Instance.DrawFont("font20", mRect.x + pos5*scale + (+1-20) * GuiControl.SCALE,
																			mRect.y + (addedWidth-11) * scale, 
																			Singleton<LocalizedMgr>.Instance.GetLocalText("Power_Guide"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, 0.7f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
						}
					}
				}
			}
		}
		else {
			if(pin < 100) {
				float pos7 = centerx - pin * fControlWidth - 1.5f;
				float pos8 = pos7 + 3;
				TextureMgr.Instance.DrawSolidRect(mRect.x + pos7*scale,
													mRect.y + y1 * scale, 
													mRect.x + pos8*scale,
													mRect.y + y2 * scale, 
													new Color(1, 0, 0, impactpercent));
				if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < 16 && player.IsPutting() == false) {
					TextureMgr.Instance.DrawInfo(m_sGaugeGuideImg2, mRect.x + pos7*scale + (-20-9) * GuiControl.SCALE,
																	mRect.y + (16+addedWidth) * scale, 
																	new Vector2(1, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
					TextureMgr.Instance.DrawFont("font20", mRect.x + pos7*scale + (+1-20) * GuiControl.SCALE,
																	mRect.y + (addedWidth-11) * scale, 
																	Singleton<LocalizedMgr>.Instance.GetLocalText("Power_Guide"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, 0.7f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
				}
			}
		}

		// 퍼팅 시 가이드 라인 처리
		if (player.IsUsePuttingGuide() && player.IsPutting() && CSimBall.Instance.IsEnable())
		{
			// Blue line at the simulated ball's stopping distance as a percent of club distance,
			// drawn only when it falls within the bar, that is above 0 and at most 100.
			float PSd = CSimBall.Instance.GetDestDist()*100 / player.GetClubDist();
			if(PSd <= 100 && PSd > 0) {
				float pos9 = centerx - PSd * fControlWidth - 1.5f;
				float pos10 = pos9 + 3;

				TextureMgr.Instance.DrawSolidRect(mRect.x + pos9*scale,
													mRect.y + y1 * scale, 
													mRect.x + pos10 * scale,
													mRect.y + y2 * scale, 
													new Color(0, 0, 1, impactpercent));

				TextureMgr.Instance.DrawInfo(m_sGaugeGuideImg1, mRect.x + pos9*scale,
																mRect.y + (16+addedWidth) * scale, 
																new Vector2(0.7f, 0.7f), new Color(1, 1, 1, 0.7f), TextureMgr.AlignOPT.CENTER_BOT);
			}
		}
		
		// During tutorials, Draw also records the red and blue target values on the simulated ball
		// each frame, alongside painting.
		if(Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
			CSimBall.Instance.m_fPuttingPowerRedLine = Target.Instance.GetPinRatio()*100;	// 파워고정 핀의 위치(빨간 라인 목표값)
			CSimBall.Instance.m_fPuttingPowerBlueLine = CSimBall.Instance.GetDestDist()*100 / player.GetClubDist();		// 시뮬레이팅 결과(파란 라인 목표값)
		}

		// 멀리건 사용 시 이전 파워 게이지 위치 처리
		if (player.IsPutting() == false && player.IsUseMuligun() && mulligunpowerpercent > 0.0f)
		{
			// Shows where the power stopped on the shot being retaken with a mulligan, together
			// with a label image and a localized caption below the line band.
			float pos11 = centerx - mulligunpowerpercent * fControlWidth - 1.5f;	// 1.5는 폭(3)의 절반
			float pos12 = pos11 + 3;
			TextureMgr.Instance.DrawSolidRect(mRect.x + pos11*scale,
												mRect.y + y1 * scale, 
												mRect.x + pos12*scale,
												mRect.y + y2 * scale, 
												new Color32(0, 192, 255, 200));

			//멀리건 텍스트 이미지 붙이기
			TextureMgr.Instance.DrawInfo(m_sMuligunImg, new Vector2(mRect.x + pos11*scale, mRect.y + (y2+6) * scale), Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.x + pos11*scale, mRect.y + (y2+26) * scale, 
			                             Singleton<LocalizedMgr>.Instance.GetLocalText("Mulligan"), 
			                             Color.white, 
			                             TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
		}

		// 샷 가이드 사용 시 샷 가이드 처리
		if(player.IsTShot() && player.IsUseShotGuide() && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ShotGuideItemUse.PinRatio*100 > 0) {
			// The shot guide line uses the recorded guide ratio. The skill image and its touch
			// rect are refreshed after being drawn, so each frame draws the image loaded on an
			// earlier frame.
			float pos13 = centerx - Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ShotGuideItemUse.PinRatio*100 * fControlWidth - 1.5f;
			float pos14 = pos13 + 3;
			TextureMgr.Instance.DrawSolidRect(mRect.x + pos13*scale,
												mRect.y + y1 * scale, 
												mRect.x + pos14*scale,
												mRect.y + y2 * scale, 
			new Color(0.7f, 0.2f, 0.9f, 1.0f));
			TextureMgr.Instance.DrawInfo(m_sShotGuideSkillImg, new Vector2(mRect.x + pos13*scale, mRect.y + (y2-19) * scale), Vector2.one*0.4f, fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
			
			CSkill skill = null;
			if(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ShotGuideItemUse.Skill != gs.SKILL.STRATEGY) {
				skill = CSkillInfo.Instance.GetSkill(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ShotGuideItemUse.Skill);
				if(skill != null) {
					m_sShotGuideSkillImg = TaiManager.Instance.GetInfo(CConst.SKILLIMAGENAMEHEADBIG[(int)Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ShotGuideItemUse.Skill] + "_normal");
					m_TouchRectSkill = new Rect(mRect.x + pos13*scale, mRect.y + (y2-19) * scale, m_sShotGuideSkillImg.Width*0.5f, m_sShotGuideSkillImg.Height*0.5f);
				}
			}
		}

		// 홀길이 아이콘 처리
		float fHolePercent = player.GetHolePercent();
		// The flag uses the same mapping plus 6 pixels of offset, and is hidden once the hole is
		// beyond the bar's 100% end.
		float poscv = centerx - fHolePercent * fControlWidth + flagxpos;

		if(fHolePercent <= 100)
		TextureMgr.Instance.DrawInfo(m_sFlagIconImage, new Vector2(mRect.x + poscv*scale, mRect.y + (16+addedWidth) * scale), Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_BOT);
		
		{	// 직전 파워 아이콘 처리
			// The previous shot's power is marked only if one exists, while the same image always
			// marks the current power.
			if (lastpowerpercent > 0)
			{
				TextureMgr.Instance.DrawInfo(m_sLastPowerIndicatorImage, mRect.x + (centerx - lastpowerpercent * fControlWidth) * scale, mRect.y + (16+addedWidth) * scale, Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_BOT);
			}


			TextureMgr.Instance.DrawInfo(m_sLastPowerIndicatorImage, mRect.x + (centerx - powerpercent * fControlWidth) * scale, mRect.y + (16+addedWidth) * scale, Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_BOT);
		}

		// 파워고정 핀을 그리는 코드
		if (CGauge.Instance.UsePowerFix) {
			// The green line and pin are centred on the touch rect, so they follow the dragged
			// position rather than recomputing it from PowerFixedPercent.
			TextureMgr.Instance.DrawSolidRect(m_TouchRect.center.x-1.5f*scale,
			                                    mRect.y + y1 * scale,
			                                    m_TouchRect.center.x+1.5f*scale,
			                                    mRect.y + y2*scale,
			                                    new Color32(0, 255, 0, 200));

			TextureMgr.Instance.DrawInfo(m_sPowerFixPinImage, m_TouchRect.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20", m_TouchRect.center.x, mRect.y + (y2+26)*scale, // Magic Number 바의 하단에서부터 Pin의 하단부 위치 이후 
																	Mathf.RoundToInt(CGauge.Instance.PowerFixedPercent) + "%",
																	gsColor.DarkRed,
																	TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
		}

		float pos = 0.0f;

		float targettime = CGauge.Instance.GetBarGaugeTopTime();
		float impacttime = CGauge.Instance.GetBarGaugeImpactTime();
		// Lower bound for the arrow, namely the power at the gauge's starting blank time, so the
		// arrow never sits right of that point.
		float downpspercent = CGauge.Instance.GetPowerPercentFromPowerCurve(CConst.BARGAUGE_STARTBLANKTIMERATIO * 100);
		bool isupswing = player.IsUpSwing() || state == PLAYERSTATE.PS_POWER;
		bool ismuligun = state == PLAYERSTATE.PS_REPLAYSWING || (player.IsPutting() && state == PLAYERSTATE.PS_REPLAYSWING);
		// Replay swings and impact use the gauge's impact time, while other states use the running
		// swing time.
		float curIPTime = isimpact || ismuligun ? CGauge.Instance.GetImpactTime() : player.GetSwingTime();
		// On the upswing, time maps to 0..100% of the top time and then through the power curve; a
		// swing time of 0.5 against a top time of 1.0 gives 50 before the curve. Otherwise it
		// falls linearly from 100 at the top time to 0 at the impact time: a top of 1.0, impact of
		// 1.5 and time of 1.25 give 50.
		float curIPpercent = !isimpact && !ismuligun && isupswing ? curIPTime * 100 / targettime : (impacttime - curIPTime) * 100 / (impacttime - targettime);
		float pspercent = !isimpact && !ismuligun && isupswing ? CGauge.Instance.GetPowerPercentFromPowerCurve(curIPpercent) : curIPpercent;
		
		if (player.IsPutting())
		{
			// For putts at impact or on a replay swing, the arrow shows the actual gauge power
			// instead of the timing-derived value.
			if (isimpact || ismuligun)
			{
				pspercent = CGauge.Instance.GetPowerPercent();
			}
		}
		
		pos = Mathf.Max(downpspercent, pspercent) * -fControlWidth;
		TextureMgr.Instance.DrawInfo(m_sArrowImage, mRect.x + (centerx + pos) * scale, mRect.yMin + ((m_bUseThickBarGauge ? 35 : 28)+addedWidth)*scale, 
			Vector2.one, fadecolor, TextureMgr.AlignOPT.CENTER_TOP);
		
		// This relies on the enum order: states at or after PS_POWER count as having reached the
		// power phase.
		if (powerpercent == 100 && state >= PLAYERSTATE.PS_POWER)
		{
			// In PS_POWER the lit lamp waits 0.25 s of state time; in any later state it shows at
			// once.
			if (state != PLAYERSTATE.PS_POWER || player.GetStateTime() > 0.25f )
			{
				TextureMgr.Instance.DrawInfo(m_sMaxOnImage, mRect.x + 19 * scale, mRect.y + (addedWidth-15) * scale, Vector2.one, fadecolor, TextureMgr.AlignOPT.LEFT_TOP);
			}
			
			// The max animation is created on any frame where the previous Draw was in PS_POWER,
			// as long as power is 100; the state is stored after this check, and moving that line
			// above it would change when the animation fires.
			if( m_ePrevPlayerState== PLAYERSTATE.PS_POWER )
			{
				UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas
					,"TinyAni/gauge_max"
					,AnchorPresets.TopLeft
					, new Vector2(mRect.x + 47 * scale, mRect.y + (addedWidth - 1) * scale)
					, null
					,null
				);
			}
		}

		m_ePrevPlayerState = state;

		{
			// mP2 is set only for PvP in the constructor, so this block is guarded by the same PvP
			// check.
			if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && player.IsPutting() && player.IsAllowInput())
			{
				// When the opponent has holed out, equal shot counts show one message and fewer
				// shots show the other. When the opponent has not, only fewer shots shows a
				// message.
				if (mP2.IsHoleOut())
				{
					if (player.GetShotCount() == mP2.GetShotCount())
					{
						PutText(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2046"), new Color32(172, 255, 254, 255));
					}
					else if (player.GetShotCount() < mP2.GetShotCount())
					{
						PutText(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2045"), new Color32(140, 255, 0, 255));
					}
				}
				else 
				{
					if (player.GetShotCount() < mP2.GetShotCount())
					{
						PutText(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2045"), new Color32(140, 255, 0, 255));
					}
				}
			}

		}

		// Child controls are drawn last, on top of everything the gauge paints.
		base.Draw(mat);
	}

	/// <summary>
	/// Draws a message in a fixed spot near the top left of the screen, independent of the gauge
	/// rect, and fades it with the pulse alpha.
	/// </summary>
	void PutText(string str,Color32 color)
	{
		// Values from 256 to 700 stay at full opacity, so the text rests visible before fading
		// again.
		int alpha = mAlpha > 255 ? 255 : mAlpha;

		float x = 272 * GuiControl.SCALE;
		// The net vertical position is 50 scaled pixels.
		float y = 90*GuiControl.SCALE-40.0f*GuiControl.SCALE;

		Color32 dest = new Color32(color.r, color.g,color.b,(byte)alpha);
		TextureMgr.Instance.DrawInfo(m_sTextInfoBG, x, y, Vector2.one, new Color32(255, 255, 255, (byte)alpha), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", x, y, str, dest, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.CODE_KOR);
	}

	/// <summary>
	/// Screen-space hit area of the power-fix pin, the pin width wide and its height plus 10 tall,
	/// and set only by the power-fix methods.
	/// </summary>
	Rect m_TouchRect;
	/// <summary>
	/// Set from the shot guide skill image in Draw at half the image size.
	/// </summary>
	Rect m_TouchRectSkill;

	public bool IsTouchRect(Vector2 position)
	{
		return m_TouchRect.Contains(position);
	}

	bool m_isOnTouch = false;
	/// <summary>
	/// With power fix off, a tap reaches the base handler unless a player exists and uses the shot
	/// guide, in which case it is consumed with no action. With power fix on, every tap is
	/// consumed, and one inside the pin only sets the touch flag.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		CPlayer player = CPlayerManager.MyPlayerInstance();
		if(!CGauge.Instance.UsePowerFix)
		{
			if(player == null) return base.onTap_1(position);
			if(!player.IsUseShotGuide()) return base.onTap_1(position);
		}

		if (CGauge.Instance.UsePowerFix)
		{
			if(m_TouchRect.Contains(position))
				m_isOnTouch = true;
		}
		return true;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		if (CGauge.Instance.UsePowerFix == false) return base.onDrag_1(h);

		// The drag moves the pin only while the finger is inside the current pin rect. Because
		// that rect moves with the pin, small steady drags keep following, while a fast jump
		// outside it is ignored.
		if (m_TouchRect.Contains(h.Pos)) {
			SetPointPos(h.Pos.x);
		}
		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (CGauge.Instance.UsePowerFix == false) return base.onTouchUp_1(position);

		// Releasing inside the pin commits that position once more, and the touch flag is cleared
		// either way.
		if (m_TouchRect.Contains(position)) {
			SetPointPos(position.x);
		}
		m_isOnTouch = false;
		return true;
	}

	/// <summary>
	/// Clamps the touch x to the span between the 100% end (x 20) and the 0% end (x 530), recentres
	/// the pin there, and converts the centre back to a percent.
	/// </summary>
	void SetPointPos(float x)
	{
		if (CGauge.Instance.UsePowerFix == false) return;

		float pointX = x;

		// Positions past either end are pulled back to it, so PowerFixedPercent stays within
		// 0..100.
		if (pointX < mRect.x + 20*TextureMgr.Instance.SCALE) {
			pointX = mRect.x + 20*TextureMgr.Instance.SCALE;
		}
		else if (pointX > mRect.x + centerx*TextureMgr.Instance.SCALE) {
			pointX = mRect.x + centerx*TextureMgr.Instance.SCALE;
		}

		// mPointPos
		mPointPos = new Vector2(pointX - m_sPowerFixPinImage.Width/2*TextureMgr.Instance.SCALE, mPointPos.y);

		// The rect keeps its size and only moves; mPointPos keeps the y it already had.
		m_TouchRect.position = mPointPos;

		// set powerfixed ratio
		float ratio = (centerx - ((m_TouchRect.center.x - mRect.x)/TextureMgr.Instance.SCALE)) / 5.1f;
		// Inverse of the Draw mapping: with scale 1 and the pin centred at 275 pixels into the
		// rect, the ratio is (530 - 275) / 5.1 = 50.
		CGauge.Instance.PowerFixedPercent = ratio;
	}

	/// <summary>
	/// Sets the fixed power and places the pin for it; this needs mRect and the pin texture from
	/// Load.
	/// </summary>
	public void SetFixedPowerRatio(float ratio)
	{
		// set powerfixed ratio
		CGauge.Instance.PowerFixedPercent = ratio;

		// mPointPos
		mPointPos = new Vector2(mRect.x + (centerx - ratio*barwidth*0.01f)*TextureMgr.Instance.SCALE, mRect.y + (addedWidth -30)*TextureMgr.Instance.SCALE);

		// The rect is centred horizontally on the pin position and starts 20 scaled pixels below
		// the rect top. A ratio of 40 puts the centre at 530 - 204 = 326 unscaled pixels.
		m_TouchRect = new Rect(mPointPos.x - m_sPowerFixPinImage.Width/2*TextureMgr.Instance.SCALE, mPointPos.y, m_sPowerFixPinImage.Width*TextureMgr.Instance.SCALE, (m_sPowerFixPinImage.Height + 10)*TextureMgr.Instance.SCALE);
	}
	
	// 파워고정 초기화 코드
	public void InitPowerFixedItem() {
		// get powerfix ratio
		float pin = Target.Instance.GetPinRatio() * 100;

		// set powerfixed ratio
		CGauge.Instance.PowerFixedPercent = pin;

		// mPointPos
		mPointPos = new Vector2(mRect.x + (centerx - pin*barwidth*0.01f)*TextureMgr.Instance.SCALE, mRect.y + (addedWidth -30)*TextureMgr.Instance.SCALE);

		// Places the pin exactly as SetFixedPowerRatio would for the target's pin ratio, and in
		// the same way reads mRect and the pin texture, so it must run after Load.
		m_TouchRect = new Rect(mPointPos.x - m_sPowerFixPinImage.Width/2*TextureMgr.Instance.SCALE, mPointPos.y, m_sPowerFixPinImage.Width*TextureMgr.Instance.SCALE, (m_sPowerFixPinImage.Height + 10)*TextureMgr.Instance.SCALE);
	}
}
