// Stand-in for the publisher's servers: the TCP listeners and the packet framing the game's
// TcpNetworkProcessor uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
    /// <summary>
    /// One client link. A frame is an int32 total length (header included) and an int32 message
    /// id, both in BitConverter's byte order as the client writes them, then the protobuf body.
    /// </summary>
    public class Session
    {
        public readonly string Kind;
        public Account Account;
        public bool Closed;
        readonly TcpClient Client_;
        readonly NetworkStream Stream_;

        public Session(string kind, TcpClient client)
        {
            Kind = kind;
            Client_ = client;
            Client_.NoDelay = true;
            Stream_ = client.GetStream();
        }

        public void Send(MsgDef id, object msg)
        {
            if (Closed)
                return;
            MemoryStream body = new MemoryStream();
            Serializer.NonGeneric.Serialize(body, msg);
            byte[] frame = new byte[8 + body.Length];
            BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
            BitConverter.GetBytes((int)id).CopyTo(frame, 4);
            body.ToArray().CopyTo(frame, 8);
            if (id != MsgDef.GS2CHeartTickRet)
                Console.WriteLine("[{0}] {1} -> {2}", Kind, Account != null ? Account.Name ?? Account.Sid : "-", id);
            try
            {
                lock (Stream_)
                    Stream_.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            Closed = true;
            Client_.Close();
        }

        /// <summary>
        /// Reads frames until the link ends; each one is handled under the world lock. A frame
        /// whose length is below the header size ends the link. The handler gets a null body once
        /// the link is closed.
        /// </summary>
        public void Receive(Action<Session, int, byte[]> handler)
        {
            byte[] header = new byte[8];
            try
            {
                while (ReadExactly(header))
                {
                    int length = BitConverter.ToInt32(header, 0);
                    int id = BitConverter.ToInt32(header, 4);
                    if (length < 8)
                        break;
                    byte[] body = new byte[length - 8];
                    if (!ReadExactly(body))
                        break;
                    if (handler != null)
                    {
                        lock (World.Lock)
                            handler(this, id, body);
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException))
                    Console.WriteLine("[{0}] error: {1}", Kind, e);
            }
            Close();
            if (handler != null)
            {
                lock (World.Lock)
                    handler(this, 0, null);
            }
        }

        bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = Stream_.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }
    }

    /// <summary>
    /// Message handlers by id; each body is read as the pb class its handler names.
    /// </summary>
    public class Handlers
    {
        readonly Dictionary<int, Action<Session, MemoryStream>> Map_ = new Dictionary<int, Action<Session, MemoryStream>>();

        public void On<T>(MsgDef id, Action<Session, T> handler)
        {
            Map_[(int)id] = (session, stream) => handler(session, Serializer.Deserialize<T>(stream));
        }

        public void Dispatch(Session session, int id, byte[] body)
        {
            Action<Session, MemoryStream> handler;
            if (!Map_.TryGetValue(id, out handler))
            {
                Console.WriteLine("[{0}] unhandled message {1}", session.Kind, (MsgDef)id);
                return;
            }
            if (id != (int)MsgDef.C2GSHeartTick)
                Console.WriteLine("[{0}] {1} <- {2}", session.Kind, session.Account != null ? session.Account.Name ?? session.Account.Sid : "-", (MsgDef)id);
            handler(session, new MemoryStream(body));
        }
    }

    /// <summary>
    /// Accepts links on 127.0.0.1 and runs each on its own thread. A null handler reads and drops
    /// every frame (the log server link, on which the game sends nothing).
    /// </summary>
    public class Listener
    {
        readonly TcpListener Tcp_;
        readonly List<Session> Sessions_ = new List<Session>();

        public Listener(string kind, int port, Action<Session, int, byte[]> handler)
        {
            Tcp_ = new TcpListener(IPAddress.Loopback, port);
            Tcp_.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Session session = new Session(kind, Tcp_.AcceptTcpClient());
                        lock (Sessions_)
                            Sessions_.Add(session);
                        Thread receive = new Thread(() =>
                        {
                            session.Receive(handler);
                            lock (Sessions_)
                                Sessions_.Remove(session);
                        });
                        receive.IsBackground = true;
                        receive.Start();
                    }
                }
                catch (SocketException)
                {
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            Tcp_.Stop();
            lock (Sessions_)
            {
                foreach (Session session in Sessions_)
                    session.Close();
                Sessions_.Clear();
            }
        }
    }
}
