using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// First request on the auth server (server type 10000): the platform login (uid, device id,
    /// session key) that the auth server checks before it hands out the game server.
    /// </summary>
    public class sAUTH_REQ_CONNECT : AsyncSocketClass
    {
        public long uid;
        public long did;
        public byte[] sessionkey = new byte[64];
        public byte guestlogin;

        public sAUTH_REQ_CONNECT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref pos, uid);
                CONVERT_DATA.LongToStream(ref stream, ref pos, did);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, sessionkey, 64);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, guestlogin);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_AUTH, pos, (int)eSERVER_AUTH_REQ.AUTH_REQ_CONNECT, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_AUTH_REQ.AUTH_REQ_CONNECT, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
