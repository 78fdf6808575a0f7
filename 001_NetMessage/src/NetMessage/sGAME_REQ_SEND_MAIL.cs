/*
 * Sends a mail to another player by packing five caller-set fields in order. The recipient loginId
 * and the mail content go first as fixed-width char fields, followed by attachType, attachCount
 * and inventoryIndex. Both char arrays are allocated at their constant lengths and zero-filled in
 * the constructor, so any characters the caller leaves unset are '\0' when written.
 */
using System;

namespace NetMessage
{
    public class sGAME_REQ_SEND_MAIL : Interface.AsyncSocketClass
    {
        public char[] loginId;
        public char[] content;
        public byte attachType = 0;
        public int attachCount = 0;
        /// <summary>
        /// This field is an sbyte, so its values run from -128 to 127.
        /// </summary>
        public sbyte inventoryIndex = 0;

        public sGAME_REQ_SEND_MAIL(Interface.AsyncSocketErrorEventHandler handler)
        {
            loginId = new char[GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH];
            System.Array.Clear(loginId, 0, GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH);
            content = new char[GLOBAL_CONST.MAX_MAIL_CONTENT_LENGTH];
            System.Array.Clear(content, 0, GLOBAL_CONST.MAX_MAIL_CONTENT_LENGTH);
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
            try
            {
                // The written lengths come from the constants, not from the array sizes, so
                // loginId and content must be at least that long. Because both char fields are
                // fixed width, attachType always starts at the same offset.
                CONVERT_DATA.CharToStream(ref stream, ref start_index, loginId, GLOBAL_CONST.MAX_AGENTLOGINID_LENGTH);
                CONVERT_DATA.CharToStream(ref stream, ref start_index, content, GLOBAL_CONST.MAX_MAIL_CONTENT_LENGTH);
                CONVERT_DATA.ByteToStream(ref stream, ref start_index, attachType);
                CONVERT_DATA.IntToStream(ref stream, ref start_index, attachCount);
                CONVERT_DATA.SByteToStream(ref stream, ref start_index, inventoryIndex);

                if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_SEND_MAIL, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_SEND_MAIL, ex.ToString(), ex);
                ErrorOccured(e);
            }

        }
    }
}
