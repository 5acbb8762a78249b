using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using pb;
using UnityEngine;
using Xunit;

// The rules signing in rests on: the framing of received bytes into packets, the choice of the
// default game server and the compare of resource versions.
[Collection("PlayerLoop")]
public class LoginRulesTests
{
    static byte[] Frame(int id, params byte[] body)
    {
        return BitConverter.GetBytes(8 + body.Length).Concat(BitConverter.GetBytes(id)).Concat(body).ToArray();
    }

    // Feeds each chunk as one socket read would deliver it: in a bigger buffer, with its length.
    static List<Packet> Receive(TcpNetworkProcessor link, params byte[][] chunks)
    {
        foreach (byte[] chunk in chunks)
        {
            byte[] buffer = Enumerable.Repeat((byte)0xEE, 8192).ToArray();
            chunk.CopyTo(buffer, 0);
            link.OnReceiveMsg(buffer, chunk.Length);
        }
        Queue<Packet> packets = new Queue<Packet>();
        link.PopMessage(ref packets, 100);
        return packets.ToList();
    }

    [Fact]
    public void ReceivedBytesAreSplitIntoWholeFramesAcrossReads()
    {
        TcpNetworkProcessor link = new TcpNetworkProcessor();
        byte[] stream = Frame(10003, 1, 2, 3).Concat(Frame(10018)).Concat(Frame(10024, 4, 5, 6, 7, 8, 9)).Concat(Frame(10017, 10)).ToArray();
        // The first read ends inside the third frame's header, the second inside its body.
        List<Packet> packets = Receive(link, stream.Take(15).ToArray(), stream.Skip(15).Take(8).ToArray(), stream.Skip(23).ToArray());

        Assert.Equal(new[] { 10003, 10018, 10024, 10017 }, packets.Select(p => p.pid));
        Assert.Equal(new[] { 3, 0, 6, 1 }, packets.Select(p => p.length));
        Assert.Equal(new byte[] { 4, 5, 6, 7, 8, 9 }, packets[2].data);
        Assert.Equal(new byte[] { 10 }, packets[3].data);

        // A frame a byte at a time comes out once its last byte is in.
        byte[] frame = Frame(10028, 42, 43);
        Assert.Empty(Receive(link, frame.Take(9).Select(b => new[] { b }).ToArray()));
        Assert.Equal(new byte[] { 42, 43 }, Receive(link, frame.Skip(9).ToArray()).Single().data);

        // A frame cut off by the link's close is not put before the next link's bytes.
        Assert.Empty(Receive(link, frame.Take(5).ToArray()));
        link.DisConnect();
        Assert.Equal(new byte[] { 42, 43 }, Receive(link, frame).Single().data);
    }

    // Connecting again while the first link's read still waits: the read that the close ends leaves
    // the new link open.
    [Fact]
    public void ASecondConnectKeepsTheNewLinkOpen()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
        TcpNetworkProcessor link = new TcpNetworkProcessor();
        link.Connect("127.0.0.1", port);
        using Socket first = listener.AcceptSocket();
        Assert.True(SpinWait.SpinUntil(() => link.SocketState == e_SocketState.SCK_CONNECTED, 5000));
        link.Connect("127.0.0.1", port);
        using Socket second = listener.AcceptSocket();
        second.Send(Frame(10003, 1));
        Queue<Packet> packets = new Queue<Packet>();
        Assert.True(SpinWait.SpinUntil(() => link.PopMessage(ref packets) && packets.Count == 1, 5000));
        Assert.True(link.IsConnected());
        link.DisConnect();
        listener.Stop();
    }

    [Fact]
    public void ACorruptLengthFailsTheReadAfterTheWholeFramesBeforeIt()
    {
        TcpNetworkProcessor link = new TcpNetworkProcessor();
        byte[] first = Frame(10003, 1, 2, 3);
        byte[] corrupt = BitConverter.GetBytes(7).Concat(BitConverter.GetBytes(10017)).Concat(new byte[] { 1, 2, 3 }).ToArray();
        Assert.Empty(Receive(link, first.Take(5).ToArray()));
        Assert.Throws<InvalidDataException>(() => Receive(link, first.Skip(5).Concat(corrupt).ToArray()));

        // The frame before the corrupt one was delivered, nothing after it is kept, and the next
        // read starts afresh.
        Assert.Equal(new[] { 10003, 10024 }, Receive(link, Frame(10024, 5)).Select(p => p.pid));
    }

    static GAS2CServerList.ServerInfo Server(int id)
    {
        return new GAS2CServerList.ServerInfo { ID = id, IP = "127.0.0.1", Port = 18090 + id, Name = "S" + id };
    }

    [Fact]
    public void TheDefaultServerIsTheSavedOneElseTheLowestIdElseTheGatesChoice()
    {
        Play.StartGame("rules-default-server");
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        PlayerLoop.RunFor(0.5f);
        List<GAS2CServerList.ServerInfo> servers = new List<GAS2CServerList.ServerInfo> { Server(7), Server(3), Server(5) };
        LoginManager manager = new LoginManager();

        manager.UpdateServerList(servers);
        Assert.Equal(new[] { 3, 5, 7 }, manager.GetServerList().Select(s => s.ID));
        Assert.Equal(3, manager.GetDefaultServer().ID);

        LocalStorage.Instance.SaveRecord("serverId", "7");
        manager.UpdateServerList(servers);
        Assert.Equal(7, manager.GetDefaultServer().ID);

        // With the picker hidden the gate's allocation is taken; with it shown the player's choice stays.
        manager.OnLoginGateServerSuccess(new GAS2CLoginRet { CurAllocateServerID = 5 });
        Assert.Equal(7, manager.SelGameServerID);
        RuntimeSetting.IsShowServerList = false;
        try
        {
            manager.OnLoginGateServerSuccess(new GAS2CLoginRet { CurAllocateServerID = 5 });
        }
        finally
        {
            RuntimeSetting.IsShowServerList = true;
        }
        Assert.Equal(5, manager.SelGameServerID);
    }

    [Theory]
    [InlineData("1.0.1", "1.0.0", true)]
    [InlineData("1.0.0", "1.0.0", false)]
    [InlineData("1.1.0", "1.0.3", true)]
    public void AResourceVersionIsNewerPartByPart(string remote, string local, bool newer)
    {
        Assert.Equal(newer, GameVersion.Instance.GetCompareGameVersionResult(remote, local));
    }
}
