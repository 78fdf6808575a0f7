/*
 * Runs the popup that picks a hole cup and, in putting mode, one of three putt starting spots; it
 * can also carry a pending switch between shot and putting modes. OnEnter copies the current
 * choices from RoomManager and FreeRoundingMgr into the toggles. OnOkBtn reads them back: if the
 * cup changed it reloads the hole, otherwise it calls FreeRoundingMgr.ChangeMode. SetChangeModeUI
 * marks the pending switch, and both buttons clear it.
 */
using gs;
using static ConstEHeader;
using UnityEngine;
using UnityEngine.UI;

public class UI_FreeRoundingMapSet_UGUI : UIBase
{
	/// <summary>
	/// Five cup toggles stand for cup numbers 1 to 5, and three putt toggles for putt-distance
	/// slots 0 to 2.
	/// </summary>
	public FreeRoundingMapSet_HoleCup[] mHoleCup = new FreeRoundingMapSet_HoleCup[5];
	public FreeRoundingMapSet_PuttPos[] mPuttPos = new FreeRoundingMapSet_PuttPos[3];

	public UIText		mTitle;
	public UIText		mEx;
	public GameObject	mPuttPosToggleGroup;

	/// <summary>
	/// Set by SetChangeModeUI and cleared by both buttons; while it is set, OnOkBtn also switches
	/// the mode.
	/// </summary>
	protected bool						mIsChangeMode = false;
	protected FreeRoundingMgr.FreeRoundingMode	mChangeMode;

	public override void OnEnter()
	{
		base.OnEnter();

		Init ();
	}

	public override void OnExit()
	{
		base.OnExit ();
	}

	protected void Init()
	{
		for (int i = 0; i < mHoleCup.Length; ++i) {
			
			// Cup numbers start at 1 and toggle indexes at 0, so a cup index of 3 turns on the
			// toggle at index 2.
			if ((i + 1) == Singleton<RoomManager>.Instance.HoleLoadInfo.envHolecupIndex)
				mHoleCup [i].mToggle.isOn = true;
			else
				mHoleCup [i].mToggle.isOn = false;
		}

		for (int i = 0; i < mPuttPos.Length; ++i) {

			if (i == Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum)
				mPuttPos [i].mToggle.isOn = true;
			else
				mPuttPos [i].mToggle.isOn = false;
		}

		if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE) {
			mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Shot_Setting_Title");
			mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Shot_Setting_Detail");
			// The putt toggles are hidden in shot mode, because only putting uses a start spot.
			mPuttPosToggleGroup.SetActive (false);
		} else if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
			mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Putt_Setting_Title");
			mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Putt_Setting_Detail");
			mPuttPosToggleGroup.SetActive (true);
		}
	}

	public void SetChangeModeUI(FreeRoundingMgr.FreeRoundingMode changeMode)
	{
		// Only records the target mode and swaps the texts; nothing in the game changes until
		// OnOkBtn.
		mIsChangeMode = true;
		mChangeMode = changeMode;

		if (changeMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE) {
			mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Shot_Setting_Title");
			mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Shot_Setting_Detail");
			mPuttPosToggleGroup.SetActive (false);
		} else if (changeMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
			mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Putt_Setting_Title");
			mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("Freeround_Mode_Putt_Setting_Detail");
			mPuttPosToggleGroup.SetActive (true);
		}
	}

	public void OnCloseBtn()
	{
		Pop (false);
		mIsChangeMode = false;
		mChangeMode = FreeRoundingMgr.FreeRoundingMode.NONE;
	}

	public void OnOkBtn()
	{
		Pop (false);

		int selectHoleNum = 0;
		int selectPuttPos = 0;
		// If several toggles are on, the highest index wins. If none is on, the hole number stays
		// 0.
		for (int i = 0; i < mHoleCup.Length; ++i) {
			if (mHoleCup [i].mToggle.isOn)
				selectHoleNum = i + 1;
		}

		// Putt toggles are read only when the current or the pending mode is putting; otherwise
		// slot 0 is stored.
		if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE || 
			mChangeMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
			
			for (int i = 0; i < mPuttPos.Length; ++i) {
				if (mPuttPos [i].mToggle.isOn)
					selectPuttPos = i;
			}
		}

		int nowHoleNum = Singleton<RoomManager>.Instance.HoleLoadInfo.envHolecupIndex;
		float fWind_Angle = CTerrain.Instance().m_fCurWindAngle;
		float fWind_Speed = CTerrain.Instance().m_fCurWindSpeed;
		// Reapplies the current wind so it carries over unchanged.
		CTerrain.Instance().SetWind((int)fWind_Speed, (int)fWind_Angle);

		if (selectHoleNum != nowHoleNum) {

			// A pending switch is written straight into mMode without calling ChangeMode, so the
			// mode is already set when the hole reloads.
			if (mIsChangeMode) {

				if (mChangeMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE) {
					Singleton<FreeRoundingMgr> .Instance.mMode = FreeRoundingMgr.FreeRoundingMode.SHOT_MODE;
				} else if (mChangeMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
					Singleton<FreeRoundingMgr> .Instance.mMode = FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE;
				}

				mIsChangeMode = false;
				mChangeMode = FreeRoundingMgr.FreeRoundingMode.NONE;
			}

			Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum = selectPuttPos;

			CTerrain.Instance().SetHoleCupPos(selectHoleNum);

			// Computes the putting start from the chosen slot's distance, against the cup position
			// set just above.
			if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {

				int dist = Singleton<FreeRoundingMgr>.Instance.mPuttDist[selectPuttPos];
				Vector3 startPos = CPhysics.Instance.GetPuttingModeStartPos (dist);
				Singleton<FreeRoundingMgr>.Instance.SetPuttingPos (startPos);
			}

			// Saves the wind and cup choice into HoleLoadInfo before SetNextHole reloads the same
			// hole number.
			Singleton<RoomManager>.Instance.HoleLoadInfo.envWindPower = (short)fWind_Speed;
			Singleton<RoomManager>.Instance.HoleLoadInfo.envWindDirection = (short)fWind_Angle;

			Singleton<RoomManager>.Instance.HoleLoadInfo.envHolecupIndex = (byte)selectHoleNum;
			CEngine.Instance.SetNextHole(CEngine.Instance.m_nHoleNumber);
		} else {

			if (mIsChangeMode) {
				// With the cup unchanged, a pending switch flips to the other mode through
				// ChangeMode. The putt slot is stored first so the new putting start uses it.
				if (Singleton<FreeRoundingMgr> .Instance.mMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE) {
					Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum = selectPuttPos;
					Singleton<FreeRoundingMgr>.Instance.ChangeMode (FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE);
				} else if (Singleton<FreeRoundingMgr> .Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
					Singleton<FreeRoundingMgr>.Instance.ChangeMode (FreeRoundingMgr.FreeRoundingMode.SHOT_MODE);
				}

				mIsChangeMode = false;
				mChangeMode = FreeRoundingMgr.FreeRoundingMode.NONE;
			} else if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE &&
				selectPuttPos != Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum) {
				Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum = selectPuttPos;
				Singleton<FreeRoundingMgr>.Instance.ChangeMode (FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE);
			}
		}
	}
}
