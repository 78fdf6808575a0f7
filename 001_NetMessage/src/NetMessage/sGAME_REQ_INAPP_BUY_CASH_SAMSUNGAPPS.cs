/*
 * Sends a store purchase for checking. The shop id int is written first, followed by eight byte
 * arrays, each with a fixed count equal to its declared size. The counts passed add up to 544
 * bytes: six fields of 64, one of 32 and one of 128. The field order in MakeByteStream is the body
 * layout.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Hands a store purchase to the game server for checking: shop id and the store's purchase fields, each a zero-padded ASCII field.
    /// </summary>
    public class sGAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS : AsyncSocketClass
    {
        public int shopId;
        /// <summary>
        /// These sizes are repeated as literals in MakeByteStream. Resizing one array without
        /// changing its count there leaves the two out of step.
        /// </summary>
        public byte[] paymentId = new byte[64];
        public byte[] purchaseId = new byte[64];
        public byte[] itemId = new byte[64];
        public byte[] purchaseDate = new byte[32];
        public byte[] param1 = new byte[64];
        public byte[] param2 = new byte[64];
        public byte[] param3 = new byte[64];
        public byte[] verifyUrl = new byte[128];

        public sGAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, shopId);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, paymentId, 64);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, purchaseId, 64);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, itemId, 64);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, purchaseDate, 32);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, param1, 64);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, param2, 64);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, param3, 64);
                // verifyUrl is the widest field, at 128, and it is written last.
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, verifyUrl, 128);

                // The message number comes from the eSERVER_GAME_REQ enum, and the catch uses the
                // same member, so the number used for sending and the one used for reporting
                // cannot drift apart.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
