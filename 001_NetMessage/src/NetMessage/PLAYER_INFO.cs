using System;

namespace NetMessage
{
	/// <summary>
	/// A player of the room, kept by the room manager, with the join record the room sent for
	/// that player.
	/// </summary>
	public class PLAYER_INFO
	{
		public JOIN_INFO joinInfo;

		public PLAYER_INFO()
		{
			joinInfo = new JOIN_INFO();
		}

		public JOIN_INFO GetJoinInfo()
		{
			return joinInfo;
		}
	}
}
