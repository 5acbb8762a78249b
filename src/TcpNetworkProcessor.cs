/*
 * Runs one TCP client connection that exchanges length-prefixed frames. Each frame has an 8-byte
 * header holding the total frame length and the message id, each an Int32 in machine byte order,
 * followed by a protobuf-net body. Send serializes a message into a frame and queues it, and a
 * background thread started by the constructor sends one queued frame, then sleeps 20 ms, while
 * the socket is connected. Connect starts an asynchronous connect and a 5-second timeout watcher;
 * a completed connect starts a receive thread that feeds OnReceiveMsg, which cuts the stream into
 * Packets on a locked queue for PopMessage. State changes go out through AddSocketEventHandle,
 * called from these worker threads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using ProtoBuf;
using UnityEngine;

public sealed class TcpNetworkProcessor
{
	/// <summary>
	/// Header size in bytes: 4 for the total frame length and 4 for the message id. The length
	/// field counts these 8 bytes too.
	/// </summary>
	public const int PacketHeadSize = 8;
	public const int MAXRECONNECTCOUNT = 3;

	/// <summary>
	/// Frames waiting for the send thread, oldest first, guarded by SendQueueLocker_. The queue is
	/// kept across reconnects, so frames queued while disconnected go out after the next connect.
	/// </summary>
	private Queue<byte[]> SendQueue_ = new Queue<byte[]>();
	private readonly object RecvQueueLocker_ = new object();
	private readonly object SendQueueLocker_ = new object();
	private e_SocketState SckState_ = e_SocketState.SCK_CLOSED;
	/// <summary>
	/// Taken by connect completion, the timeout watcher and DisConnect, so socket setup and
	/// teardown do not interleave.
	/// </summary>
	private object socketLock_ = new object();
	
	public TcpNetworkProcessor()
	{
		MessageQueue_ = new Queue<Packet>();
		MsgHandleDic_ = new Dictionary<int, PacketHandle>();

		//!< 启动进程发送数据线程
		SendThread_ = new Thread(ProcessAsyncSend);
		// Background, so the endless send loop does not keep the process alive.
		SendThread_.IsBackground = true;
		if (!SendThread_.IsAlive) {
			SendThread_.Start();
		}
	}

	public e_SocketState SocketState
	{
		set { SckState_ = value; }
		get { return SckState_; }
	}

	public string IPAddr { get { return IPAddr_; } }
	public ushort Port { get { return Port_; } }
	
	/// <summary>
	/// Refuses once 3 Connect calls have run with no success in between, until ResetReconnectState
	/// clears the count.
	/// </summary>
	public void Reconnect()
	{
		if (IsMaxReconnect()) {
			GameLog.LogError(string.Format("{0}:{1}超过最大连接次数，不再重连！", IPAddr_, Port_));
			return;
		}
		
		Connect(IPAddr_, Port_);
	}

	//!< 因为是异步连接，因此这个连接结果根本没怎么用
	public void Connect(string ip, ushort port)
	{
		IPAddr_ = ip;
		Port_ = port;

		// Closes any previous socket first; that socket's receive thread then fails its read and
		// exits.
		DisConnect();

		// 创建socket
		NativeSocket_ = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		NativeSocket_.ReceiveBufferSize = 65535;
		// Disables Nagle batching so small frames go out at once.
		NativeSocket_.NoDelay = true;

		SckState_ = e_SocketState.SCK_CONNECTING;
		// Incremented on every attempt; only a completed connect in OnConnectResult sets it back
		// to 0.
		ReconnectCount_++;

		// IPAddress.Parse accepts only a literal address, not a host name, and throws on anything
		// else.
		IPAddress ipAddress = IPAddress.Parse(ip);
		IPEndPoint networkEndPoint = new IPEndPoint(ipAddress, port);

		AsyncCallback asyncCallback = new AsyncCallback(OnConnectResult);
		// The socket is passed as state so the callback ends the connect on the socket it started,
		// even if NativeSocket_ has been replaced since.
		IAsyncResult asyncResult = NativeSocket_.BeginConnect(networkEndPoint, asyncCallback, NativeSocket_);

		Thread check = new Thread(CheckConectTimeOut);
		check.IsBackground = true;
		check.Start(asyncResult);
		GameLog.Log("启动链接网络 " + ip + ":" + port + "!");
	}

	private void OnConnectResult(IAsyncResult result)
	{
		lock (socketLock_)
		{
			// Set to closed first, so every early return or failure below leaves the state closed.
			SocketState = e_SocketState.SCK_CLOSED;
			try
			{
				if (result == null)
				{
					AddSocketEvent(e_SocketState.SCK_CLOSED);
					return;
				}

				Socket client = (Socket)result.AsyncState;
				if (client == null)
				{
					AddSocketEvent(e_SocketState.SCK_CLOSED);
					return;
				}

				// Throws if the connect failed; the catch turns that into a disconnect and a
				// closed event.
				client.EndConnect(result);

				if (client.Connected)
				{
					if (NativeSocket_ != null)
					{
						//启动数据接受线程  
						RecvThread_ = new Thread(ProcessAsyncRecv);
						RecvThread_.IsBackground = true;
						RecvThread_.Start(client);
						AddSocketEvent(e_SocketState.SCK_CONNECTED);
					}
					GameLog.Log("connect " + IPAddr_ + ":" + Port_ + " success!");
					ReconnectCount_ = 0;
					SocketState = e_SocketState.SCK_CONNECTED;
					return;
				}
				GameLog.Log("连接失败？");
				AddSocketEvent(e_SocketState.SCK_CLOSED);
			}
			catch (Exception e)
			{
				DisConnect();
				GameLog.LogError("连接异常:" + e.Message);
				AddSocketEvent(e_SocketState.SCK_CLOSED);
			}
		}
	}

	/// <summary>
	/// Blocks up to 5000 ms for the connect to finish; if it has not, the socket is closed and a
	/// closed event is raised.
	/// </summary>
	public void CheckConectTimeOut(object obj)
	{
		lock (socketLock_)
		{
			IAsyncResult async = obj as IAsyncResult;
			if (async != null)
			{
				bool success = async.AsyncWaitHandle.WaitOne(5000, true);
				if (!success)
				{
					DisConnect();
					GameLog.LogError("connected time out");
					AddSocketEvent(e_SocketState.SCK_CLOSED);
					SocketState = e_SocketState.SCK_CLOSED;
				}
			}
		}
	}

	/// <summary>
	/// Runs on whichever thread calls it, such as the connect callback, timeout watcher, send
	/// thread or receive thread, so handlers run on that worker thread.
	/// </summary>
	private void AddSocketEvent(e_SocketState state)
	{
		if (AddSocketEventHandle != null) {
			AddSocketEventHandle(new TcpNetworkEvent(ID, IPAddr_, Port_, state));
		}
	}
	
	/// <summary>
	/// A second call finds NativeSocket_ null and only resets the state. Clearing
	/// MsgIncompleteBuffer_ drops half-received frame bytes so they are not joined to data from the
	/// next connection.
	/// </summary>
	public void DisConnect()
	{
		lock (socketLock_)
		{
			try
			{
				if (NativeSocket_ != null)
				{
					NativeSocket_.Close();
					NativeSocket_ = null;
				}
				RecvThread_ = null;
				MsgIncompleteBuffer_ = null;
			}
			catch
			{
				RecvThread_ = null;
				NativeSocket_ = null;
			}
			SocketState = e_SocketState.SCK_CLOSED;
		}
	}

	private bool IsCanSend() { return true; }

	/// <summary>
	/// Returns false without queueing when msg is not a protobuf-net IExtensible. A true result
	/// means the frame was queued, not that it was sent.
	/// </summary>
	public bool Send(int id, object msg)
	{
		IExtensible ext = msg as IExtensible;
		if (ext == null)
			return false;
		if (IsCanSend()==false)
		{
			GameLog.LogError(string.Format("向[{0}:{1}]发送数据包太频繁，已断开连接，有异常!!!", IPAddr_, Port_));
			return false;
		}

		MemoryStream ms = new MemoryStream();

		ProtoBuf.Meta.RuntimeTypeModel.Default.Serialize(ms, msg);
		byte[] sendMsg = ms.ToArray();
		// Example: a 12-byte body gives len 20, written at offset 0, with the id at offset 4 and
		// the body at offsets 8 to 19.
		int len = PacketHeadSize + sendMsg.Length;
		byte[] bytes = new byte[len];

		// part 1
		byte[] sizeBytes = System.BitConverter.GetBytes(len);
		Buffer.BlockCopy(sizeBytes, 0, bytes, 0, sizeBytes.Length);
		// part 2
		byte[] idBytes = BitConverter.GetBytes(id);
		Buffer.BlockCopy(idBytes, 0, bytes, 4, idBytes.Length);

		// 协议数据
		Buffer.BlockCopy(sendMsg, 0, bytes, PacketHeadSize, sendMsg.Length);

		lock (SendQueueLocker_)
		{
			SendQueue_.Enqueue(bytes);
		}

		return true;
	}

	public void Update()
	{
	}

	/// <summary>
	/// buffer holds msgLength valid bytes from one Receive. Bytes saved by the previous call go in
	/// front, then whole frames are cut out and queued through BuildMessage, and a trailing partial
	/// frame is saved in MsgIncompleteBuffer_.
	/// </summary>
	public void OnReceiveMsg(byte[] buffer, int msgLength)
	{
		byte[] tempbuffer;

		//得到新数据包以后，将不完整数据包附加到新数据包前  
		if (MsgIncompleteBuffer_ == null) {
			MsgBuffer_ = buffer;   
		} else {
			tempbuffer = new Byte[MsgIncompleteBuffer_.Length + msgLength];
			Buffer.BlockCopy(MsgIncompleteBuffer_, 0, tempbuffer, 0, MsgIncompleteBuffer_.Length);
			Buffer.BlockCopy(buffer, 0, tempbuffer, MsgIncompleteBuffer_.Length, msgLength);
			MsgIncompleteBuffer_ = null;
			MsgBuffer_ = tempbuffer;
			// Example: 6 saved bytes plus a 14-byte read give a 20-byte buffer, so msgLength
			// becomes 20.
			msgLength = MsgBuffer_.Length; 
		}

		int totalLength = 0;
		int tempLength;
		int msgBodyLength;
		int protoType;
		// totalLength is the offset of the next frame. Each pass adds one frame length, so the
		// loop ends exactly at msgLength or breaks on a partial frame.
		while (totalLength != msgLength) {
			// With fewer than 8 bytes left, even the header is incomplete, so the bytes are kept
			// for later. Exactly 8 bytes is a whole frame of a message with an empty body.
			if (msgLength - totalLength < PacketHeadSize) {
				tempLength = msgLength - totalLength;
				tempbuffer = new Byte[tempLength];
				Buffer.BlockCopy(MsgBuffer_, totalLength, tempbuffer, 0, tempLength);
				MsgIncompleteBuffer_ = tempbuffer;
				break;
			}

			tempLength = BitConverter.ToInt32(MsgBuffer_, totalLength);

			if (tempLength < PacketHeadSize) {
				MsgIncompleteBuffer_ = null;
				// Raised on the receive thread, whose outer catch then disconnects.
				throw new InvalidDataException(string.Format("{0}:{1} 数据包长度无效: {2}", IPAddr_, Port_, tempLength));
			}

			// Example: if 10 bytes remain and their length field says 30, this branch saves those
			// 10 bytes for the next read.
			if (tempLength>(msgLength - totalLength)) {
				tempLength = msgLength - totalLength;
				tempbuffer = new Byte[tempLength];
				Buffer.BlockCopy(MsgBuffer_, totalLength, tempbuffer, 0, tempLength);
				MsgIncompleteBuffer_ = tempbuffer;
				break; //不完整数据包
			}

			byte[] buffer_ = new Byte[tempLength];
			Buffer.BlockCopy(MsgBuffer_, totalLength, buffer_, 0, tempLength);
			// The id comes from bytes 4 to 7 of the frame; the body is everything after byte 8 and
			// may be empty.
			protoType = BitConverter.ToInt32(buffer_, 4);
			msgBodyLength = tempLength - PacketHeadSize;
			byte[] msgBuf = new Byte[msgBodyLength];
			Buffer.BlockCopy(buffer_, PacketHeadSize, msgBuf, 0, tempLength - PacketHeadSize);
			BuildMessage(msgBuf, msgBodyLength, protoType);
			totalLength += tempLength;
		}
	}

	public bool IsConnected() { 
		if (NativeSocket_ == null)
			return false;
		return NativeSocket_.Connected; 
	}

	/// <summary>
	/// The first handler registered for a pid stays; later registrations for the same pid are
	/// ignored.
	/// </summary>
	public void RegisterMessageHandler(int pid, PacketHandle hander)
	{
		if (!MsgHandleDic_.ContainsKey(pid))
		{
			MsgHandleDic_.Add(pid, hander);
		}
	}

	// 转换协议数据为包体
	private void BuildMessage(byte[] buffer, int buffSize, int pid)
	{
		// Shared with PopMessage, which drains this queue from another thread.
		lock (RecvQueueLocker_)
		{
			Packet packet = new Packet();
			packet.pid = pid;
			packet.length = buffSize;
			packet.data = buffer;

			MessageQueue_.Enqueue(packet);
		}
	}

	private void ProcessAsyncSend()
	{
		while (true)
		{
			DoSend();
			Thread.Sleep(20);
		}
	}
	
	/// <summary>
	/// Sends the oldest frame and removes it only after Send reports bytes written. A frame of
	/// 65535 bytes or more is dropped with a log instead.
	/// </summary>
	private void DoSend()
	{
		if (!IsConnected()) {
			return;
		}

		// Only logs; nothing is dropped here.
		if (SendQueue_.Count > 100)
		{
			GameLog.LogError(string.Format( "{0}:{1} 积压的消息包过多！", IPAddr_, Port_));
		}

		try
		{
			lock (SendQueueLocker_)
			{
				if (SendQueue_.Count == 0) {
					return;
				}
				byte[] buffer = SendQueue_.Peek();
				if (buffer.Length >= 65535 || buffer.Length <= 0)
				{
					GameLog.Log("消息包过大！");
					SendQueue_.Dequeue();
					return;
				}
				// Runs inside the lock, so Send and ClearWillSendMessage wait while this blocking
				// socket send is in progress.
				int iRet = NativeSocket_.Send(buffer);
				TotalSendBytes_ += iRet;
				if (iRet > 0)
				{
					SendQueue_.Dequeue();
				}
			}
		}
		catch (Exception ex)
		{
			GameLog.LogError(string.Format( "向{0}:{1}发送数据包异常,msg:{2}!", IPAddr_, Port_, ex.Message));
			// Any send failure closes the connection; the unsent frame stays at the head of the
			// queue.
			DisConnect();
			AddSocketEvent(e_SocketState.SCK_CLOSED);
		}
	}

	/// <summary>
	/// Reads the socket it was started for. Once Connect has closed that socket and put a new one in
	/// its place, the ending read leaves the new one open.
	/// </summary>
	private void ProcessAsyncRecv(object state)
	{
		Socket socket = (Socket)state;
		while (true)
		{
			try
			{
				if (socket.Connected == false)
				{
					socket.Close();
					AddSocketEvent(e_SocketState.SCK_CLOSED);
					break;
				}

				try
				{
					// A new array for each read, because OnReceiveMsg stores the array it is given
					// in MsgBuffer_ without copying it.
					byte[] buffer = new byte[8192];
					int size = socket.Receive(buffer);
					// A zero-byte read means the remote side closed the connection.
					if (size <= 0)
					{
						if (socket == NativeSocket_)
							DisConnect();
						AddSocketEvent(e_SocketState.SCK_CLOSED);
						break;
					}
					if (buffer.Length > 0)
					{
						OnReceiveMsg(buffer, size);
					}
				}
				catch (SocketException e)
				{
					Debug.LogError(e);
					if (socket == NativeSocket_)
						DisConnect();
					AddSocketEvent(e_SocketState.SCK_CLOSED);
					break;
				}
			}
			catch (Exception ex)
			{
				Debug.LogError(ex.Message);
				if (socket == NativeSocket_)
					DisConnect();
				AddSocketEvent(e_SocketState.SCK_CLOSED);
				break;
			}
		}
	}

	public bool IsMaxReconnect()
	{
		if (ReconnectCount_ >= MAXRECONNECTCOUNT)
			return true;
		return false;
	}

	public void ResetReconnectState()
	{
		ReconnectCount_ = 0;
	}

	public void ClearWillSendMessage()
	{
		if (SendQueue_.Count > 0) {
			lock (SendQueueLocker_)
			{
				SendQueue_.Clear();
			}
		}
	}

	public int RecvMessageCount() { return MessageQueue_.Count; }

	/// <summary>
	/// Moves at most count packets, oldest first, into msgQue; with the default 10 and 25 waiting,
	/// 15 stay for the next call.
	/// </summary>
	public bool PopMessage(ref Queue<Packet> msgQue, int count = 10)
	{
		lock (RecvQueueLocker_)
		{
			while (MessageQueue_.Count != 0 && count > 0)
			{
				count--;
				Packet packet = MessageQueue_.Dequeue();
				msgQue.Enqueue(packet);
			}
		}
		return true;
	}

	/// <summary>
	/// Copied into every TcpNetworkEvent so handlers can tell connections apart.
	/// </summary>
	public int ID;
	private Queue<Packet> MessageQueue_;
	private Thread SendThread_;
	private Thread RecvThread_;
	private Socket NativeSocket_;
	/// <summary>
	/// The bytes OnReceiveMsg is splitting: either the received array itself or a new array that
	/// joins the saved partial frame to it.
	/// </summary>
	private byte[] MsgBuffer_;
	private byte[] MsgIncompleteBuffer_; //不完整的消息
	private int TotalSendBytes_;
	private int TotalRecvbytes_;
	private Dictionary<int, PacketHandle> MsgHandleDic_;
	private string IPAddr_;
	private ushort Port_;
	private int ReconnectCount_;
	private bool IsGameLog;
	/// <summary>
	/// Receives each state change as a TcpNetworkEvent; while null, events are discarded.
	/// </summary>
	public Action<TcpNetworkEvent> AddSocketEventHandle;
}
