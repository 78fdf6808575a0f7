/*
 * Decodes the mailbox contents. It reads ack, err and a count byte, followed by a fixed table of
 * MAX_MAIL_COUNT TINYMAILINFO records. The records are allocated once in the constructor and
 * refilled in place on each parse.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_OPEN_MAILBOX : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public byte count = 0;
        public TINYMAILINFO[] mailInfo;

        public sGAME_ANS_OPEN_MAILBOX(Interface.AsyncSocketErrorEventHandler handler)
        {
            
            mailInfo = new TINYMAILINFO[GLOBAL_CONST.MAX_MAIL_COUNT];
            for (int i = 0; i < GLOBAL_CONST.MAX_MAIL_COUNT; ++i)
            {
                mailInfo[i] = new TINYMAILINFO();
            }
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // count is stored but does not bound the loop below. All MAX_MAIL_COUNT records
                // are read whatever count says, so the packet must hold that many records even
                // when count is smaller.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref count);
                for (int i = 0; i < GLOBAL_CONST.MAX_MAIL_COUNT; ++i)
                    mailInfo[i].ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_OPEN_MAILBOX, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
