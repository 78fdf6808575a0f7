/*
 * Popup for choosing the old or new free-round mode. Each time it opens, the old toggle is
 * preselected, and OnOK takes the new path only when the new toggle is on. The old path closes the
 * popup, sets the free-round game state and raises a scene event; the new path starts shot mode,
 * the course and the room.
 */
using UnityEngine;

public class UI_FreeRounding_UGUI : UIBase {


	public UnityEngine.UI.Toggle	mOldBtn;
	public UnityEngine.UI.Toggle	mNewBtn;

	public override bool IsPopup
	{
		get { return true; }
	}

	override public void OnEnter()
	{
		base.OnEnter();
		Initalize ();
	}


	override public void OnUpdate() 
	{
		base.OnUpdate();
	}

	override public void OnExit()
	{
		base.OnExit();
	}

	protected void Initalize ( )
	{
		// Resetting on every enter makes the old version the default choice.
		mOldBtn.isOn = true;
	}

	public void OnOK() 
	{
		if(mNewBtn.isOn)
		{
			OnOpenNewVer();
		}
		else
		{
			OnOpenOldVer();
		}
	}
	public void OnOpenOldVer()
	{
		// The popup is closed before the mode starts.
		Pop(true);
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);
		Singleton<LogManager>.Instance.Log("Enter freerounding");
		
		//start
		Singleton<FreeRounding>.Instance.SetVirtualStarInfoInit();
		Singleton<OutGameEntityManager>.Instance.HideAvatar();
		Singleton<OutGameEntityManager>.Instance.DestroyClub();
		
		LobbyActionMgr.Instance.mLastPlayGameMode = 1;
		LobbyActionMgr.Instance.SaveSelectData();
		
		CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.OUT_FREE_ROUND;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.SCENE_FREEROUND_STAGECLEAR_RESULT, "aaavvv");
	}

	public void OnOpenNewVer()
	{
		Pop(true);
		Singleton<FreeRoundingMgr>.Instance.Init (FreeRoundingMgr.FreeRoundingMode.SHOT_MODE);
		CEngine.Instance.StartCourse(2559901);

		Singleton<RoomManager>.Instance.Reset();

		// Uses the course index CEngine holds after StartCourse, so this must follow StartCourse.
		int nPresetID = Singleton<FreeRounding>.Instance.m_FreeRoundingScript.GetData(CEngine.Instance.m_CourseData.m_nCourseIndex).m_nPresetID;
		Singleton<RoomManager>.Instance.StartFreeRound(false, (byte)CEngine.Instance.m_CourseData.m_nCourseIndex, 1, 9, 1, nPresetID, 1);

		CPhysics.Instance.mPrevShotData = null;
	}
}
