using System;

namespace Interface
{
    /// <summary>
    /// Base of the socket client and of every packet class: raises the socket events and keeps
    /// the running event id.
    /// </summary>
    public class AsyncSocketClass
    {
        protected int id;

        public event AsyncSocketErrorEventHandler OnError;
        public event AsyncSocketConnectEventHandler OnConnect;
        public event AsyncSocketSendEventHandler OnSend;
        public event AsyncSocketLogEventHandler OnLog;

        // packets only talk to the game server
        protected void ErrorOccured(AsyncSocketErrorEventArgs e)
        {
            ErrorOccured(e, (int)NetMessage.eSERVER_TYPE.SERVER_GAME);
        }

        protected virtual void ErrorOccured(AsyncSocketErrorEventArgs e, int iServerType)
        {
            if (OnError != null)
                OnError(this, e, iServerType);
        }

        protected void Connected(AsyncSocketConnectionEventArgs e)
        {
            if (OnConnect != null)
                OnConnect(this, e);
        }

        protected void Sent(AsyncSocketSendEventArgs e)
        {
            if (OnSend != null)
                OnSend(this, e);
        }

        protected virtual void Log(AsyncSocketLogEventArgs e)
        {
            if (OnLog != null)
                OnLog(this, e);
        }
    }
}
