using System.Linq;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public class DeviceManager : Singleton<DeviceManager>
{
    /// <summary>
    /// The device's IPv4 address, or the loopback address when it has none.
    /// </summary>
    public string GetIp()
    {
        try
        {
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            if (address != null)
            {
                return address.ToString();
            }
        }
        catch (SocketException)
        {
        }
        return IPAddress.Loopback.ToString();
    }
}
