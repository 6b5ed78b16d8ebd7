/*
 * Holds one battle configuration row: ids, exp and limit numbers, plus several raw strings such as
 * key_black_hero, black_hero, soldiers and trap that stay unparsed here. Init fills the fields
 * from XML attributes, ToBytes writes them as a flat binary record, FromBytes reads them back, and
 * GetKey returns id. Because the class derives from CommonObject, helpers can attach derived
 * values to a row, such as the main hero id that TableHelper parses out of key_black_hero.
 */
using System.IO;
using System.Xml;

public class BattleConfigData : CommonObject , ITableBase
{
    public int id
    {
        get;
        private set;
    }

            public string name
    {
        get;
        private set;
    }

            public int dialogue_id
    {
        get;
        private set;
    }

            /// <summary>
            /// Raw hero spec in id|level|quality form, which TableHelper splits; "1001|5|3" gives
            /// hero 1001 at level 5 and quality 3.
            /// </summary>
            public string key_black_hero
    {
        get;
        private set;
    }

            public string black_hero
    {
        get;
        private set;
    }

            public string soldiers
    {
        get;
        private set;
    }

            public string trap
    {
        get;
        private set;
    }

            public int wall_hp
    {
        get;
        private set;
    }

            public string advise
    {
        get;
        private set;
    }

            public int power_limit
    {
        get;
        private set;
    }

            public int lord_exp
    {
        get;
        private set;
    }

            public int hero_exp
    {
        get;
        private set;
    }


    /// <summary>
    /// The write order here is the binary layout: ints take four bytes, and strings take a length
    /// prefix plus UTF-8 bytes. Adding or moving a field means changing FromBytes the same way, or
    /// every later field is read from the wrong offset.
    /// </summary>
    public byte[] ToBytes()
    {
        byte[] buffer;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
            
                            bw.Write(id);
                            bw.Write(name);
                            bw.Write(dialogue_id);
                            bw.Write(key_black_hero);
                            bw.Write(black_hero);
                            bw.Write(soldiers);
                            bw.Write(trap);
                            bw.Write(wall_hp);
                            bw.Write(advise);
                            bw.Write(power_limit);
                            bw.Write(lord_exp);
                            bw.Write(hero_exp);
                            // Closing the writer flushes it into the memory stream. ToArray still
                            // works on the closed MemoryStream, so the copy is taken after this
                            // block.
                            bw.Close();
            }
            buffer = memoryStream.ToArray();
        }
        return buffer;
    }

    /// <summary>
    /// Mirrors ToBytes field by field. A record written before a field change, or one cut short,
    /// throws or reads into the wrong fields.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (BinaryReader br = new BinaryReader(memoryStream))
            {
            
                            id = br.ReadInt32();
                            name = br.ReadString();
                            dialogue_id = br.ReadInt32();
                            key_black_hero = br.ReadString();
                            black_hero = br.ReadString();
                            soldiers = br.ReadString();
                            trap = br.ReadString();
                            wall_hp = br.ReadInt32();
                            advise = br.ReadString();
                            power_limit = br.ReadInt32();
                            lord_exp = br.ReadInt32();
                            hero_exp = br.ReadInt32();
                            br.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        
     id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        
     name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
        
     dialogue_id = ClientDataExtHelper.TryParseInt(node.Attributes["dialogue_id"]);
        
     key_black_hero = ClientDataExtHelper.TryParseString(node.Attributes["key_black_hero"]);
        
     black_hero = ClientDataExtHelper.TryParseString(node.Attributes["black_hero"]);
        
     soldiers = ClientDataExtHelper.TryParseString(node.Attributes["soldiers"]);
        
     trap = ClientDataExtHelper.TryParseString(node.Attributes["trap"]);
        
     wall_hp = ClientDataExtHelper.TryParseInt(node.Attributes["wall_hp"]);
        
     advise = ClientDataExtHelper.TryParseString(node.Attributes["advise"]);
        
     power_limit = ClientDataExtHelper.TryParseInt(node.Attributes["power_limit"]);
        
     lord_exp = ClientDataExtHelper.TryParseInt(node.Attributes["lord_exp"]);
        
     hero_exp = ClientDataExtHelper.TryParseInt(node.Attributes["hero_exp"]);
    }

    public object GetKey()
    {
        return id;
    }
}
