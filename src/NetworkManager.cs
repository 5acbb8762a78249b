/*
 * Collects socket state events from TcpNetworkProcessor connections into a locked queue. A
 * TimerHeap callback registered in Awake drains the queue and rebroadcasts each connect or
 * disconnect through EventDispatcher, under a name suffixed with the connection ID. CreateTcpConn
 * gives out processors with increasing IDs and wires each one to the singleton's AddSocketEvent,
 * so Awake must have set Instance before any connection is created. ServerInfo's Status starts as
 * IDLE.
 */
using System.Collections.Generic;
using UnityEngine;
using pb;
using dordetec;



public class ServerInfo
{
    public int ID;
    public string Name;
    public string Addr;
    public ushort Port;
    public e_SERVERTYPE ServerType;
    public GAS2CServerList.STATUS Status = GAS2CServerList.STATUS.IDLE;
}

public class NetworkManager : MonoBehaviour 
{
    static NetworkManager Instance_;

    public static uint ReconnectIntervalMS = 6000;

    private uint NetEventTimerID_ = 0;
    /// <summary>
    /// ClearWillSendMessage reads this map and returns false when a server type has no entry or
    /// maps to null.
    /// </summary>
    private Dictionary<e_SERVERTYPE, TcpNetworkProcessor> MapNetwork_ = new Dictionary<e_SERVERTYPE, TcpNetworkProcessor>();
    /// <summary>
    /// Holds the last ID given out. It is incremented under TcpIDLock, so the first connection gets
    /// 1, the next 2, and so on.
    /// </summary>
    private static int TcpConnID = 0;

    private Queue<TcpNetworkEvent> EventQue_ = new Queue<TcpNetworkEvent>();

    private bool IsAllowReconnect_ = true;

    private static readonly object TcpIDLock = new object();

    public bool IsAllowReconnect
    {
        get { return IsAllowReconnect_; }
        set { IsAllowReconnect_ = value; }
    }

    public static NetworkManager Instance
    {
        get
        {
            return Instance_;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        Instance_ = this;
        
        // The returned timer ID is kept so OnDestroy can remove exactly this callback from
        // TimerHeap.
        NetEventTimerID_ = TimerHeap.AddTimer(0, 100, OnProcessNetworkEvent);
    }

    public static TcpNetworkProcessor CreateTcpConn()
    {
        int ID = 0;
        lock (TcpIDLock)
        {
            ID = ++TcpConnID;
            TcpNetworkProcessor tcp = new TcpNetworkProcessor();
            // Subscribing through Instance throws if Awake has not run yet; every processor
            // reports into the one shared queue.
            tcp.AddSocketEventHandle += Instance.AddSocketEvent;
            tcp.ID = ID;
            return tcp;
        }
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        TimerHeap.DelTimer(NetEventTimerID_);
        NetEventTimerID_ = 0;
    }

    public void AddSocketEvent(TcpNetworkEvent ev)
    {
        if (ev == null)
        {
            GameLog.LogError("Param TcpNetworkEvent object is null;");
            return;
        }

        GameLog.LogInfo(string.Format("{0}:{1} {2} 添加网络事件 {3} ！", ev.TcpNetworkID, ev.IPAddr, ev.Port, ev.SckState));

        // Enqueue, Clear and Dequeue all take this same lock.
        lock (EventQue_)
        {
            EventQue_.Enqueue(ev);
        }
    }

    public void ClearSocketEvent()
    {
        lock (EventQue_)
        {
            EventQue_.Clear();
        }
    }

    public void OnReconnectTimer(TcpNetworkEvent ev)
    {
    }

    public void OnProcessNetworkEvent()
    {
        int procCount = 0;
        // Handles at most 10 events per call: with 25 queued, three calls take 10, 10 and 5. Null
        // entries still count toward the 10.
        while (EventQue_.Count > 0 && procCount < 10)
        {
            ++procCount;
            lock (EventQue_)
            {
                TcpNetworkEvent ev = EventQue_.Dequeue();
                if (ev == null)
                {
                    continue;
                }

                GameLog.LogInfo(string.Format("处理网络事件 {0}:{1}:{2} {3}", ev.TcpNetworkID, ev.IPAddr, ev.Port, ev.SckState));
                if (ev.SckState == e_SocketState.SCK_CLOSED)
                {
                    // Listeners subscribe per connection, so a close on connection 3 fires
                    // "Network.ConnectDisconnected_3". States other than closed and connected are
                    // only logged.
                    string evName = string.Format("{0}_{1}", "Network.ConnectDisconnected", ev.TcpNetworkID);
                    EventDispatcher.TriggerEvent<TcpNetworkEvent>(evName, ev);
                }
                else if (ev.SckState == e_SocketState.SCK_CONNECTED)
                {
                    string evName = string.Format("{0}_{1}", "Network.ConnectSuccessed", ev.TcpNetworkID);
                    EventDispatcher.TriggerEvent<TcpNetworkEvent>(evName, ev);
                }
            }
        }
    }

    public bool ClearWillSendMessage(e_SERVERTYPE serverType)
    {
        TcpNetworkProcessor network;
        if (!MapNetwork_.TryGetValue(serverType, out network) || network == null)
        {
            return false;
        }

        network.ClearWillSendMessage();

        return true;
    }
}
