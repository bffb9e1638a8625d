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

    public override string ToString()
    {
      return null;
    }
  }
}
