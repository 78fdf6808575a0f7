/*
 * Fills pvpInfo from a received packet body by letting PVP_INFO parse from offset zero. Any
 * exception is caught and passed to ErrorOccured with code 23232, so the caller never sees it
 * thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Notice with the player's PvP record after a match.
    /// </summary>
    public class sGAME_NOT_PVP_INFO : Interface.AsyncSocketClass
    {
        public PVP_INFO pvpInfo;

        public sGAME_NOT_PVP_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Created here so ParseByteStream can fill it without a null check.
            pvpInfo = new PVP_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                pvpInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(23232, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
