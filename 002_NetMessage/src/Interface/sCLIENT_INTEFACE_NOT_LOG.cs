using System.Text;
using NetMessage;

namespace Interface
{
    /// <summary>
    /// A socket log line, queued with the packets so that it is written on the main thread.
    /// </summary>
    public class sCLIENT_INTEFACE_NOT_LOG
    {
        public string log;
        public int type;

        public sCLIENT_INTEFACE_NOT_LOG(string log, int type)
        {
            this.log = log;
            this.type = type;
        }

        // The line travels as UTF-8 text in the data of an INTERFACE_NOT_LOG packet.
        public CPacketWrapper MakeBuffer()
        {
            byte[] data = Encoding.UTF8.GetBytes(log);
            return new CPacketWrapper(0, (short)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_LOG, (short)data.Length, type, data);
        }
    }
}
