using NetMessage;

namespace Interface
{
    /// <summary>
    /// Ids of the notices the socket client queues for itself (connected, connect failed, closed).
    /// They take the values of eCLIENT_INTERFACE_NOT, clear of every server message id.
    /// </summary>
    public enum eINTERFACE
    {
        CONNECT         = (int)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_CONNECT_SUCCESS,
        CONNECT_NOT     = (int)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_CONNECT_FAIL,
        DISCONNECT_NOT  = (int)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_CLOSE_SOCKET,
    }
}
