/*
 * Builds and sends the sub-quest completion request by writing the id into a zeroed buffer and
 * passing it to the client. A failed send becomes an exception, so the same catch reports it
 * through OnError.
 */
using Interface;

namespace NetMessage{
    /// <summary>
    /// GAME_REQ_WORLD_CAREER_COMPLETE_SUB_QUEST.
    /// </summary>
    public class sGAME_REQ_WORLD_CAREER_COMPLETE_SUB_QUEST : AsyncSocketClass{

        public int subQuestId;

        public sGAME_REQ_WORLD_CAREER_COMPLETE_SUB_QUEST(AsyncSocketErrorEventHandler handler){
            base.OnError += handler;
        }

        public void MakeByteStream(CClient client){
            byte[] stream = new byte[10*1024];

            int iOffset = 0;
            System.Array.Clear(stream, 0, (10*1024));
            try{
                CONVERT_DATA.IntToStream(ref stream, ref iOffset, this.subQuestId); // int subQuestId

                // Message Send
                if (!client.Send(20000, iOffset, 21482, stream)){
                    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }catch(System.Exception e){
                AsyncSocketErrorEventArgs errorEvent = new AsyncSocketErrorEventArgs(21482, e.ToString(), e);
                base.ErrorOccured(errorEvent); return;
            }
        }
    }
}
