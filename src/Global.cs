using System.IO;
using Network;

/// <summary>
/// Sends requests to the game server over the game's connection, and looks up what they carry.
/// </summary>
public static class Global
{
    public static void SendData<T>(T msg, TCPGameServerCmds cmd, OnReceiveServerMsgHandler cb)
    {
        SendData(msg, (int)cmd, cb);
    }

    /// <summary>
    /// Sends msg as command cmd; cb, if any, gets the reply.
    /// </summary>
    public static void SendData<T>(T msg, int cmd, OnReceiveServerMsgHandler cb = null)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(stream, msg);
            SocketConnect.Instance.Send(cmd, stream.ToArray(), cb);
        }
    }

    /// <summary>
    /// The value of a data_config row by its name.
    /// </summary>
    public static string getConstantConfigParam(string name)
    {
        return TableTool.GetTableDataRow<DataConfigData>(TableType.ConstantData, name).value;
    }

    /// <summary>
    /// The effect_buff row of a buff id, or null.
    /// </summary>
    public static EffectBuffData getEffectBuffData(int buffId)
    {
        return TableTool.GetTableDataRow<EffectBuffData>(buffId);
    }
}
