/*
 * Manages one TCP connection through a TCPPeer, with a four-state status and a queue of outgoing
 * packets. The constructor maps message names to callbacks and handlers. ConnectServer moves
 * NotConnected to Connecting. OnConnected sets Connected and sends the login directly, and a
 * SUCCESS reply in OnLogin sets Registered. UpdatePendingEvent, called repeatedly, checks for
 * timeouts and flushes the queue only once the client is registered. OnLost and OnConnectFailed
 * reset the status, clear queued packets and peer callbacks, and report to ClientManager, where
 * m_isTimeout decides between Timeout and Lost.
 */
using UnityEngine;
using System.Collections;
using UnityNet;
using GameProto;
using Card2pb;
using System.Collections.Generic;
using LoginRequest = GameProto.LoginRequest;
using LoginResponse = GameProto.LoginResponse;

public class TCPClient : NetworkManager
{
    private TCPPeer m_peer;
    private ClientManager m_clientManager;
    private Queue<NetPacket> m_tasks;
    /// <summary>
    /// Set only by UpdateTimeout before it closes the connection; OnLost reads it, and
    /// ConnectServer resets it.
    /// </summary>
    private bool m_isTimeout;
    private Status m_netStatus;
    public enum Status
    {
        NotConnected,
        Connecting,
        Connected,
        Registered,
    }

    public TCPClient(ClientManager clientmgr)
    {
        m_peer = new TCPPeer(this);
        m_peer.connectTimeout = 15;
        m_isTimeout = false;
        m_GCFrameCount = 0;
        m_tasks = new Queue<NetPacket>();

        AddCallback("current", OnCurrent);
        AddCallback("update", OnUpdateData);
        AddCallback("login", OnLogin);

        // Each server message name gets one handler object; "pvpSyncData" goes to
        // SyncDataHandler.OnNetworkEvent.
        AddHandler("updateBattle", new BattleNetView());
        AddHandler("pvpPlayerLost", new BattleUserLost());
        AddHandler("pvpResult", new BattlePVPFinish());
        AddHandler("pvpSyncData", new SyncDataHandler());

        AddHandler("Team_SyncData", new TeamSyncDataHandler());
        AddHandler("Team_BattleResult", new TeamBattleFinishHandler());
        AddHandler("Team_BattleNotification", new TeamBattleNotificationHandler());

        m_clientManager = clientmgr;
    }

    public TCPPeer peer
    {
        get { return m_peer; }
    }

    /// <summary>
    /// Returns 0 when there is no socket.
    /// </summary>
    public double connectTimeRemain
    {
        get
        {
            if (m_peer == null || m_peer.mySocket == null)
            {
                return 0;
            }
            return m_peer.connectTimeRemain;
        }
    }

    /// <summary>
    /// Despite the field-style name this is a property: the Seconds of the socket's liveTimer, or 0
    /// without a socket.
    /// </summary>
    public double m_revTime
    {
        get
        {
            if (m_peer == null || m_peer.mySocket == null)
            {
                return 0;
            }
            return m_peer.mySocket.liveTimer.Seconds;
        }
    }

    /// <summary>
    /// Fixed limit that UpdateTimeout compares against m_revTime.
    /// </summary>
    public double revTimeout
    {
        get 
        {
            return 15;
        }
    }

    public void ConnectServer()
    {
        // Only acts from NotConnected, so calls made while connecting, connected or registered are
        // ignored.
        if (m_netStatus != Status.NotConnected)
        {
            return;
        }
        m_isTimeout = false;
        m_peer.ConnectWithThread(ClientManager.Address, ClientManager.Port);
        m_netStatus = Status.Connecting;

        Debug.Log(string.Format("ConnectServer({0}:{1})...", ClientManager.Address, ClientManager.Port));
    }

    public void CloseConnection()
    {
        m_peer.ShutDown();
        m_peer.StopThread();
        // Resetting to NotConnected is what lets ConnectServer run again.
        m_netStatus = Status.NotConnected;
    }

    public bool IsConnected()
    {
        return m_peer.IsConnected;
    }

    public bool IsRegistered()
    {
        // Registered status alone is not enough; the peer must still report a live connection.
        if (IsConnected() && m_netStatus == Status.Registered)
        {
            return true;
        }
        return false;
    }

    public void UpdatePendingEvent()
    {
        // Timeouts are checked on every call, even before login has finished.
        UpdateTimeout();

        if (!IsRegistered())
        {
            return;
        }

        // Queued packets are sent in FIFO order, all in one call.
        while (m_tasks.Count > 0)
        {
            var one = m_tasks.Dequeue();

            TCPPeer.Send(m_peer.mySocket, one);
        }
    }

    public override void UpdateTimeout()
    {

        // While connecting, the connection is closed once connectTimeRemain drops to 0 or below.
        if (m_peer.connecting && m_peer.mySocket != null)
        {
            if (connectTimeRemain <= 0)
            {
                m_isTimeout = true;
                Debug.Log("connect timeout");
                CloseConnection();
            }

        }
        else // connected
        {
            //检查最近一次数据
            if (m_peer.HasCallback() && m_peer.IsConnected && m_revTime > revTimeout)
            {
                m_isTimeout = true;
                Debug.Log("action timeout");
                CloseConnection();
            }
        }
    }

    private void ClearAll()
    {
        m_tasks.Clear();
        m_peer.ClearCallback();
    }

    public void AddTaskToQueue(NetPacket packet)
    {
        m_tasks.Enqueue(packet);
    }

    public void LoginRequest()
    {
        Debug.Log("RequestLogin");
        LoginRequest proto = new LoginRequest();

        // A uid_ of 0, the default, uses the real user's id, nickname and session; any other value
        // logs in as that id with its decimal string as the name and an empty session.
        if (uid_ == 0)
        {
            proto.id = GameRuntimeData.userinfo.id;
            proto.userName = GameRuntimeData.userinfo.nickname;
            proto.sessionid = GameRuntimeData.Session;
        }
        else
        {
            proto.id = uid_;
            proto.userName = uid_.ToString();
            proto.sessionid = "";
        }

        proto.area_id = GameRuntimeData.AreaId;
        proto.version = 6;

        byte[] buffer = JPParser.GameProtoSerialize<LoginRequest>(proto);

        NetPacket packet = new NetPacket();
        packet.BeginWrite("login");
        packet.WriteStream(buffer);
        packet.EncodeHeader();
        packet.callback = (netPacket) =>
        {

        };
        // Sent directly rather than queued, because the queue is flushed only after Registered,
        // which needs this login's reply.
        TCPPeer.Send(m_peer.mySocket, packet);
    }
    /// <summary>
    /// Test user id; 0 means no test id.
    /// </summary>
    private int uid_;
    public void SetTestUserID(int uid)
    {
        uid_ = uid;
    }

    public override void OnConnected(NetPacket packet)
    {
        Debug.Log("OnConnected");
        m_netStatus = Status.Connected;
        // Login starts automatically on every successful connect.
        LoginRequest();
    }

    public override void OnLost(NetPacket packet)
    {
        Debug.Log("OnLost");
        m_netStatus = Status.NotConnected;
        // Unsent queued packets are dropped, so anything enqueued before a loss is never sent.
        ClearAll();
        if (m_isTimeout)
        {
			m_clientManager.InvokeLostEvents(NetworkEvent.Timeout);
        }
        else
        {
			m_clientManager.InvokeLostEvents(NetworkEvent.Lost);
        }
    }

    public override void OnConnectFailed(NetPacket packet)
    {
        Debug.Log(string.Format("OnConnectedFailed {0}:{1}", "PVP", ClientManager.Port));
        m_netStatus = Status.NotConnected;
        m_clientManager.InvokeLostEvents(NetworkEvent.ConnectFailed);
        ClearAll();
    }

    /// <summary>
    /// An unparseable reply is ignored and the status stays Connected, so queued packets are not
    /// flushed; statuses other than SUCCESS and MISMATCH also leave it unchanged.
    /// </summary>
    private void OnLogin(NetPacket packet)
    {
        var proto = ClientManager.ParseStream<LoginResponse>(packet);

        if (proto == null)
        {
            return;
        }

        if (LoginResponse.Status.SUCCESS == proto.status)
        {
            Debug.Log(string.Format("OnLogin"));
            m_netStatus = Status.Registered;
        }
        else if (LoginResponse.Status.MISMATCH == proto.status)
        {
            Debug.LogError(string.Format("OnLogin: Mismatch"));
            // On a mismatch the connection is closed and a tip is shown; there is no automatic
            // retry.
            CloseConnection();
            MessageBoxMgr.instance.PopTip(string.Empty, "Mismatch");
            return;
        }
    }

    public void OnCurrent(NetPacket packet)
    {
    }

    public void OnUpdateData(NetPacket packet)
    {
    }

}
