using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks the CDN link server (server type 15000) where the asset version file is. No body.
    /// </summary>
    public class sCDN_REQ_CDN_VER_INFO : AsyncSocketClass
    {
        public sCDN_REQ_CDN_VER_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                if (false == client.Send(15000, pos, 16001, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(16001, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
