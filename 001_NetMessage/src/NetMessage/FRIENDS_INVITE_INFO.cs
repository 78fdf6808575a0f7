using System;

namespace NetMessage
{
    /// <summary>
    /// How many friends the player has invited through the platform and through the social network.
    /// </summary>
    public class FRIENDS_INVITE_INFO
    {
        public int hiveInviteCnt;
        public int facebookInviteCnt;

        public FRIENDS_INVITE_INFO()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref hiveInviteCnt);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref facebookInviteCnt);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, hiveInviteCnt);
            CONVERT_DATA.IntToStream(ref stream, ref pos, facebookInviteCnt);
        }
    }
}
