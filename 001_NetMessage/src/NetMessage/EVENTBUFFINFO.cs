using System;

namespace NetMessage
{
	/// <summary>
	/// One event bonus registered by the operators: its kind and value, its name and its start and end
	/// times as text.
	/// </summary>
	public class EVENTBUFFINFO
	{
		public byte buffType;
		public int buffValue;
		public char[] buffName;
		public byte[] startTime;
		public byte[] endTime;

		public EVENTBUFFINFO()
		{
			buffName = new char[SIZE_DEFINE.MAX_BUFFNAME_SIZE];
			startTime = new byte[SIZE_DEFINE.MAX_BUFF_STIME_SIZE];
			endTime = new byte[SIZE_DEFINE.MAX_BUFF_ETIME_SIZE];
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref buffType);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref buffValue);
			CONVERT_DATA.StreamToChar(ref stream, ref pos, ref buffName, SIZE_DEFINE.MAX_BUFFNAME_SIZE);
			CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref startTime, SIZE_DEFINE.MAX_BUFF_STIME_SIZE);
			CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref endTime, SIZE_DEFINE.MAX_BUFF_ETIME_SIZE);
		}
	}
}
