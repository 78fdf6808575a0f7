/*
 * Sends an event buff info request with an empty payload. Nothing is written, so Send gets a
 * length of 0 and the packet id alone identifies the request. If Send returns false, the thrown
 * exception is caught locally and handed to ErrorOccured, so callers never see it.
 */
using System;

namespace NetMessage
{
  public class sGAME_REQ_EVENT_BUFF_INFO : Interface.AsyncSocketClass
  {
    public sGAME_REQ_EVENT_BUFF_INFO(Interface.AsyncSocketErrorEventHandler handler) {
     this.OnError += handler;
    }

    public void MakeByteStream(Interface.CClient client)
    {
      byte[] stream = new byte[10240];
      int start_index = 0;
      System.Array.Clear( stream , 0 , GLOBAL_CONST.STREAM_LENGTH );
      try
      {
        if (! client.Send( GLOBAL_CONST.SENDER_ID , start_index , (int) CONST_PACKITEM.PM_GAME_REQ_EVENT_BUFF_INFO , stream ))
        {
          throw new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR );
        }


      }
      catch(Exception ex)
      {
        Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs( (int) CONST_PACKITEM.PM_GAME_REQ_EVENT_BUFF_INFO , ex.ToString( ) , ex );
        ErrorOccured(e);
      }
    
    }
  
  }
}
