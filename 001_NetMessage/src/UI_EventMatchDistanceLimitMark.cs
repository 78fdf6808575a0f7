/*
 * A button that shows a distance limit as text under its image while a shot is pending, and on
 * click opens a timed tip comparing that limit with the local player's driver distance. Update
 * re-checks visibility each frame, Draw reads the limit from the current tournament each frame,
 * and ClickAction builds the tip text. The same tournament field, m_iEventType, is used as the
 * limit distance in all three places.
 */
using gs;
using UnityEngine;

public class UI_EventMatchDistanceLimitMark : Gui2ImgBtn3
{
	public UI_EventMatchDistanceLimitMark(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float borderx, float bordery) : base(parent, imgName, downImage, alignOpt, marginx, marginy, borderx, bordery, ConstEHeader.EHTYPE.EH_NoteMessageBox, 1f)
	{
		// Starts hidden; the first Update shows it if the turn conditions already hold.
		this.Hide();
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// True in three cases: the local player observes and the current player's state is at or
		// before PS_SHOTEND; it is the local player's turn and input is allowed; or the room is
		// world rank with the same state check as the observer case.
		bool showMark = (Singleton<RoomManager>.Instance.IsMyPlayerObserver() && CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().GetState() <= gs.PLAYERSTATE.PS_SHOTEND) || (CPlayerManager.IsMyTurn() && CPlayerManager.MyPlayerInstance().IsAllowInput()) || (Singleton<RoomManager>.Instance.IsWorldRank() && CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().GetState() <= gs.PLAYERSTATE.PS_SHOTEND);
		// Show and Hide are called only when visibility changes, not every frame.
		if (this.mIsShow && !showMark)
		{
			this.Hide();
		}
		else if (!this.mIsShow && showMark)
		{
			this.Show();
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		string distanceString = Singleton<CUnitManager>.Instance.GetDistanceString((float)Singleton<RoomManager>.Instance.CurTournament.m_iEventType, null);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + this.mRect.height + -26f * TextureMgr.Instance.SCALE, distanceString, Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
	}

	public override void ClickAction()
	{
		string tipText = string.Empty;
		string distanceString = Singleton<CUnitManager>.Instance.GetDistanceString((float)Singleton<RoomManager>.Instance.CurTournament.m_iEventType, null);
		short[] totalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
		NetMessage.CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		// A limit at or above the player's own driver distance takes the second tip, which has no
		// percentage.
		if (CStatData.Instance.GetAbilityDriverDistanceMeter(totalAbility, (int)myInfo.level) > (float)Singleton<RoomManager>.Instance.CurTournament.m_iEventType)
		{
			// Example: a driver distance of 250 and a limit of 200 give (1 - 200/250) * 100 = 20,
			// shown as 20 after the int cast drops any fraction.
			float reducePercent = (1f - (float)Singleton<RoomManager>.Instance.CurTournament.m_iEventType / CStatData.Instance.GetAbilityDriverDistanceMeter(totalAbility, (int)myInfo.level)) * 100f;
			tipText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Tip_Distance_1", false), distanceString, (int)reducePercent);
		}
		else
		{
			tipText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Tip_Distance_2", false), distanceString);
		}
		// The tip registers itself with the GUI and removes itself on a tap or after three
		// seconds, so no reference is kept here.
		new UI_EventMatch_TipMsg(this.Parent, TextureMgr.AlignOPT.LEFT_TOP, 120f, 158f, tipText, 7f);
		base.ClickAction();
	}
}
