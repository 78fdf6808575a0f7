/*
 * Marks the game as a friend game and handles the server's reconnect reply itself, sending every
 * other message on to the single-player handler.
 */
using UnityEngine;
using gs;
using NetMessage;

public class GameTypeFriend : GameTypeSingle
{
	public GameTypeFriend()
	{
		m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND;
	}

	public override void onNetworkEvent(int iMessageID,  CPacketWrapper packet)
	{
		switch((eSERVER_GAME_ANS)iMessageID)
		{
		case eSERVER_GAME_ANS.GAME_ANS_RECONNECT:
		{
			sGAME_ANS_RECONNECT pkAnsms = new sGAME_ANS_RECONNECT(null);
			pkAnsms.ParseByteStream(ref packet.data);

			Debug.Log("GAME_ANS_RECONNECT-GameTypeFriend playerState[" + ((eUSER_STATE)pkAnsms.playerState).ToString() + "]");

			// On success, state NONE plays the ceremony and state RESULT asks the server to
			// continue the result; errors and other states do nothing.
			if (NetMessage.eError.NONE_ERROR == (NetMessage.eError)pkAnsms.err)
			{
				if(pkAnsms.playerState == (int)eUSER_STATE.STATE_NONE)
				{
					CPlayerManager.PlayCeremony();
				}
				else if(pkAnsms.playerState == (int)eUSER_STATE.STATE_RESULT)
				{
					Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_SINGLE_RESULT();
				}					
			}
		}
		break;
		
		default:
		{
			base.onNetworkEvent(iMessageID, packet);
		}				
		break;
		}
	}
}
