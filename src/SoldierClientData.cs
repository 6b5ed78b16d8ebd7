/*
 * Holds one row of a soldier table and moves it between three forms: an XML element read by Init,
 * a byte array written by ToBytes, and that array read back by FromBytes. Numeric columns are
 * parsed through ClientDataExtHelper, while most text columns are read straight from the
 * attribute's Value. The byte layout is purely positional, so the writer and reader must keep
 * identical order and types. GetKey exposes id as the lookup key.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

/// <summary>
/// All properties have private setters; Init and FromBytes are the shown members that assign them.
/// </summary>
public class SoldierClientData : ITableBase
{   
    #region members
    public int id { get; private set; }
    public string name { get; private set; }
    public int type { get; private set; }
    public int tier { get; private set; }
    public string icon { get; private set; }
    public int attack_star { get; private set; }
    public int defend_star { get; private set; }
    public int health_star { get; private set; }
    public int speed_star { get; private set; }
    public string strong { get; private set; }
    public string weak { get; private set; }
    public string model { get; private set; }
    public float atk_speed { get; private set; }
    public float legion_speed { get; private set; }
    public float unit_speed { get; private set; }
    public float legion_range { get; private set; }
    public float unit_range { get; private set; }
    public int bullet_on { get; private set; }
    public int legion_num { get; private set; }
    public float attackInterval { get; private set; }
    public string effectPrefab { get; private set; }
    public string hitEffect { get; private set; }
    public float effectDelay { get; private set; }
    public string corpPrefab { get; private set; }
    public float speedRotio { get; private set; }
    public int moveType { get; private set; }
    /// <summary>
    /// speed is an int while atk_speed, legion_speed and unit_speed are floats. Changing a
    /// property's type silently switches which Write overload ToBytes picks, but FromBytes names
    /// its Read method explicitly and must be changed by hand. An int read as a float keeps the
    /// byte count but reinterprets the bits.
    /// </summary>
    public int speed { get; private set; }
    public int load { get; private set; }
    public int upkeep { get; private set; }
    public int power { get; private set; }
    public int food { get; private set; }
    public int stone { get; private set; }
    public int wood { get; private set; }
    public int iron { get; private set; }
    public int silver { get; private set; }
    public int heal_food { get; private set; }
    public int heal_stone { get; private set; }
    public int heal_wood { get; private set; }
    public int heal_iron { get; private set; }
    public int heal_silver { get; private set; }
    public int time_train { get; private set; }
    public int time_heal { get; private set; }
    public int science { get; private set; }
    public int posPriority { get; private set; }
    #endregion
    #region methods
    /// <summary>
    /// Serializes in declaration order: four little-endian bytes per int or float, and per string a
    /// length prefix plus UTF-8 bytes. Worked size: id, name, type and tier with a six-character
    /// ASCII name take 4 + (1 + 6) + 4 + 4 = 19 bytes, since lengths under 128 need one prefix
    /// byte. Any null string property makes BinaryWriter throw ArgumentNullException.
    /// </summary>
    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(this.id);
                writer.Write(this.name);
                writer.Write(this.type);
                writer.Write(this.tier);
                writer.Write(this.icon);
                writer.Write(this.attack_star);
                writer.Write(this.defend_star);
                writer.Write(this.health_star);
                writer.Write(this.speed_star);
                writer.Write(this.strong);
                writer.Write(this.weak);
                writer.Write(this.model);
                writer.Write(this.atk_speed);
                writer.Write(this.legion_speed);
                writer.Write(this.unit_speed);
                writer.Write(this.legion_range);
                writer.Write(this.unit_range);
                writer.Write(this.bullet_on);
                writer.Write(this.legion_num);
                writer.Write(this.attackInterval);
                writer.Write(this.effectPrefab);
                writer.Write(this.hitEffect);
                writer.Write(this.effectDelay);
                writer.Write(this.corpPrefab);
                writer.Write(this.speedRotio);
                writer.Write(this.moveType);
                writer.Write(this.speed);
                writer.Write(this.load);
                writer.Write(this.upkeep);
                writer.Write(this.power);
                writer.Write(this.food);
                writer.Write(this.stone);
                writer.Write(this.wood);
                writer.Write(this.iron);
                writer.Write(this.silver);
                writer.Write(this.heal_food);
                writer.Write(this.heal_stone);
                writer.Write(this.heal_wood);
                writer.Write(this.heal_iron);
                writer.Write(this.heal_silver);
                writer.Write(this.time_train);
                writer.Write(this.time_heal);
                writer.Write(this.science);
                writer.Write(this.posPriority);
                // Close flushes into the MemoryStream before ToArray copies it out, and ToArray
                // still works after the stream is closed.
                writer.Close();
            }
            bytes = stream.ToArray();
        }
        return bytes;
    }
    /// <summary>
    /// Mirrors ToBytes read for read; each ReadInt32, ReadSingle and ReadString must match the
    /// overload ToBytes used at that position. A truncated buffer throws EndOfStreamException after
    /// assigning the fields before the break. Extra trailing bytes are left unread.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream stream = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(stream))
            {
                this.id = reader.ReadInt32();
                this.name = reader.ReadString();
                this.type = reader.ReadInt32();
                this.tier = reader.ReadInt32();
                this.icon = reader.ReadString();
                this.attack_star = reader.ReadInt32();
                this.defend_star = reader.ReadInt32();
                this.health_star = reader.ReadInt32();
                this.speed_star = reader.ReadInt32();
                this.strong = reader.ReadString();
                this.weak = reader.ReadString();
                this.model = reader.ReadString();
                this.atk_speed = reader.ReadSingle();
                this.legion_speed = reader.ReadSingle();
                this.unit_speed = reader.ReadSingle();
                this.legion_range = reader.ReadSingle();
                this.unit_range = reader.ReadSingle();
                this.bullet_on = reader.ReadInt32();
                this.legion_num = reader.ReadInt32();
                this.attackInterval = reader.ReadSingle();
                this.effectPrefab = reader.ReadString();
                this.hitEffect = reader.ReadString();
                this.effectDelay = reader.ReadSingle();
                this.corpPrefab = reader.ReadString();
                this.speedRotio = reader.ReadSingle();
                this.moveType = reader.ReadInt32();
                this.speed = reader.ReadInt32();
                this.load = reader.ReadInt32();
                this.upkeep = reader.ReadInt32();
                this.power = reader.ReadInt32();
                this.food = reader.ReadInt32();
                this.stone = reader.ReadInt32();
                this.wood = reader.ReadInt32();
                this.iron = reader.ReadInt32();
                this.silver = reader.ReadInt32();
                this.heal_food = reader.ReadInt32();
                this.heal_stone = reader.ReadInt32();
                this.heal_wood = reader.ReadInt32();
                this.heal_iron = reader.ReadInt32();
                this.heal_silver = reader.ReadInt32();
                this.time_train = reader.ReadInt32();
                this.time_heal = reader.ReadInt32();
                this.science = reader.ReadInt32();
                this.posPriority = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    /// <summary>
    /// Numeric columns go through ClientDataExtHelper, which decides how absent or bad values are
    /// treated. The text columns name, icon, strong, weak, model, effectPrefab, hitEffect and
    /// corpPrefab read .Value directly instead. XmlAttributeCollection's indexer returns null for
    /// an absent attribute, so each of these must exist on the element. Otherwise Init throws
    /// NullReferenceException and leaves only the earlier properties assigned.
    /// </summary>
    public void Init(XmlNode node)
    {
        // Attribute names are matched case-sensitively, so each key string must match the XML
        // exactly; renaming a property does not change the attribute it is read from.
        id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        name = node.Attributes["name"].Value;
        type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
        tier = ClientDataExtHelper.TryParseInt(node.Attributes["tier"]);
        icon = node.Attributes["icon"].Value;
        attack_star = ClientDataExtHelper.TryParseInt(node.Attributes["attack_star"]);
        defend_star = ClientDataExtHelper.TryParseInt(node.Attributes["defend_star"]);
        health_star = ClientDataExtHelper.TryParseInt(node.Attributes["health_star"]);
        speed_star = ClientDataExtHelper.TryParseInt(node.Attributes["speed_star"]);
        strong = node.Attributes["strong"].Value;
        weak = node.Attributes["weak"].Value;
        model = node.Attributes["model"].Value;
        atk_speed = ClientDataExtHelper.TryParseFloat(node.Attributes["atk_speed"]);
        legion_speed = ClientDataExtHelper.TryParseFloat(node.Attributes["legion_speed"]);
        unit_speed = ClientDataExtHelper.TryParseFloat(node.Attributes["unit_speed"]);
        legion_range = ClientDataExtHelper.TryParseFloat(node.Attributes["legion_range"]);
        unit_range = ClientDataExtHelper.TryParseFloat(node.Attributes["unit_range"]);
        bullet_on = ClientDataExtHelper.TryParseInt(node.Attributes["bullet_on"]);
        legion_num = ClientDataExtHelper.TryParseInt(node.Attributes["legion_num"]);
        attackInterval = ClientDataExtHelper.TryParseFloat(node.Attributes["attackInterval"]);
        effectPrefab = node.Attributes["effectPrefab"].Value;
        hitEffect = node.Attributes["hitEffect"].Value;
        effectDelay = ClientDataExtHelper.TryParseFloat(node.Attributes["effectDelay"]);
        corpPrefab = node.Attributes["corpPrefab"].Value;
        speedRotio = ClientDataExtHelper.TryParseFloat(node.Attributes["speedRotio"]);
        moveType = ClientDataExtHelper.TryParseInt(node.Attributes["moveType"]);
        speed = ClientDataExtHelper.TryParseInt(node.Attributes["speed"]);
        load = ClientDataExtHelper.TryParseInt(node.Attributes["load"]);
        upkeep = ClientDataExtHelper.TryParseInt(node.Attributes["upkeep"]);
        power = ClientDataExtHelper.TryParseInt(node.Attributes["power"]);
        food = ClientDataExtHelper.TryParseInt(node.Attributes["food"]);
        stone = ClientDataExtHelper.TryParseInt(node.Attributes["stone"]);
        wood = ClientDataExtHelper.TryParseInt(node.Attributes["wood"]);
        iron = ClientDataExtHelper.TryParseInt(node.Attributes["iron"]);
        silver = ClientDataExtHelper.TryParseInt(node.Attributes["silver"]);
        heal_food = ClientDataExtHelper.TryParseInt(node.Attributes["heal_food"]);
        heal_stone = ClientDataExtHelper.TryParseInt(node.Attributes["heal_stone"]);
        heal_wood = ClientDataExtHelper.TryParseInt(node.Attributes["heal_wood"]);
        heal_iron = ClientDataExtHelper.TryParseInt(node.Attributes["heal_iron"]);
        heal_silver = ClientDataExtHelper.TryParseInt(node.Attributes["heal_silver"]);
        time_train = ClientDataExtHelper.TryParseInt(node.Attributes["time_train"]);
        time_heal = ClientDataExtHelper.TryParseInt(node.Attributes["time_heal"]);
        science = ClientDataExtHelper.TryParseInt(node.Attributes["science"]);
        posPriority = ClientDataExtHelper.TryParseInt(node.Attributes["posPriority"]);
    }
    /// <summary>
    /// Returns id as a boxed int. Boxed ints compare equal by value through Equals but not through
    /// reference ==.
    /// </summary>
    public object GetKey()
    {
        return this.id;
    }
    #endregion
}
