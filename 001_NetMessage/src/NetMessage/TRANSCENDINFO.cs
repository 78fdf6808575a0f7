using System;

namespace NetMessage
{
	/// <summary>
	/// Transcend state of an equipment item. The stat and the two per-stage counts carry one decimal
	/// digit per stage (see TrancsendInfo.IntToBytes).
	/// </summary>
	public class TRANSCENDINFO
	{
		public byte transcendGrade;
		public int transcendStat;
		public float transcendBonus;
		public int transcendRvsCount;
		public int transcendResetCount;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.ByteToStream(ref stream, ref pos, transcendGrade);
			CONVERT_DATA.IntToStream(ref stream, ref pos, transcendStat);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, transcendBonus);
			CONVERT_DATA.IntToStream(ref stream, ref pos, transcendRvsCount);
			CONVERT_DATA.IntToStream(ref stream, ref pos, transcendResetCount);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref transcendGrade);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref transcendStat);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref transcendBonus);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref transcendRvsCount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref transcendResetCount);
		}
	}
}
