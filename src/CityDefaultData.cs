/*
 * Holds a city_default row's id and carries it between an XML node (Init), a binary buffer
 * (ToBytes and FromBytes) and the table's key (GetKey).
 */
using System.Xml;
using System.IO;

/// <summary>
/// Row of the city_default table; no code reads its columns beyond the key.
/// </summary>
public class CityDefaultData : CommonObject, ITableBase
{
	public CityDefaultData()
	{
	}

	public int id { get; private set; }

	public byte[] ToBytes()
	{
		byte[] buffer;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				// The buffer is exactly four bytes, the id as a little-endian Int32, which
				// FromBytes reads back.
				bw.Write(id);
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}

	public void FromBytes(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				br.Close();
			}
		}
	}

	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
	}

	public object GetKey()
	{
		return id;
	}
}
