/*
 * Builds the full-screen friendly match lobby on the GUI canvas, with its border, top menu, start
 * button and VIP team panel as children. It keeps the live instance in the static ms_Start, so a
 * newly built lobby destroys the previous one and other controls can close it. It also sets up the
 * multi-lobby emotion background, hides the avatar, removes the club, and turns the back key into
 * a lobby scale-change event.
 */
using UnityEngine;

using gs;

public class UI_LobbyFriendlyMatch : GuiControl
{
	public static UI_LobbyFriendlyMatch ms_Start = null;

	public UI_LobbyFriendlyMatch()
	{
		OriginalInfo aResultInfo = TextureMgr.AdjRect(new Rect( 0, 0, Screen.width, Screen.height ));
		Init(GuiManager.Instance.Canvas, aResultInfo);

		new UI_FriendlyMatchFriendBorder( this );
		new UI_FriendlyMatchMenuTop( this );
		
		// One start button; it shows itself only to the master (UI_FriendlyMatchStartBtn.Update).
		new UI_FriendlyMatchStartBtn( this );

		new UI_FriendlyMatchMenuVIPTeam( this, TextureMgr.AlignOPT.CENTER_BOT, 64, 5  );

		// The old lobby is destroyed before ms_Start is overwritten, so only the newest one stays
		// open.
		if( ms_Start != null )
		{
			ms_Start.Destroy();
		}

		ms_Start = this;

		if( Singleton<RoomManager>.Instance.IsMultiGame())
		{
			// The emotion background is created only in a multi game where the local player is
			// found by login id and an eMULTI_LOBBY position exists.
			if( Singleton<RoomManager>.Instance.GetPlayerByLoginId( Singleton<RoomManager>.Instance.MyPlayer.LoginID ) != null )
			{
				EmotionPosInfo pPosInfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo( EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY );
				
				if( pPosInfo != null )
				{
					Singleton<EmotionUIMgr>.Instance.CreateEmotion2Bg( pPosInfo );
				}
			}
		}
		
		Singleton<OutGameEntityManager>.Instance.HideAvatar();
		Singleton<OutGameEntityManager>.Instance.DestroyClub();
	}
	
	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
	}
	public override void Draw (Material mat)
	{
		float pw = TextureMgr.Instance.SCALE;

		base.Draw (mat);
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Back key or gamepad button 0 release is consumed here; every other key returns false to
		// the caller.
		if(e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_LOBBY_SCALE_CHANGE, string.Empty);
			return true;
		}
		return false;
	}
}
