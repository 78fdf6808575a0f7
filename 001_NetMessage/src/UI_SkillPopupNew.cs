/*
 * Opens a bottom-left board sized to five skill slots and fills them from the local player's
 * default page, where page p holds script orders 5p+1 to 5p+5. A touch is matched to a slot on
 * press and again on release; if both match and the skill is usable, the skill is set, a click
 * plays and the board closes. Its close animation destroys it and drops the skill button's
 * reference to it.
 */
using UnityEngine;

/// <summary>
/// The skill list that slides out of the skill button: one page of five skills in their script
/// order, the page the player's situation calls for. A skill the player can use is set on touch.
/// </summary>
public class UI_SkillPopupNew : UI_LeftBorder
{
	private const int SKILL_PER_PAGE = 5;
	/// <summary>
	/// Slot centres lie at 110, 200, 290, 380 and 470 units, so the 580-unit board keeps a 110-unit
	/// margin on each side.
	/// </summary>
	private const float SKILL_GAPX = 90f;
	private const float SKILL_STARTX = 110f;

	private CSkill[] mSkills = new CSkill[SKILL_PER_PAGE];
	private int mPressed = -1;

	public UI_SkillPopupNew(GuiControl parent)
		: base(parent, "ios_popup_skill", TextureMgr.AlignOPT.LEFT_BOT, 0, 0)
	{
		// as wide as its page of skills (the board's image is stretched over it, as the item slots' is)
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_BOT, 0, 0, SKILL_STARTX * 2 + SKILL_GAPX * (SKILL_PER_PAGE - 1), mRect.height / TextureMgr.Instance.SCALE));
		Init();
		mUseGesture = true;
		mTimeValue *= 4;

		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		// Without a local player page 0 is used, giving orders 1 to 5; page 2 would give 11 to 15.
		int page = myPlayer != null ? myPlayer.GetDefaultSkillPage() : 0;
		for (int i = 0; i < SKILL_PER_PAGE; i++)
			mSkills[i] = CSkillInfo.Instance.GetSkillAtOrder(page * SKILL_PER_PAGE + i + 1);
	}

	private Vector2 GetSkillPos(int index)
	{
		float scale = TextureMgr.Instance.SCALE;
		return new Vector2(mRect.x + (SKILL_STARTX + SKILL_GAPX * index) * scale, mRect.y + mRect.height * 0.5f);
	}

	private bool IsSkillAble(CSkill skill)
	{
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		return skill != null && myPlayer != null && myPlayer.IsSkillAblePlayer(skill.m_eSkill) && myPlayer.IsSkillAbleTerrain(skill.m_eSkill);
	}

	private int FindSkill(Vector2 position)
	{
		// Each slot's hit box is 90 units wide around its centre and the board's full height;
		// empty slots never match.
		float half = SKILL_GAPX * 0.5f * TextureMgr.Instance.SCALE;
		for (int i = 0; i < SKILL_PER_PAGE; i++)
		{
			Vector2 pos = GetSkillPos(i);
			if (mSkills[i] != null && Mathf.Abs(position.x - pos.x) < half && Mathf.Abs(position.y - pos.y) < mRect.height * 0.5f)
				return i;
		}
		return -1;
	}

	public override bool onTap_1(Vector2 position)
	{
		mPressed = FindSkill(position);
		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		int index = FindSkill(position);
		// Releasing on a different slot than the one pressed sets nothing.
		if (index >= 0 && index == mPressed && IsSkillAble(mSkills[index]) && CPlayerManager.MyPlayerInstance().IsAllowInput())
		{
			CPlayerManager.MyPlayerInstance().SetSkill(mSkills[index].m_eSkill);
			EffectSoundManager.Instance.PlayOneShot("UI/Click");
			CloseBoarder();
		}
		mPressed = -1;
		return true;
	}

	protected override void ActionCloseAni()
	{
		base.ActionCloseAni();

		// The reference is cleared only if it still points at this popup.
		if (UI_SkillButton.msOpenBtn != null && UI_SkillButton.msOpenBtn.mPopup == this)
			UI_SkillButton.msOpenBtn.mPopup = null;
		Destroy(false);
	}

	public override void Draw(Material mat)
	{
		if (UI_InGameMain.Instance != null && UI_InGameMain.Instance.m_eRenderType == UI_InGameMain.RENDER_TYPE.RENDER_TYPE_ALL_WITHOUT_GAUGE)
			return;

		base.Draw(mat);

		for (int i = 0; i < SKILL_PER_PAGE; i++)
		{
			if (mSkills[i] == null)
				continue;

			int skill = (int)mSkills[i].m_eSkill;
			if (skill >= gs.CConst.SKILLIMAGENAMEHEADBIG.Length)
				continue;

			// The pressed slot uses the click image, and unusable skills draw at 40% alpha.
			TexInfo info = TaiManager.Instance.GetInfo(gs.CConst.SKILLIMAGENAMEHEADBIG[skill] + (i == mPressed ? "_click" : "_normal"));
			TextureMgr.Instance.DrawInfo(info, GetSkillPos(i), Vector2.one * 0.6f,
				new Color(1f, 1f, 1f, IsSkillAble(mSkills[i]) ? 1f : 0.4f), TextureMgr.AlignOPT.CENTER_MID);
		}
	}
}
