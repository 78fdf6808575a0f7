/// <summary>
/// Old GUI tutorial step of a guided shot: the player's swing is played to the step's target with its
/// power and club (CPlayer reads them when the swing is caught).
/// </summary>
public class UI_Tutorial_ClickShot : UI_Tutorial_CustomShot
{
	public UnityEngine.Vector2 mTargetPos;
	public float mPower;
	public gs.CLUBTYPE mClubtype;

	public UI_Tutorial_ClickShot(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
		mTargetPos = data.m_TargetPos;
		mPower = data.m_fPower;
		mClubtype = data.m_eClubtype;
	}
}
