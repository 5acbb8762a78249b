using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using pb;
using ProtoBuf;

/// <summary>
/// The other side of a PvP battle: a raw protocol client (the game's 8-byte framing with the pb
/// classes) signed in through the gate as a new account of its own.
/// </summary>
public sealed class Rival : IDisposable
{
    readonly TcpClient Game_;
    readonly List<KeyValuePair<MsgDef, byte[]>> Received_ = new List<KeyValuePair<MsgDef, byte[]>>();
    public readonly string OID, Name;

    public Rival(string account)
    {
        Name = account;
        using (TcpClient gate = new TcpClient("127.0.0.1", GameServer.Settings.GetInt("GatePort")))
        {
            Write(gate, MsgDef.C2GASLogin, new C2GASLogin { UDID = account, Platform = PlatformType.UC, PlatformSID = "sid-" + account, Version = GameServer.Config.GameVersion });
            KeyValuePair<MsgDef, byte[]> frame;
            while ((frame = ReadFrame(gate.GetStream())).Key != MsgDef.GAS2CLoginRet)
            {
            }
            GAS2CLoginRet login = Serializer.Deserialize<GAS2CLoginRet>(new MemoryStream(frame.Value));
            OID = login.OID;
            Game_ = new TcpClient("127.0.0.1", GameServer.Settings.GetInt("GamePort"));
            Send(MsgDef.C2GSLogin, new C2GSLogin { OID = login.OID, Key = login.Key, IsNew = true, Name = account, HeadIcon = "icon_touxianga02", Faction = 2 });
        }
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    KeyValuePair<MsgDef, byte[]> frame = ReadFrame(Game_.GetStream());
                    lock (Received_)
                        Received_.Add(frame);
                }
            }
            catch (Exception)
            {
            }
        }) { IsBackground = true }.Start();
        // Signed in once the server has sent the initial data (the game's frames are not run).
        for (int i = 0; i < 500 && Take<GS2CReqInitDataRet>(MsgDef.GS2CReqInitDataRet) == null; i++)
            Thread.Sleep(10);
    }

    public GameServer.Account Account
    {
        get { return GameServer.World.ByOID(OID); }
    }

    public void Send(MsgDef id, object msg)
    {
        Write(Game_, id, msg);
    }

    public void Status(PvpBattleStatus status, PvpBattleMode mode)
    {
        Send(MsgDef.C2GSPvpBattleStatus, new C2GSPvpBattleStatus { PvpStatus = status, BattleMode = mode, Faction = 2 });
    }

    /// <summary>Takes the first message of that id received and not yet taken (matching, if given), else null.</summary>
    public T Take<T>(MsgDef id, Func<T, bool> match = null) where T : class
    {
        lock (Received_)
        {
            for (int i = 0; i < Received_.Count; i++)
            {
                if (Received_[i].Key != id)
                    continue;
                T msg = Serializer.Deserialize<T>(new MemoryStream(Received_[i].Value));
                if (match != null && !match(msg))
                    continue;
                Received_.RemoveAt(i);
                return msg;
            }
        }
        return null;
    }

    /// <summary>Runs the game until this client has a message of that id, and takes it.</summary>
    public T Next<T>(MsgDef id) where T : class
    {
        T msg = null;
        Xunit.Assert.True(Play.Until(() => (msg = Take<T>(id)) != null, 10), Name + " got no " + id);
        return msg;
    }

    /// <summary>The battle status for a camp, taken once it arrives.</summary>
    public bool Got(PvpBattleStatus status, PvpCamp camp)
    {
        return Take<GS2CNotifyPvpBattleStatus>(MsgDef.GS2CNotifyPvpBattleStatus, s => s.PvpStatus == status && s.Camp == camp) != null;
    }

    static void Write(TcpClient client, MsgDef id, object msg)
    {
        MemoryStream body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, msg);
        byte[] frame = new byte[8 + body.Length];
        BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes((int)id).CopyTo(frame, 4);
        body.ToArray().CopyTo(frame, 8);
        client.GetStream().Write(frame, 0, frame.Length);
    }

    static KeyValuePair<MsgDef, byte[]> ReadFrame(NetworkStream stream)
    {
        byte[] header = ReadExactly(stream, 8);
        return new KeyValuePair<MsgDef, byte[]>((MsgDef)BitConverter.ToInt32(header, 4), ReadExactly(stream, BitConverter.ToInt32(header, 0) - 8));
    }

    static byte[] ReadExactly(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        for (int read = 0, n; read < count; read += n)
        {
            if ((n = stream.Read(buffer, read, count - read)) <= 0)
                throw new EndOfStreamException();
        }
        return buffer;
    }

    public void Dispose()
    {
        Game_.Close();
    }
}
