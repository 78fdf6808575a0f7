/*
 * Decodes the server's answer to a sub-quest completion by reading a byte, an unsigned short and
 * an int from the stream. Any read failure is reported through OnError instead of being thrown.
 */
using Interface;

namespace NetMessage{
    /// <summary>
    /// GAME_ANS_WORLD_CAREER_COMPLETE_SUB_QUEST.
    /// </summary>
    public class sGAME_ANS_WORLD_CAREER_COMPLETE_SUB_QUEST : AsyncSocketClass{

        public byte ack;
        public ushort err;
        public int subQuestId;

        public sGAME_ANS_WORLD_CAREER_COMPLETE_SUB_QUEST(AsyncSocketErrorEventHandler handler){
            base.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream){
            // The offset starts at zero and each read advances it, so the field order here must
            // match the sender's layout.
            int iOffset = 0;
            try{
                CONVERT_DATA.StreamToByte(ref stream, ref iOffset, ref this.ack); // byte ack
                CONVERT_DATA.StreamToUShort(ref stream, ref iOffset, ref this.err); // ushort err
                CONVERT_DATA.StreamToInt(ref stream, ref iOffset, ref this.subQuestId); // int subQuestId
            }catch(System.Exception e){
                AsyncSocketErrorEventArgs errorEvent = new AsyncSocketErrorEventArgs(22496, e.ToString(), e);
                base.ErrorOccured(errorEvent); return;
            }
        }
    }
}
