/*
 * Sends a friend-add request whose only content is the target login id, written as a fixed-width
 * field of NET_MAX_AGENTLOGINID_LENGTH chars. The caller fills loginId before MakeByteStream. The
 * constructor zero-fills the array, so a shorter id leaves '\0' characters in the tail of the
 * fixed-length field.
 */
using System;

namespace NetMessage
{
    public class sGAME_REQ_FRIEND_ADD : Interface.AsyncSocketClass
    {
        public char[] loginId;

        public sGAME_REQ_FRIEND_ADD(Interface.AsyncSocketErrorEventHandler handler)
        {
            loginId = new char[(int)CONST_NET.NET_MAX_AGENTLOGINID_LENGTH];
            System.Array.Clear(loginId, 0, (int)CONST_NET.NET_MAX_AGENTLOGINID_LENGTH);
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
            try
            {
                // Precondition: loginId must hold at least NET_MAX_AGENTLOGINID_LENGTH chars, the
                // count written here. start_index then equals that field's encoded length.
                CONVERT_DATA.CharToStream(ref stream, ref start_index, loginId, (int)CONST_NET.NET_MAX_AGENTLOGINID_LENGTH);

                if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_ADD, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_ADD, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
