/*
 * Decodes friend AI data as a fixed table. After ack and err it reads friendAICount, then parses
 * FRIEND_MAX FRIENDAI records whatever that count says. The records are created once in the
 * constructor and overwritten in place on each parse.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_FRIEND_AI_INFO : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

		public int friendAICount = 0;
		public FRIENDAI[] aiInfo;

        public sGAME_ANS_FRIEND_AI_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            aiInfo = new FRIENDAI[(int)CONST_FRIEND.FRIEND_MAX];
			for(int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
			{
				aiInfo[i]= new FRIENDAI();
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

				CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref friendAICount);

				// The loop bound is FRIEND_MAX rather than friendAICount, so the packet must carry
				// every slot. Entries beyond friendAICount are read like the rest.
				for(int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
				{
					aiInfo[i].ParseByteStream(ref stream, ref start_index);
				}

            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_AI_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
