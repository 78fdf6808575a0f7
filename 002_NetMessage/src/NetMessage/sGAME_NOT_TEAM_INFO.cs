/*
 * Decodes a team list: a one-byte count, then ten records of a 32-bit id and a one-byte team. Each
 * record is read field by field into the _TEAMINFO slots that the constructor preallocates.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_NOT_TEAM_INFO : AsyncSocketClass
	{
		public class _TEAMINFO
		{
			public Int32 uniqueId = 0;
			public byte team = 0;
		};

		public byte count = 0;
		public _TEAMINFO[] players = new _TEAMINFO[10];

		public	sGAME_NOT_TEAM_INFO(AsyncSocketErrorEventHandler handler)
		{
			for (int i=0;i<10;i++) { players[i] = new _TEAMINFO(); }
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref count);
				// All ten records are read regardless of count, so the stream always holds ten
				// id/team pairs after the count byte.
				for (int i=0;i<10;i++)
				{			
					CONVERT_DATA.StreamToInt (ref stream, ref offset, ref players[i].uniqueId);
					CONVERT_DATA.StreamToByte (ref stream, ref offset, ref players[i].team);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.CTH_NOT_TEAM_INFO, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
