/*
 * A main screen button whose image comes from the player's grade bonus entry; clicking it pushes
 * the GradeWeeklyReward panel, with both buttons' rendering and input handled by Gui2ImgBtn.
 */
using UnityEngine;

public class UI_GradeRewardBtn : Gui2ImgBtn
{
	private bool m_bNewMark;
	private IKAniState mMailInAni;
	
    TexInfo mTexGradeIcon = TaiManager.Instance.GetInfo("Main_grade_beginner");
    TexInfo mTexNew = TaiManager.Instance.GetInfo("ios_img_push_career_new");

    public UI_GradeRewardBtn(GuiControl parent,
                             TextureMgr.AlignOPT alignOpt,
                             float marginx,
                             float marginy,
                             bool aNewIcon = false)
        : base(parent, "Main_grade_beginner", "Main_grade_beginner", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.STATE_ON, 0.7f)
    {
        // The normal and pressed images are both replaced by the grade entry's m_nGradeImageName,
        // so a row must exist for the player's grade.
        GradeBonusInfoData lData = Singleton<GradeWeeklyRewardManager>.Instance.GetMyGradeBonusInfoData();

        mImageName		= TaiManager.Instance.GetInfo(lData.m_nGradeImageName);
        mDownImageName	= TaiManager.Instance.GetInfo(lData.m_nGradeImageName);

        mDrawNewMark = aNewIcon;

        // The new-mark sits 58 and 22 units from the button rect's corner, scaled by TextureMgr
        // SCALE.
        InitDrawNewMark(eNEW_MARK_STATE.NEW_MARK_ANI,
                         new Vector2(mRect.x + 58 * TextureMgr.Instance.SCALE,
                                     mRect.y + 22 * TextureMgr.Instance.SCALE));
    }

    public override void ClickAction()
    {
        base.ClickAction();

        UIManager.Instance.Push<GradeWeeklyReward>("Grade_weekly_reward/GradeWeeklyReward", false, false);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }
}
