/*
 * Decodes a pushed new-mail notice with no ack or err header. A TINYMAILINFO record comes first,
 * then the sender's login id as MAX_AGENTLOGINID_LENGTH chars, read from where the record ended.
 * Both buffers are allocated in the constructor and reused.
 */
using System;

namespace NetMessage
{
    public class sGAME_NOT_RECV_MAIL : Interface.AsyncSocketClass
    {
        public TINYMAILINFO mailInfo;
		public char[] sendLoginId;
        public sGAME_NOT_RECV_MAIL(Interface.AsyncSocketErrorEventHandler handler)
        {
            sendLoginId = new char[GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH];
			mailInfo = new TINYMAILINFO();
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                mailInfo.ParseByteStream(ref stream, ref start_index);
				// The id length comes from the constant rather than from the packet.
				CONVERT_DATA.StreamToChar(ref stream, ref start_index, ref sendLoginId, GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_NOT_RECV_MAIL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
