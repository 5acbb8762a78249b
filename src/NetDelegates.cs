/// <summary>
/// Callback shapes: one takes nothing, the other a packet id, bytes and size.
/// </summary>
public delegate void NetConnectCallback();

public delegate void PacketHandle(int pid, byte[] msg, int msgSize);
