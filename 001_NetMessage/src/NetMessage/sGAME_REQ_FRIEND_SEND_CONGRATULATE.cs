/*
 * Sends a congratulation to a friend. The payload is the target uId long followed by a
 * friendBenefitGroup byte, both set by the caller before MakeByteStream.
 */
using System;

namespace NetMessage
{
  public class sGAME_REQ_FRIEND_SEND_CONGRATULATE : Interface.AsyncSocketClass
  {
    public long uId  = 0;
    public byte friendBenefitGroup  = 0;

    public sGAME_REQ_FRIEND_SEND_CONGRATULATE(Interface.AsyncSocketErrorEventHandler handler)
    {
      this.OnError += handler;
    }

    public void MakeByteStream(Interface.CClient client)
    {
      byte[] stream = new byte[10240];
      int start_index = 0;
      System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
      try
      {
        CONVERT_DATA.LongToStream(ref stream, ref start_index, uId);
        // This byte is written after uId, so swapping these two calls would change the layout. The
        // running start_index after both writes is the payload length Send receives.
        CONVERT_DATA.ByteToStream(ref stream, ref start_index, friendBenefitGroup);

        if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_SEND_CONGRATULATE, stream))
        {
          throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
        }
      }
      catch (Exception ex)
      {
        Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_SEND_CONGRATULATE, ex.ToString(), ex);
        ErrorOccured(e);
      }
    }

  }
}
