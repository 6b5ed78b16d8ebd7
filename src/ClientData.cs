#pragma warning disable 1591
/// <summary>
/// Each int is stored as four bytes, and each string as a length prefix followed by UTF-8 bytes.
/// </summary>
public class TrophieData : CommonObject, ITableBase
{
    //勋章
	//数据

    public TrophieData()
    {
    }

    #region ITableBase 成员

    public int id { get; private set; }
    public int level { get; private set; }
    public string attr_1 { get; private set; }
    public string attr_2 { get; private set; }
    public string need_material { get; private set; }
    public int need_silver { get; private set; }
    #endregion

    public byte[] ToBytes()
    {
        byte[] buffer;
        using (var ms = new System.IO.MemoryStream())
        {
            using (var writer = new System.IO.BinaryWriter(ms))
            {
                // Worked size: id 1, level 2, the three strings "a", "b" and "c", and need_silver
                // 100 give 4 + 4 + 2 + 2 + 2 + 4 = 18 bytes. Each one-character string takes one
                // length byte plus one data byte.
                writer.Write(id);
                writer.Write(level);
                // BinaryWriter.Write(string) throws ArgumentNullException on null, so every string
                // property must be set before ToBytes is called.
                writer.Write(attr_1);
                writer.Write(attr_2);
                writer.Write(need_material);
                writer.Write(need_silver);
                // Closing flushes the writer so all bytes are in ms before ToArray runs. It also
                // closes ms, and MemoryStream.ToArray still works after that.
                writer.Close();
            }

            // ToArray copies only the written length, not the stream's spare capacity.
            buffer = ms.ToArray();
        }
        return buffer;
    }

    /// <summary>
    /// Reads mirror ToBytes exactly. A buffer that is too short throws EndOfStreamException, and a
    /// buffer with another field layout is misread without any error.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (var ms = new System.IO.MemoryStream(buffer))
        {
            using (var reader = new System.IO.BinaryReader(ms))
            {
                id = reader.ReadInt32();
                level = reader.ReadInt32();
                attr_1 = reader.ReadString();
                attr_2 = reader.ReadString();
                need_material = reader.ReadString();
                need_silver = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(System.Xml.XmlNode node)
    {
        // node.Attributes[name] returns null when the attribute is absent, and the null is passed
        // on to the TryParse helper.
        id = node.Attributes["id"].TryParseInt();
        level = node.Attributes["level"].TryParseInt();
        attr_1 = node.Attributes["attr_1"].TryParseString();
        attr_2 = node.Attributes["attr_2"].TryParseString();
        need_material = node.Attributes["need_material"].TryParseString();
        need_silver = node.Attributes["need_silver"].TryParseInt();
    }

    /// <summary>
    /// The id is boxed on each call, so compare keys with Equals rather than ==.
    /// </summary>
    public object GetKey()
    {
        return id;
    }
}

/// <summary>
/// Unlike the other rows here, this one does not derive from CommonObject. It holds nineteen fields
/// that mix ints and strings.
/// </summary>
public class TutorialData : ITableBase
{
    //引导
	public TutorialData()
    {
    }

    #region ITableBase 成员

    public int id { get; private set; }
    public int tutorialID { get; private set; }
    public string TriggerCondition { get; private set; }
    public int condition_type { get; private set; }
    public int next { get; private set; }
    public int m_type { get; private set; }
    public string m_armName { get; private set; }
    public int m_uiIndex { get; private set; }
    public int m_width { get; private set; }
    public int m_height { get; private set; }
    public int offsetx { get; private set; }
    public int offsety { get; private set; }
    public int m_pointAngle { get; private set; }
    public int buttonIndex { get; private set; }
    public string leadFrameContent { get; private set; }
    public string frameContentPos { get; private set; }
    public string version { get; private set; }
    public string Sound { get; private set; }
    public string Effect { get; private set; }
    #endregion

    public byte[] ToBytes()
    {
        byte[] buffer;
        using (var ms = new System.IO.MemoryStream())
        {
            using (var writer = new System.IO.BinaryWriter(ms))
            {
                // This write order defines the binary layout. Because it interleaves strings and
                // ints, FromBytes must follow it field by field.
                writer.Write(id);
                writer.Write(tutorialID);
                writer.Write(TriggerCondition);
                writer.Write(condition_type);
                writer.Write(next);
                writer.Write(m_type);
                writer.Write(m_armName);
                writer.Write(m_uiIndex);
                writer.Write(m_width);
                writer.Write(m_height);
                writer.Write(offsetx);
                writer.Write(offsety);
                writer.Write(m_pointAngle);
                writer.Write(buttonIndex);
                writer.Write(leadFrameContent);
                writer.Write(frameContentPos);
                writer.Write(version);
                writer.Write(Sound);
                writer.Write(Effect);
                writer.Close();
            }

            buffer = ms.ToArray();
        }
        return buffer;
    }

    public void FromBytes(byte[] buffer)
    {
        using (var ms = new System.IO.MemoryStream(buffer))
        {
            using (var reader = new System.IO.BinaryReader(ms))
            {
                // Swapping two adjacent Int32 reads, such as next and m_type, would exchange their
                // values without any error, since nothing marks where one field ends.
                id = reader.ReadInt32();
                tutorialID = reader.ReadInt32();
                TriggerCondition = reader.ReadString();
                condition_type = reader.ReadInt32();
                next = reader.ReadInt32();
                m_type = reader.ReadInt32();
                m_armName = reader.ReadString();
                m_uiIndex = reader.ReadInt32();
                m_width = reader.ReadInt32();
                m_height = reader.ReadInt32();
                offsetx = reader.ReadInt32();
                offsety = reader.ReadInt32();
                m_pointAngle = reader.ReadInt32();
                buttonIndex = reader.ReadInt32();
                leadFrameContent = reader.ReadString();
                frameContentPos = reader.ReadString();
                version = reader.ReadString();
                Sound = reader.ReadString();
                Effect = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(System.Xml.XmlNode node)
    {
        id = node.Attributes["id"].TryParseInt();
        tutorialID = node.Attributes["tutorialID"].TryParseInt();
        // This string attribute is read through .Value. A missing attribute makes the indexer
        // return null and this access throws NullReferenceException, while the int fields go
        // through TryParseInt.
        TriggerCondition = node.Attributes["TriggerCondition"].Value;
        condition_type = node.Attributes["condition_type"].TryParseInt();
        next = node.Attributes["next"].TryParseInt();
        m_type = node.Attributes["m_type"].TryParseInt();
        m_armName = node.Attributes["m_armName"].Value;
        m_uiIndex = node.Attributes["m_uiIndex"].TryParseInt();
        m_width = node.Attributes["m_width"].TryParseInt();
        m_height = node.Attributes["m_height"].TryParseInt();
        offsetx = node.Attributes["offsetx"].TryParseInt();
        offsety = node.Attributes["offsety"].TryParseInt();
        m_pointAngle = node.Attributes["m_pointAngle"].TryParseInt();
        buttonIndex = node.Attributes["buttonIndex"].TryParseInt();
        // leadFrameContent, frameContentPos, version, Sound and Effect are also read through
        // .Value, so the XML node must carry each of them.
        leadFrameContent = node.Attributes["leadFrameContent"].Value;
        frameContentPos = node.Attributes["frameContentPos"].Value;
        version = node.Attributes["version"].Value;
        Sound = node.Attributes["Sound"].Value;
        Effect = node.Attributes["Effect"].Value;
    }

    public object GetKey()
    {
        return id;
    }
}

public class VipBuffData : CommonObject, ITableBase
{
    //VIP奖励
    public VipBuffData()
    {
    }

    #region ITableBase 成员

    public int id { get; private set; }
    public int vip_level { get; private set; }
    public int buff { get; private set; }
    public int buff_para { get; private set; }
    public int order { get; private set; }
    public string name { get; private set; }
    #endregion

    public byte[] ToBytes()
    {
        byte[] buffer;
        using (var ms = new System.IO.MemoryStream())
        {
            using (var writer = new System.IO.BinaryWriter(ms))
            {
                // Five ints come first, then the single string. An empty name still writes one
                // zero length byte, so the smallest buffer is 5 * 4 + 1 = 21 bytes.
                writer.Write(id);
                writer.Write(vip_level);
                writer.Write(buff);
                writer.Write(buff_para);
                writer.Write(order);
                writer.Write(name);
                writer.Close();
            }

            buffer = ms.ToArray();
        }
        return buffer;
    }

    public void FromBytes(byte[] buffer)
    {
        using (var ms = new System.IO.MemoryStream(buffer))
        {
            using (var reader = new System.IO.BinaryReader(ms))
            {
                id = reader.ReadInt32();
                vip_level = reader.ReadInt32();
                buff = reader.ReadInt32();
                buff_para = reader.ReadInt32();
                order = reader.ReadInt32();
                // name is read last because ToBytes places the only string after all the ints.
                name = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(System.Xml.XmlNode node)
    {
        id = node.Attributes["id"].TryParseInt();
        vip_level = node.Attributes["vip_level"].TryParseInt();
        buff = node.Attributes["buff"].TryParseInt();
        buff_para = node.Attributes["buff_para"].TryParseInt();
        order = node.Attributes["order"].TryParseInt();
        name = node.Attributes["name"].TryParseString();
    }

    public object GetKey()
    {
        return id;
    }
}

public class VipExpData : CommonObject, ITableBase
{
    //VIP经验数值
    public VipExpData()
    {
    }

    #region ITableBase 成员

    public int id { get; private set; }
    /// <summary>
    /// base_points is text, not a number, so in the binary layout it is a length-prefixed string
    /// between id and add_points.
    /// </summary>
    public string base_points { get; private set; }
    public int add_points { get; private set; }
    public int points_needed { get; private set; }
    #endregion

    public byte[] ToBytes()
    {
        byte[] buffer;
        using (var ms = new System.IO.MemoryStream())
        {
            using (var writer = new System.IO.BinaryWriter(ms))
            {
                writer.Write(id);
                writer.Write(base_points);
                writer.Write(add_points);
                writer.Write(points_needed);
                writer.Close();
            }

            buffer = ms.ToArray();
        }
        return buffer;
    }

    public void FromBytes(byte[] buffer)
    {
        using (var ms = new System.IO.MemoryStream(buffer))
        {
            using (var reader = new System.IO.BinaryReader(ms))
            {
                id = reader.ReadInt32();
                // Must stay ReadString at the second position; reading an Int32 here would take
                // the length byte and the start of the text as a number.
                base_points = reader.ReadString();
                add_points = reader.ReadInt32();
                points_needed = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(System.Xml.XmlNode node)
    {
        id = node.Attributes["id"].TryParseInt();
        // base_points is the only attribute of this row that goes through TryParseString.
        base_points = node.Attributes["base_points"].TryParseString();
        add_points = node.Attributes["add_points"].TryParseInt();
        points_needed = node.Attributes["points_needed"].TryParseInt();
    }

    public object GetKey()
    {
        return id;
    }
}

public class WonderData : CommonObject, ITableBase
{
    //不思议遗迹

	public WonderData()
    {
    }

    #region ITableBase 成员

    public int id { get; private set; }
    public int type { get; private set; }
    public string position { get; private set; }
    public string buff { get; private set; }
    public string para { get; private set; }
    public string name { get; private set; }
    public string art { get; private set; }
    #endregion

    public byte[] ToBytes()
    {
        byte[] buffer;
        using (var ms = new System.IO.MemoryStream())
        {
            using (var writer = new System.IO.BinaryWriter(ms))
            {
                // Two ints are followed by five strings; with every string empty, the buffer is 8
                // + 5 = 13 bytes.
                writer.Write(id);
                writer.Write(type);
                writer.Write(position);
                writer.Write(buff);
                writer.Write(para);
                writer.Write(name);
                writer.Write(art);
                writer.Close();
            }

            buffer = ms.ToArray();
        }
        return buffer;
    }

    public void FromBytes(byte[] buffer)
    {
        using (var ms = new System.IO.MemoryStream(buffer))
        {
            using (var reader = new System.IO.BinaryReader(ms))
            {
                // type is the only Int32 after id; every later field is a string.
                id = reader.ReadInt32();
                type = reader.ReadInt32();
                position = reader.ReadString();
                buff = reader.ReadString();
                para = reader.ReadString();
                name = reader.ReadString();
                art = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(System.Xml.XmlNode node)
    {
        id = node.Attributes["id"].TryParseInt();
        type = node.Attributes["type"].TryParseInt();
        position = node.Attributes["position"].TryParseString();
        buff = node.Attributes["buff"].TryParseString();
        para = node.Attributes["para"].TryParseString();
        name = node.Attributes["name"].TryParseString();
        art = node.Attributes["art"].TryParseString();
    }

    public object GetKey()
    {
        return id;
    }
}
