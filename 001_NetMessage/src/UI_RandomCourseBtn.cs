using UnityEngine;

/// <summary>
/// The first card of the friend game's course list: a random course. Clicking it reserves a
/// random-course room; the window keeps RANDOM_COURSE_INDEX as its course, which is also the
/// course index remembered for the next window.
/// </summary>
public class UI_RandomCourseBtn : UI_ChallengeDivisionBase
{
	public const int RANDOM_COURSE_INDEX = -9999999;

	GuiControl m_pWindowBGControl;

	public UI_RandomCourseBtn(GuiControl parent, float marginx, float marginy, float sizex, float sizey, float pagesize, GuiControl windowbgcontrol, bool isBig)
		: base(parent, marginx, marginy, isBig, pagesize, sizey)
	{
		m_pWindowBGControl = windowbgcontrol;

		mEmblemTexInfo = TaiManager.Instance.GetInfo("ios_img_main_ranking_course_random");
		mEmblemBGTexInfo = TaiManager.Instance.GetInfo(gs.gsString.MyGradeCircleImg());
	}

	protected override void DrawClickLight()
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();

		UI_FriendsInviteWindowBG friendInviteBG = (m_pWindowBGControl as UI_FriendsInviteWindowBG);

		if (friendInviteBG != null)
		{
			friendInviteBG.SetCourse(RANDOM_COURSE_INDEX);
			Singleton<RoomManager>.Instance.m_bFriendsInviteRandomRoomReserve = true;
		}
	}
}
