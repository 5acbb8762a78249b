using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using pb;
using ProtoBuf;
using UnityEngine;
using Xunit;

/// <summary>What the friend and rank tests share: a player past the tutorial, tips and list rows.</summary>
public static class Social
{
    /// <summary>
    /// To the home screen as a player who has finished the tutorial (whose guide would otherwise
    /// take the screen): the account is opened on the server, guides done, before the game signs
    /// in as it ("sid-" + account is the UC stand-in's session id) and creates its role.
    /// </summary>
    public static void ToHomePastTutorial(string account)
    {
        Play.StartServer();
        lock (GameServer.World.Lock)
            GameServer.World.NewAccount("sid-" + account).GuideFinished = int.MaxValue;
        Play.ToHome(account);
    }

    /// <summary>Runs the game until a floating tip (or any label) shows the text.</summary>
    public static bool Shows(string text)
    {
        return Play.Until(() => Play.Show().Contains("[\"" + text + "\"]"), 10);
    }

    /// <summary>The text `show` gives the label at a terminal path, null if it shows none.</summary>
    public static string Text(string path)
    {
        foreach (string line in Play.Show().Split('\n'))
            if (line.StartsWith(path + "  [\"") && line.EndsWith("\"]"))
                return line.Substring(path.Length + 4, line.Length - path.Length - 6);
        return null;
    }

    /// <summary>The terminal path of the active row of a list whose label at labelPath reads text, null if none.</summary>
    public static string Row(string list, string rowName, string labelPath, string text)
    {
        GameObject container = GameObject.Find(list);
        int n = 0;
        for (int i = 0; container != null && i < container.transform.childCount; i++)
        {
            Transform row = container.transform.GetChild(i);
            if (row.name != rowName || !row.gameObject.activeSelf)
                continue;
            n++;
            if (row.Find(labelPath).GetComponent<UILabel>().text == text)
                return list + "/" + rowName + (n > 1 ? "#" + n : "");
        }
        return null;
    }
}

/// <summary>
/// The other player of a test: a role made on the in-process server and signed in to its game
/// port by a bare client speaking the game's framing (int32 length with the header, int32
/// message id, protobuf body).
/// </summary>
public sealed class Rival : IDisposable
{
    public readonly string OID, Name;
    readonly TcpClient Tcp_;
    readonly List<KeyValuePair<MsgDef, byte[]>> Received_ = new List<KeyValuePair<MsgDef, byte[]>>();

    public Rival(string name)
    {
        Name = name;
        lock (GameServer.World.Lock)
        {
            GameServer.Account account = GameServer.World.NewAccount("sid-" + name);
            GameServer.World.CreateRole(account, name, "icon_touxianga04", 2);
            account.Key = name;
            OID = account.OID;
        }
        Tcp_ = new TcpClient("127.0.0.1", GameServer.Settings.GetInt("GamePort"));
        new Thread(Read) { IsBackground = true }.Start();
        Send(MsgDef.C2GSLogin, new C2GSLogin { OID = OID, Key = name });
        Next<GS2CReqInitDataRet>(MsgDef.GS2CReqInitDataRet);
    }

    public void Send(MsgDef id, object msg)
    {
        MemoryStream body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, msg);
        byte[] frame = new byte[8 + body.Length];
        BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes((int)id).CopyTo(frame, 4);
        body.ToArray().CopyTo(frame, 8);
        Tcp_.GetStream().Write(frame, 0, frame.Length);
    }

    void Read()
    {
        try
        {
            BinaryReader reader = new BinaryReader(Tcp_.GetStream());
            while (true)
            {
                int length = reader.ReadInt32();
                MsgDef id = (MsgDef)reader.ReadInt32();
                byte[] body = reader.ReadBytes(length - 8);
                lock (Received_)
                    Received_.Add(new KeyValuePair<MsgDef, byte[]>(id, body));
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>Runs the game until this client has a message of that id; takes it and those before it.</summary>
    public T Next<T>(MsgDef id)
    {
        int index = -1;
        Assert.True(Play.Until(() => { lock (Received_) return (index = Received_.FindIndex(m => m.Key == id)) >= 0; }, 10), Name + " got no " + id);
        lock (Received_)
        {
            byte[] body = Received_[index].Value;
            Received_.RemoveRange(0, index + 1);
            return Serializer.Deserialize<T>(new MemoryStream(body));
        }
    }

    public void Dispose()
    {
        Tcp_.Close();
    }
}
