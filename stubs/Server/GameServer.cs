// Stand-in for the game server, on 127.0.0.1: answers each command the client sends with the
// response message its handler reads, built from the request and the seed state in seed/. Frames
// as the client's Network.SocketConnect: int32 big-endian length of the rest, int32 cmd, int32
// serial, int32 errorCode, protobuf body. One log line a frame: "<- NAME #serial fields",
// "-> NAME #serial err=N fields", "=> NAME fields" for a push.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LitJson;
using Network;

public partial class GameServer
{
    /// <summary>
    /// What a handler answers: the reply message (or an error code), then the pushes to send.
    /// </summary>
    public class Reply
    {
        public object Message;
        public int Error;
        public List<KeyValuePair<TcpServerGameCmds, object>> Pushes = new List<KeyValuePair<TcpServerGameCmds, object>>();
    }

    class Command
    {
        public Type Request;
        public Func<object, Reply> Handle;
    }

    readonly TcpListener listener;
    readonly Action<string> log;
    readonly Dictionary<int, Command> commands = new Dictionary<int, Command>();
    readonly object stateLock = new object();

    /// <summary>
    /// The seed state (seed/player.json), changed by the commands.
    /// </summary>
    public readonly JsonData Seed;

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public GameServer(int port, string seedFolder, Action<string> log)
    {
        this.log = log;
        Seed = JsonMapper.ToObject(File.ReadAllText(Path.Combine(seedFolder, "player.json")));
        listener = new TcpListener(IPAddress.Loopback, port);
        On<request.LoginReq>(TCPGameServerCmds.LOGIN, Login);
        On<request.ItemReq>(TCPGameServerCmds.QUEUE_CANCEL, req => new Reply());
        RegisterQueues();
        RegisterAlliance();
        RegisterWorld();
        RegisterChat();
        RegisterProfile();
    }

    void On<T>(TCPGameServerCmds cmd, Func<T, Reply> handle)
    {
        commands[(int)cmd] = new Command { Request = typeof(T), Handle = req => handle((T)req) };
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Stop(); }

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new BinaryReader(stream);
            try
            {
                while (true)
                {
                    int length = ReadInt(reader), cmd = ReadInt(reader), serial = ReadInt(reader);
                    ReadInt(reader);
                    byte[] body = reader.ReadBytes(length - 12);
                    lock (stateLock) Answer(stream, cmd, serial, body);
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
        }
    }

    void Answer(Stream stream, int cmd, int serial, byte[] body)
    {
        string name = Enum.IsDefined(typeof(TCPGameServerCmds), cmd) ? ((TCPGameServerCmds)cmd).ToString() : null;
        Command command;
        if (name == null || !commands.TryGetValue(cmd, out command))
        {
            log("<- cmd " + (name ?? cmd.ToString()) + " #" + serial + " unhandled");
            return;
        }
        object request = ProtoBuf.Serializer.NonGeneric.Deserialize(command.Request, new MemoryStream(body));
        log("<- " + name + " #" + serial + Fields(request, ""));
        Reply reply = command.Handle(request);
        log("-> " + name + " #" + serial + " err=" + reply.Error + (reply.Error == 0 ? Fields(reply.Message, "") : ""));
        Write(stream, cmd, serial, reply.Error, reply.Error == 0 ? reply.Message : null);
        foreach (var push in reply.Pushes)
        {
            log("=> " + push.Key + Fields(push.Value, ""));
            Write(stream, (int)push.Key, 0, 0, push.Value);
        }
    }

    static void Write(Stream stream, int cmd, int serial, int error, object message)
    {
        var body = new MemoryStream();
        if (message != null) ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
        var frame = new MemoryStream();
        foreach (int value in new[] { 12 + (int)body.Length, cmd, serial, error })
            frame.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
        body.WriteTo(frame);
        frame.WriteTo(stream);
    }

    static int ReadInt(BinaryReader reader)
    {
        byte[] b = reader.ReadBytes(4);
        if (b.Length < 4) throw new EndOfStreamException();
        return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
    }

    /// <summary>
    /// " name=value" for each field of a message in tag order; a nested message's fields as
    /// "name.field=value", a list as its count.
    /// </summary>
    public static string Fields(object message, string prefix)
    {
        if (message == null) return "";
        var members = message.GetType().GetProperties()
            .Select(p => new { p, tag = p.GetCustomAttribute<ProtoBuf.ProtoMemberAttribute>() })
            .Where(m => m.tag != null).OrderBy(m => m.tag.Tag);
        string text = "";
        foreach (var m in members)
        {
            object value = m.p.GetValue(message, null);
            if (value is IList list) text += " " + prefix + m.p.Name + "=" + list.Count;
            else if (value != null && value.GetType().GetCustomAttribute<ProtoBuf.ProtoContractAttribute>() != null) text += Fields(value, prefix + m.p.Name + ".");
            else text += " " + prefix + m.p.Name + "=" + (value is bool b ? (b ? "true" : "false") : value);
        }
        return text;
    }

    Reply Login(request.LoginReq req)
    {
        var resp = new response.LoginResponse
        {
            uid = (long)Seed["uid"],
            serverLine = (int)Seed["serverLine"],
            x = (int)Seed["x"],
            y = (int)Seed["y"],
            gold = (long)Seed["gold"],
            isFirstJoinAlliance = (bool)Seed["isFirstJoinAlliance"],
            serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
        };
        foreach (JsonData item in Seed["items"]) resp.items.Add(new common.ItemSpec { itemId = (int)item["itemId"], itemCount = (int)item["itemCount"] });
        foreach (JsonData building in Seed["buildings"]) resp.buildings.Add(new response.UserBuilding { buildId = (int)building["buildId"], level = (int)building["level"], state = (int)building["state"] });
        var reply = new Reply { Message = resp };
        AddCity(resp, reply);
        LoginChat(resp);
        LoginAlliance(resp, reply);
        AddHeroes(resp);
        LoginProfile(resp);
        return reply;
    }
}
