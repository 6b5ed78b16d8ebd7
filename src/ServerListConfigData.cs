using System.Xml;

/// <summary>
/// The server-list config that the start fetches from the CDN: download addresses, the client
/// version gate, the update flag and the game server. One element a value under the root.
/// </summary>
public class ServerListConfigData
{
    public string ClientDownLoadAddress;
    public string ObbDownLoadAddress;
    public string ObbDownLoadAddressIp;
    public string ResourceDownLoadAddress;
    public string ResourceDownLoadAddressIp;
    public string minClientVersion;
    public string UpdateFlag;
    public string GameServerIp;
    public int GameServerPort;

    /// <summary>
    /// False when the text is no XML or lacks a value.
    /// </summary>
    public bool InitServerListConfigData(string xml)
    {
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            ClientDownLoadAddress = Value(root, "ClientDownLoadAddress");
            ObbDownLoadAddress = Value(root, "ObbDownLoadAddress");
            ObbDownLoadAddressIp = Value(root, "ObbDownLoadAddressIp");
            ResourceDownLoadAddress = Value(root, "ResourceDownLoadAddress");
            ResourceDownLoadAddressIp = Value(root, "ResourceDownLoadAddressIp");
            minClientVersion = Value(root, "minClientVersion");
            UpdateFlag = Value(root, "UpdateFlag");
            GameServerIp = Value(root, "GameServerIp");
            GameServerPort = int.Parse(Value(root, "GameServerPort"));
            return true;
        }
        catch (XmlException)
        {
            return false;
        }
        catch (System.FormatException)
        {
            return false;
        }
    }

    private static string Value(XmlElement root, string name)
    {
        XmlNode node = root.SelectSingleNode(name);
        if (node == null)
        {
            throw new XmlException("no " + name);
        }
        return node.InnerText.Trim();
    }
}
