using System.Collections.Generic;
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
    /// The effect_buff row of a buff id, or null.
    /// </summary>
    public static EffectBuffData getEffectBuffData(int buffId)
    {
        return TableTool.GetTableDataRow<EffectBuffData>(buffId);
    }

    public static ItemClientData getItemClientData(int id)
    {
        return TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, id);
    }

    /// <summary>
    /// The item rows of the type that the shop sells (item_client is_shop 1).
    /// </summary>
    public static List<ItemData> GetShopItemDataByType(ItemType type)
    {
        return TableTool.GetTableData<ItemData>(TableType.ItemServerData).FindAll(item =>
        {
            ItemClientData client = getItemClientData(item.id);
            return item.type == (int)type && client != null && client.is_shop == 1;
        });
    }

    /// <summary>
    /// The data_config value of the name, or null.
    /// </summary>
    public static string getConstantConfigParam(string name)
    {
        DataConfigData data = TableTool.GetTableDataRow<DataConfigData>(TableType.ConstantData, name);
        return data == null ? null : data.value;
    }
}
