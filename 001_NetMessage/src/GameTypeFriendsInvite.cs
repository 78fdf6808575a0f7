/*
 * Sets the friends-invite game type on a multiplayer game base.
 */
using UnityEngine;
using gs;
using NetMessage;

public class GameTypeFriendsInvite : GameTypeMultiBase
{
	public GameTypeFriendsInvite()
	{
		m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_FRIENDSINVITE;
	}
}
