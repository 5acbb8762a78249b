/*
 * Plain data holders. Packet carries pid, a length and a byte array, and TcpNetworkEvent records
 * one connection's state change for NetworkManager's queue.
 */
using UnityEngine;

public class Packet
{
    public int pid;
    public int length;
    public byte[] data;
}


public class TcpNetworkEvent
{
    public int TcpNetworkID;
    public string IPAddr;
    public ushort Port;
    public e_SocketState SckState;

    public TcpNetworkEvent(int id, string ip, ushort port, e_SocketState state)
    {
        TcpNetworkID = id;
        IPAddr = ip;
        Port = port;
        SckState = state;
    }
}
