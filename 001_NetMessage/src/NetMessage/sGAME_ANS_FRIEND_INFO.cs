/*
 * Decodes the full friend list answer as one long sequential layout. First come ack and err, a
 * friend count and FRIEND_MAX friend records. Then come a request update byte, a request count and
 * FRIEND_MAX request records, followed by a recommend update byte, a count and
 * FRIEND_RECOMMEND_COUNT recommend records. The player's own rank record comes last. Every record
 * object is allocated once in the constructor and parses itself from the shared start_index, so
 * one misread field shifts every later section.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_FRIEND_INFO : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public int friendCount = 0;
        public FRIEND_ADDITIONAL_INFO[] friendInfos;

        /// <summary>
        /// Each list section starts with its own update byte and count. The counts are stored, but
        /// the arrays always keep their full fixed length.
        /// </summary>
        public byte friendRequestUpdate = 0;
        public int friendRequestCount = 0;
        public FRIEND_INFO[] friendRequestInfos;

        public byte friendRecommendUpdate = 0;
        public int friendRecommendCount = 0;
        public FRIEND_INFO[] friendRecommendInfos;

        public RANK_INFO myRankInfo;

        public sGAME_ANS_FRIEND_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            friendInfos = new FRIEND_ADDITIONAL_INFO[(int)CONST_FRIEND.FRIEND_MAX];
            for (int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
            {
                friendInfos[i] = new FRIEND_ADDITIONAL_INFO();
            }

            friendRequestInfos = new FRIEND_INFO[(int)CONST_FRIEND.FRIEND_MAX];
            for (int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
            {
                friendRequestInfos[i] = new FRIEND_INFO();
            }

            friendRecommendInfos = new FRIEND_INFO[(int)CONST_FRIEND.FRIEND_RECOMMEND_COUNT];
            for (int i = 0; i < (int)CONST_FRIEND.FRIEND_RECOMMEND_COUNT; ++i)
            {
                friendRecommendInfos[i] = new FRIEND_INFO();
            }

            myRankInfo = new RANK_INFO();

            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);

                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref friendCount);

                // This reads every slot up to FRIEND_MAX, not friendCount, so the sender must fill
                // unused slots too.
                for (int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
                {
                    friendInfos[i].ParseByteStream(ref stream, ref start_index);
                }

                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref friendRequestUpdate);

                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref friendRequestCount);

                for (int i = 0; i < (int)CONST_FRIEND.FRIEND_MAX; ++i)
                {
                    friendRequestInfos[i].ParseByteStream(ref stream, ref start_index);
                }

                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref friendRecommendUpdate);

                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref friendRecommendCount);

                // The recommend section uses its own size, FRIEND_RECOMMEND_COUNT, not FRIEND_MAX.
                for (int i = 0; i < (int)CONST_FRIEND.FRIEND_RECOMMEND_COUNT; ++i)
                {
                    friendRecommendInfos[i].ParseByteStream(ref stream, ref start_index);
                }

                // This is read last. If any earlier record throws, the rank record keeps its
                // previous contents and the error goes to ErrorOccured.
                myRankInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
