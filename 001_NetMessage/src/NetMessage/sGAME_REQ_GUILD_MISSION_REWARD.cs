/*
 * Claims a guild mission group's reward. The body is the group number as a single int.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Claims the reward of a guild mission group.
    /// </summary>
    public class sGAME_REQ_GUILD_MISSION_REWARD : AsyncSocketClass
    {
        /// <summary>
        /// This is sent as it stands; nothing here checks that the group exists or is finished.
        /// </summary>
        public int missionGroup;

        public sGAME_REQ_GUILD_MISSION_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, missionGroup);

                // A false return is thrown and then caught, so ErrorOccured receives it with this
                // message number and the exception text.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21404, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21404, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
