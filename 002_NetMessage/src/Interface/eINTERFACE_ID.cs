using NetMessage;

namespace Interface
{
    /// <summary>
    /// Packet id of a client interface notice.
    /// </summary>
    public enum eINTERFACE_ID
    {
        E_PACKET_CLIENT_INTERFACE_NOT = (int)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_NONE,
    }
}
