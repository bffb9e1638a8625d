using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ValbeZa.Plugins.ValbeZaGlobals
{
    /// <summary>
    /// This computer's IP addresses: those of its host name, and the address it has on the internet
    /// (null when it is not known).
    /// </summary>
    public sealed class HostAddressesResult
    {
        public IPAddress[] LocalIpAddresses { get; set; }

        public IPAddress InternetIpAddress { get; set; }

        /// <summary>
        /// The IPv4 addresses of this computer's host name; no outside service is asked for the
        /// internet address.
        /// </summary>
        public static HostAddressesResult GetHostIpAddresses()
        {
            try
            {
                return new HostAddressesResult
                {
                    LocalIpAddresses = Dns.GetHostAddresses(Dns.GetHostName()).Where(a => a.AddressFamily == AddressFamily.InterNetwork).ToArray()
                };
            }
            catch (Exception)
            {
                return new HostAddressesResult();
            }
        }
    }
}
