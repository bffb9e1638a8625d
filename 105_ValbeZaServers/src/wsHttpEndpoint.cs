using System.ServiceModel;

namespace ValbeZa.Servers
{
    /// <summary>
    /// The binding of the vendor's web services: WS-HTTP without message security, large messages allowed.
    /// </summary>
    public class wsHttpEndpoint : WSHttpBinding
    {
        public wsHttpEndpoint() : base(SecurityMode.None)
        {
            MaxReceivedMessageSize = int.MaxValue;
            ReaderQuotas.MaxArrayLength = int.MaxValue;
            ReaderQuotas.MaxStringContentLength = int.MaxValue;
        }
    }
}
