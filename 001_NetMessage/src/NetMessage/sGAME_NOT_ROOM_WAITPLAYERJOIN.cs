/*
 * Decodes a wait-join notification made of one WAITPLAYERJOIN_INFO, the same record type the
 * wait-join reply contains. The constructor allocates it, so each parse refills the same object. A
 * failure is reported with code 23079.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_WAITPLAYERJOIN : AsyncSocketClass 
    {
        public WAITPLAYERJOIN_INFO observerJoinInfo;

        public sGAME_NOT_ROOM_WAITPLAYERJOIN(AsyncSocketErrorEventHandler handler)
        {
            observerJoinInfo = new WAITPLAYERJOIN_INFO();

            OnError += handler; 
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;
            try
            {
                observerJoinInfo.ParseByteStream(ref stream, ref idx);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23079, ex.ToString(), ex);

                ErrorOccured(ex2);
            }
        }
    }
}
