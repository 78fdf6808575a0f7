/*
 * Plain holder for a packet's length, message id and payload length as shorts, plus a public byte
 * array. The empty constructor allocates 10240 bytes, the same as SIZE_DEFINE.MAX_PACKET_SIZE.
 */
namespace NetMessage {
    public class CPacket {
        private short len;
        private short msgid;
        private short data_len;
        public byte[] data;
        public CPacket() {
            len = 0;
            msgid = 0;
            data_len = 0;
            data = new byte[10240];
        }
        public CPacket(short len, short msgid, short data_len, byte[] data) {
            this.len = len;
            this.msgid = msgid;
            this.data_len = data_len;
            // Clones the array so later writes to the caller's array don't reach this packet; a
            // null array throws here.
            this.data = (byte[])data.Clone();
        }
        public short LEN {
            get {
                return len;
            }
            set {
                len = value;
            }
        }
        public short MSGID {
            get {
                return msgid;
            }
            set {
                msgid = value;
            }
        }
        public short DATA_LEN {
            get {
                return data_len;
            }
            set {
                data_len = value;
            }
        }
    }
}
