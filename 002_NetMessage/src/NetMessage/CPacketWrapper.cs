/*
 * Adds an int TYPE to CPacket; the full constructor hands the other fields to CPacket, which
 * copies the payload array.
 */
namespace NetMessage {
    public class CPacketWrapper : CPacket {
        private int type;
        public CPacketWrapper() {
            type = 0;
        }
        public CPacketWrapper(short len, short msgid, short data_len, int type, byte[] data) : base(len, msgid, data_len, data) {
            this.type = type;
        }
        public int TYPE {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
    }
}
