using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Interface;
using NetMessage;

/// <summary>
/// The network core: one socket client for every server, connect/disconnect by server type, and
/// the per-frame pump that hands the socket's notices to the current scene and every packet to
/// its handler (see CNetwork.Dispatch.cs) and to the scene.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    public const int SERVER_TYPE_AUTH = (int)eSERVER_TYPE.AUTH;
    public const int SERVER_TYPE_GAME = (int)eSERVER_TYPE.GAME;
    // the CDN link server, asked for the asset version before any scene exists
    private const int SERVER_TYPE_CDN = 15000;

    // "host:port"; when set, every server type connects there instead of the address the code names
    public const string SERVER_SETTING = "GAME_SERVER";

    public delegate void PacketHandler(object o, CPacketWrapper packet);

    // handler a screen waits on for its answer; cleared when the answer is handled
    public static PacketHandler EventHandler = null;

    private Dictionary<int, PacketHandler> m_dicPacketHandler = new Dictionary<int, PacketHandler>();

    // the address the code asked for, by server type, for ReconnectServer
    private Dictionary<int, string> m_dicServerHost = new Dictionary<int, string>();
    private Dictionary<int, int> m_dicServerPort = new Dictionary<int, int>();
    private int m_nGameServerPort = 0;

    // the answer a request waits for while the screen is blocked
    private int m_nBlockMsgID = 0;
    private bool m_bBlockReservation = false;

    private DateTime m_dtKeepAliveSend = DateTime.Now;
    private double m_dLiveKeepTime = 0;

    private UnityEngine.Events.UnityAction m_ReqMissionCallback = null;
    private UnityEngine.Events.UnityAction m_ReqTeamEventCallback = null;

    private bool m_bRefreshHold = false;

    public CNetwork()
    {
        m_CClient = new CClient();
        InitPacketHandler();
    }

    public int GameServerPort
    {
        get { return m_nGameServerPort; }
    }

    // round trip of the last keepalive, in milliseconds
    public double LiveKeepTime
    {
        get { return m_dLiveKeepTime; }
    }

    // true while a friendly match room list is asked for and not yet answered
    public bool RefreshHold
    {
        get { return m_bRefreshHold; }
        set { m_bRefreshHold = value; }
    }

    #region Connect
    /// <summary>
    /// Connects the socket of the given server type. Host names are resolved here, since the
    /// socket client takes addresses only.
    /// </summary>
    public bool ConnectServer(string host, int port, int serverType)
    {
        m_dicServerHost[serverType] = host;
        m_dicServerPort[serverType] = port;

        string setting = Environment.GetEnvironmentVariable(SERVER_SETTING);
        if (!string.IsNullOrEmpty(setting))
        {
            int sep = setting.LastIndexOf(':');
            host = setting.Substring(0, sep);
            port = int.Parse(setting.Substring(sep + 1));
        }

        if (serverType == SERVER_TYPE_GAME)
        {
            m_nGameServerPort = port;
        }

        Singleton<LogManager>.Instance.Log("ConnectServer[ServerType:" + serverType + " Host:" + host + " Port:" + port + "]");
        return m_CClient.Connect(serverType, ResolveHost(host), port);
    }

    // An unresolved name is handed on as it is: the client then reports the connect as failed.
    private string ResolveHost(string host)
    {
        IPAddress address;
        if (string.IsNullOrEmpty(host) || IPAddress.TryParse(host, out address))
        {
            return host;
        }

        try
        {
            foreach (IPAddress item in Dns.GetHostAddresses(host))
            {
                if (item.AddressFamily == AddressFamily.InterNetwork)
                {
                    return item.ToString();
                }
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogError("ResolveHost[" + host + "] " + e.Message);
        }
        return host;
    }

    // Closes the socket without a close notice to the scene.
    public void DisconnetServer(int serverType)
    {
        m_CClient.DisConnect(serverType);
    }

    // Connects again to the address last asked for this server type.
    public bool ReconnectServer(int serverType)
    {
        string host = string.Empty;
        int port = 0;
        m_dicServerHost.TryGetValue(serverType, out host);
        m_dicServerPort.TryGetValue(serverType, out port);
        return ConnectServer(host, port, serverType);
    }

    public bool IsConnect(int serverType)
    {
        return m_CClient.IsConnected(serverType);
    }
    #endregion

    #region Update
    /// <summary>
    /// Called every frame: drains the socket's queue on the main thread.
    /// </summary>
    public void UpdateNetwork()
    {
        CPacketWrapper packet = null;
        while ((packet = m_CClient.GetQData()) != null)
        {
            switch (packet.MSGID)
            {
                case (short)eINTERFACE.CONNECT:
                    OnNetworkConnected(packet.TYPE, true);
                    break;
                case (short)eINTERFACE.CONNECT_NOT:
                    OnNetworkConnected(packet.TYPE, false);
                    break;
                case (short)eINTERFACE.DISCONNECT_NOT:
                    OnNetworkClose(packet.TYPE);
                    break;
                case (short)eCLIENT_INTERFACE_NOT.INTERFACE_NOT_LOG:
                    Singleton<LogManager>.Instance.Log(Encoding.UTF8.GetString(packet.data));
                    break;
                default:
                    DispatchPacket(packet);
                    break;
            }
        }
    }

    private SceneBase GetCurrentScene()
    {
        if (CSceneMgr.IsInstance() == false)
        {
            return null;
        }
        return CSceneMgr.Instance.CurrentScene;
    }

    private void OnNetworkConnected(int serverType, bool bSuccess)
    {
        Singleton<LogManager>.Instance.Log("Network Connected[ServerType:" + serverType + " Success:" + bSuccess + "]");

        if (serverType == SERVER_TYPE_CDN)
        {
            if (bSuccess)
            {
                CDN_REQ_CDN_VER_INFO();
            }
            else
            {
                // no version check: the start goes on, and the login's own connect shows its box for a failed connect
                CDNChecker.Instance.SetEnd();
            }
            return;
        }

        SceneBase scene = GetCurrentScene();
        if (scene != null)
        {
            scene.onNetworkConnected(serverType, bSuccess);
        }
    }

    private void OnNetworkClose(int serverType)
    {
        Singleton<LogManager>.Instance.Log("Network Close[ServerType:" + serverType + "]");

        // nothing answers on a closed socket, so a screen waiting on it is released
        if (m_bBlockReservation)
        {
            SetBlockReservation(false);
        }

        SceneBase scene = GetCurrentScene();
        if (scene != null)
        {
            scene.onNetworkClose(serverType);
        }
    }

    /// <summary>
    /// Hands a packet to the handler of its id, then to the current scene. An id without a
    /// handler only goes to the scene.
    /// </summary>
    private void DispatchPacket(CPacketWrapper packet)
    {
        int iMessageID = packet.MSGID;

        if (m_bBlockReservation && IsBlockAnswer(iMessageID))
        {
            SetBlockReservation(false);
        }

        PacketHandler handler = null;
        if (m_dicPacketHandler.TryGetValue(iMessageID, out handler))
        {
            handler(this, packet);
        }
        else
        {
            Singleton<LogManager>.Instance.LogWarning("Unknown Packet[ServerType:" + packet.TYPE + " ID:" + iMessageID + "]");
        }

        SceneBase scene = GetCurrentScene();
        if (scene != null)
        {
            scene.onNetworkEvent(iMessageID, packet);
        }
    }
    #endregion

    #region Error, Block
    // Errors of the message classes while building or reading a packet.
    public void OnError(object sender, AsyncSocketErrorEventArgs e, int iServerType)
    {
        Singleton<LogManager>.Instance.LogError("Network Error[ServerType:" + iServerType + " ID:" + e.ID + "] " + e.STR);
    }

    // The text of a message box for an answer that came back with an error.
    public string Make_PacketErrorMessage(object packet, int err)
    {
        string name = (packet is string) ? (string)packet : packet.GetType().Name;
        return "NetMsg Error : " + err + " (" + name + ")";
    }

    /// <summary>
    /// Blocks the screen with the wait box until the answer iMessageID is handled, or lifts the
    /// block.
    /// </summary>
    public void SetBlockReservation(int iMessageID, bool bBlock)
    {
        m_bBlockReservation = bBlock;
        m_nBlockMsgID = bBlock ? iMessageID : 0;

        if (bBlock)
        {
            CUtil.Instance.CreateMessageBoxWait();
        }
        else
        {
            CUtil.Instance.RemoveWaitState();
        }
    }

    public void SetBlockReservation(bool bBlock)
    {
        SetBlockReservation(0, bBlock);
    }

    // A reservation names its answer in the numbering of the code that made it: the id its
    // message class reads, an id one off from it (22278 for the single start's 22277), or its
    // request's id. The blocked screen sends nothing more, so the next game answer (ids from
    // 22000) lifts it.
    private bool IsBlockAnswer(int iMessageID)
    {
        int answerBase = (int)eSERVER_GAME_ANS.GAME_ANS_NONE;
        return m_nBlockMsgID == iMessageID || (iMessageID >= answerBase && iMessageID < answerBase + 1000);
    }
    #endregion

    #region KeepAlive
    public void GAME_REQ_KEEPALIVE()
    {
        sGAME_REQ_KEEPALIVE msg = new sGAME_REQ_KEEPALIVE(OnError);
        msg.MakeByteStream(m_CClient);
        m_dtKeepAliveSend = DateTime.Now;
    }

    private void OnGameAnsKeepAlive(object o, CPacketWrapper packet)
    {
        m_dLiveKeepTime = (DateTime.Now - m_dtKeepAliveSend).TotalMilliseconds;
    }

    // A pause that is no network delay (the screen held still) is not counted as latency.
    public void ResetTimeout()
    {
        m_dtKeepAliveSend = DateTime.Now;
    }
    #endregion

    // Coroutines of the handlers run on the engine object.
    public UnityEngine.Coroutine StartCoroutine(IEnumerator routine)
    {
        return CEngine.Instance.StartCoroutine(routine);
    }
}
