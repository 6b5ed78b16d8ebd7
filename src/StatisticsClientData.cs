/*
 * Holds one row of a statistics table made only of int columns. Init loads it from XML, FromBytes
 * loads it from the fixed-size form ToBytes writes, and it is keyed by id.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

public class StatisticsClientData : ITableBase
{   
    #region members
    public int id { get; private set; }
    public int type { get; private set; }
    public int effect { get; private set; }
    public int order { get; private set; }
    public int lordEffect { get; private set; }
    #endregion
    #region methods
    /// <summary>
    /// Every property is an int, so the output is always 5 × 4 = 20 bytes: id, type, effect, order
    /// and lordEffect, each little-endian.
    /// </summary>
    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(this.id);
                writer.Write(this.type);
                writer.Write(this.effect);
                writer.Write(this.order);
                writer.Write(this.lordEffect);
                writer.Close();
            }
            bytes = stream.ToArray();
        }
        return bytes;
    }
    /// <summary>
    /// Needs at least 20 bytes; fewer throws EndOfStreamException after partly assigning, and more
    /// are ignored. Because all fields share one type, swapping two Read lines would not fail but
    /// would silently exchange their values.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream stream = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(stream))
            {
                this.id = reader.ReadInt32();
                this.type = reader.ReadInt32();
                this.effect = reader.ReadInt32();
                this.order = reader.ReadInt32();
                this.lordEffect = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    /// <summary>
    /// Each attribute is looked up by its exact, case-sensitive name and parsed with
    /// ClientDataExtHelper.TryParseInt.
    /// </summary>
    public void Init(XmlNode node)
    {
        id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
        effect = ClientDataExtHelper.TryParseInt(node.Attributes["effect"]);
        order = ClientDataExtHelper.TryParseInt(node.Attributes["order"]);
        lordEffect = ClientDataExtHelper.TryParseInt(node.Attributes["lordEffect"]);
    }
    public object GetKey()
    {
        return this.id;
    }
    #endregion
}
