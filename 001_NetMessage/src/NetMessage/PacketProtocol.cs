////////////////////////////////////////////////////////////////////////////
//
// -*- coding: iso-8859-1; tab-width: 4 -*-
//
// PacketProtocol.cs
//
//////////////////////////////////////////////////////////////////////////

using System.Net.Sockets;

namespace NetMessage
{
	#region 패킷 기본 자료구조
	/// <summary>
	/// Holds a packet's length, message id, payload length and payload buffer; the three header
	/// values are shorts, so each tops out at 32767.
	/// </summary>
	public class CPacket
	{
		private short len;
		private short msgid;
		private short data_len;
		public  byte[] data;

		public CPacket()
		{
			len = 0;
			msgid = 0;
			data_len = 0;
			data = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
		}
				
		// 생성자
		public CPacket(short len, short msgid, short data_len, byte[] data )
		{
			this.len			= len;
			this.msgid	= msgid;
			this.data_len			= data_len;
			// The payload is cloned, so later changes to the caller's array do not reach the
			// packet; a null array throws NullReferenceException.
			this.data				= (byte[])data.Clone();
		}
		
		public short LEN {
			get { return len; }
			set { len = value; }
		}
		
		public short MSGID {
			get { return msgid; }
			set { msgid = value; }
		}
		
		public short DATA_LEN {
			get { return data_len; }
			set { data_len = value; }
		}
	}
	
	// 게임서버로 보내기 위한 래퍼 CPacket
	public class CPacketWrapper : CPacket
	{
		/// <summary>
		/// Adds an int type to CPacket; the other values go to the base constructor, which clones
		/// data.
		/// </summary>
		private int type;
		public CPacketWrapper()
		{
			type = 0;
		}
		
		public CPacketWrapper(short len, short msgid, short data_len, int type, byte[] data )
			: base(len, msgid, data_len, data)
		{
			this.type = type;
		}
		
		public int TYPE {
			get { return type; }
			set { type = value; }
		}
	}
	#endregion
}
