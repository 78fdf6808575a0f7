/*
 * Decodes the CDN version answer: ack, err, then exactly MAX_CDN_ASSET_COUNT version entries
 * parsed one after another at a shared position. The entry count is fixed rather than sent, so the
 * body must hold four entries for the fields to line up.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The CDN link server's answer: a fixed list of asset version entries, read in full.
    /// </summary>
    public class sCDN_ANS_CDN_VER_INFO : AsyncSocketClass
    {
        public const int MAX_CDN_ASSET_COUNT = 4;

        public byte ack;
        public ushort err;
        public CDN_VER_INFO[] versionInfo = new CDN_VER_INFO[MAX_CDN_ASSET_COUNT];

        public sCDN_ANS_CDN_VER_INFO(AsyncSocketErrorEventHandler handler)
        {
            // Entries are created before any parsing because ParseByteStream calls a method on
            // each one.
            for (int i = 0; i < MAX_CDN_ASSET_COUNT; ++i)
                versionInfo[i] = new CDN_VER_INFO();
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                for (int i = 0; i < MAX_CDN_ASSET_COUNT; ++i)
                    versionInfo[i].ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                // A failure partway through leaves earlier entries updated and later ones
                // unchanged, and it is reported as error 17001.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(17001, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
