using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Tells the auth server which account a guest keeps when it binds: the chosen acquired uid,
    /// the current uid and device id, and the choice (old or new account).
    /// </summary>
    public class sAUTH_REQ_BIND_ACCOUNT_INFO : AsyncSocketClass
    {
        public long acqUid;
        public long uid;
        public long did;
        public byte bindChoice;

        public sAUTH_REQ_BIND_ACCOUNT_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref pos, acqUid);
                CONVERT_DATA.LongToStream(ref stream, ref pos, uid);
                CONVERT_DATA.LongToStream(ref stream, ref pos, did);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, bindChoice);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_AUTH, pos, (int)eSERVER_AUTH_REQ.AUTH_REQ_BIND_ACCOUNT_INFO, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_AUTH_REQ.AUTH_REQ_BIND_ACCOUNT_INFO, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
