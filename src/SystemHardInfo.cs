using System.Net.NetworkInformation;

/// <summary>
/// Finds a local IPv4 address and caches it. It scans every adapter that supports IPv4 and keeps
/// the last IPv4 unicast address it sees.
/// </summary>
public class SystemHardInfo
{
    private static string m_ip = string.Empty;
    public static string GetClientIP()
    {
        // The scan runs only while the cache is empty, so a host with no IPv4 address rescans on
        // every call.
        if (string.IsNullOrEmpty(m_ip))
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                if (adapter.Supports(NetworkInterfaceComponent.IPv4) == true)
                {
                    IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                    UnicastIPAddressInformationCollection uniCast = adapterProperties.UnicastAddresses;
                    if (uniCast.Count > 0)
                    {
                        foreach (UnicastIPAddressInformation uni in uniCast)
                        {
                            if (uni.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                // Later matches overwrite earlier ones, so the last adapter in
                                // enumeration order wins, and that may be the loopback address.
                                m_ip = uni.Address.ToString();
                            }

                        }
                    }
                }
            }
        }
        return m_ip;

    }

}
