/*
 * Tests the client's socket layer: a full login against the in-process game server, and frame
 * handling against a raw TcpListener that the test drives by hand. Frame builds a reply in the
 * layout the client reads, and Body encodes a message with protobuf-net to serve as a reply body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Network;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    readonly List<string> serverLog = new List<string>();

    // An error reply shows its error_code row's text.
    public NetworkTests()
    {
        GameFiles.LoadTables();
    }

    static void Login(int port)
    {
        Frames.EnsureUI();
        // Points the client at the server's loopback port before logging in.
        GlobalData.m_serverListConfig = new ServerListConfigData { GameServerIp = "127.0.0.1", GameServerPort = port };
        LoginManager.Instance.Login();
    }

    [Fact]
    public void LoginKeepsThePlayersData()
    {
        GameServer server = Frames.StartServer(serverLog);
        try
        {
            // A known device id and cleared user info make the wait below end only on this login's
            // reply.
            GlobalData.DeviceID = "device-test";
            GlobalData.m_userInfo = null;
            Login(server.Port);
            Assert.True(Frames.Until(() => GlobalData.m_userInfo != null));
            Assert.Equal(10001, GlobalData.m_userInfo.userID);
            Assert.Equal(1, GlobalData.RoleData.ServerLine);
            Assert.Equal(200, GlobalData.RoleData.X);
            Assert.Equal(400, GlobalData.RoleData.Y);
            Assert.Equal(500, GlobalData.Resource.gold);
            Assert.True(Data.DataManager.Manager.Alliance.IsFirst);
            Assert.False(SaveDataManager.IsFirstLogin());
            // The server clock taken from the login stays within two seconds of local UTC.
            Assert.InRange(GlobalData.GetServerTimeSecond() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -2, 2);
            // #1 is the request serial; the two sends below get #2 and #3.
            Assert.Contains("<- LOGIN #1 deviceId=device-test", serverLog);
            Assert.Contains(serverLog, l => l.StartsWith("-> LOGIN #1 err=0 isFirstJoinAlliance=true queues=3 uid=10001 serverLine=1 x=200 y=400 gold=500"));

            // The int form without a handler: the reply is dropped.
            var cancel = new request.ItemReq { item = new common.ItemSpec { itemId = 3001 } };
            Global.SendData<request.ItemReq>(cancel, 111);
            // An unknown command is logged and not answered.
            bool answered = false;
            Global.SendData(new request.ItemReq(), 999, e => answered = true);
            // Half a second lets both sends reach the server before its log is read.
            Frames.Run(0.5f);
            Assert.Contains(serverLog, l => l.StartsWith("<- QUEUE_CANCEL #2 item.itemId=3001"));
            Assert.Contains("<- cmd 999 #3 unhandled", serverLog);
            Assert.False(answered);
        }
        finally
        {
            server.Stop();
        }
    }

    /// <summary>
    /// A server of the test's own that answers the client's frames as the test writes them.
    /// </summary>
    static byte[] Frame(int cmd, int serial, int error, byte[] body)
    {
        var frame = new MemoryStream();
        // Header of four big-endian ints: length, command, serial and error. The length counts the
        // other three ints (12 bytes) plus the body, but not itself. An empty body with command
        // 300 gives a 16-byte frame whose length field holds 12.
        foreach (int value in new[] { 12 + body.Length, cmd, serial, error })
            frame.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
        frame.Write(body, 0, body.Length);
        return frame.ToArray();
    }

    static byte[] Body(object message)
    {
        var stream = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
        return stream.ToArray();
    }

    [Fact]
    public void FramesReachTheirOwnHandlersWhateverTheReadsCutThem()
    {
        Frames.EnsureUI();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var client = new SocketConnect();
        // The listener bound to port 0, so the client connects to whatever port it was given.
        Assert.True(client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
        SocketConnect.Instance = client;
        // Poll runs as a coroutine on the UI manager, so replies are read only while frames run.
        UIManager.Instance.DoCoroutine(client.Poll());
        using (Socket server = listener.AcceptSocket())
        {
            var replies = new Dictionary<string, SocketConnectEventArgs>();
            // The three requests take serials 1, 2 and 3 in send order, and each reply is stored
            // under its own name.
            Global.SendData(new request.ItemReq(), 300, e => replies["first"] = e);
            Global.SendData(new request.ItemReq(), 301, e => replies["second"] = e);
            Global.SendData(new request.ItemReq(), 302, e => replies["third"] = e);
            var pushes = new List<string>();
            // Collects log messages; the unmatched push is expected to show up there.
            Application.LogCallback onLog = (text, stack, type) => pushes.Add(text);
            Application.logMessageReceived += onLog;
            try
            {
                // Serial 2 is answered first; serial 1 comes in two pieces, the second piece in one
                // read with an error reply to serial 3 and a push.
                server.Send(Frame(301, 2, 0, Body(new common.ItemSpec { itemId = 2 })));
                byte[] first = Frame(300, 1, 0, new byte[0]);
                // Sends only 7 of serial 1's 16 bytes, which is less than the header, so no reply
                // can be handed on for it yet.
                server.Send(first.Take(7).ToArray());
                Frames.Run(0.2f);
                Assert.Equal(new[] { "second" }, replies.Keys);
                // The remaining 9 bytes of serial 1, then an error reply to serial 3 and a push
                // with serial 0, all in one send.
                server.Send(first.Skip(7).Concat(Frame(302, 3, 1001, new byte[0])).Concat(Frame(1999, 0, 0, new byte[0])).ToArray());
                Assert.True(Frames.Until(() => replies.Count == 3));
            }
            finally
            {
                Application.logMessageReceived -= onLog;
            }

            Assert.Equal(2, DataHelper.BytesToObject<common.ItemSpec>(replies["second"].bytesData, 0, replies["second"].bytesSize).itemId);
            Assert.Equal(0, replies["first"].ErrorCode);
            // A success with no body gives an empty array, and decoding zero bytes still yields an
            // object.
            Assert.Empty(replies["first"].bytesData);
            Assert.NotNull(DataHelper.BytesToObject<common.ItemSpec>(replies["first"].bytesData, 0, 0));
            Assert.Equal(1001, replies["third"].ErrorCode);
            // An error reply carries no body at all: the data is null, the size is 0, and decoding
            // gives null.
            Assert.Null(replies["third"].bytesData);
            Assert.Equal(0, replies["third"].bytesSize);
            Assert.Null(DataHelper.BytesToObject<common.ItemSpec>(replies["third"].bytesData, 0, replies["third"].bytesSize));
            // Command 1999 with serial 0 matches no request and is logged as an unhandled push.
            Assert.Contains("unhandled push 1999", pushes);
        }
        listener.Stop();
    }

    [Fact]
    public void UndecodableBodyGivesNull()
    {
        byte[] garbage = { 0x08, 0xFF, 0xFF, 0xFF };
        // Bytes that protobuf cannot decode give null rather than an exception.
        Assert.Null(DataHelper.BytesToObject<common.ItemSpec>(garbage, 0, garbage.Length));
    }
}
