using System.Collections.Generic;
using System.Net;

namespace ValbeZa.Plugins
{
  /// <summary>
  /// Network location details: an IP address plus text fields for place. LatLong is kept as a
  /// string, not as parsed numbers.
  /// </summary>
  public sealed class NetworkLocation
  {
    public IPAddress IP
    {
      get
      {
        return null;
      }
      set
      {
      }
    }
    public string LatLong
    {
      get
      {
        return null;
      }
      set
      {
      }
    }
    public string Country
    {
      get
      {
        return null;
      }
      set
      {
      }
    }
    public string City
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// This computer's address on the internet (IPAddress.None when it is not known).
    /// </summary>
    public IPAddress InternetIp { get; set; }

    public IPAddress[] LocalIps { get; set; }

    public System.Net.NetworkInformation.NetworkInterface ActiveLocalNic { get; set; }

    public System.Net.NetworkInformation.NetworkInterface ActiveInternetNic { get; set; }

    /// <summary>
    /// The internet and local addresses, as a line of the environment description.
    /// </summary>
    public string ToFriendlyString()
    {
      return string.Format("{0} (local {1})", InternetIp, string.Join(", ", (IEnumerable<IPAddress>)LocalIps ?? new IPAddress[0]));
    }

    public override string ToString()
    {
      return null;
    }
  }
}
