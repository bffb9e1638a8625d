/*
 * Builds WCF service clients whose addresses come either from a server host given on the command
 * line or from named client endpoints in the application configuration. It also caches a
 * description of the running client process. Each Create method pairs a new wsHttpEndpoint binding
 * with the address from GetServiceEndpoint, which wraps the Uri resolved by GetServiceEndpointUri.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Web.Configuration;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Servers;
using ValbeZa.Servers.DatafeedsExtentions;
using ValbeZa.Servers.Instruments;
using ValbeZa.Servers.InstrumentsV2;

namespace ValbeZa.Servers
{
    public static class ConnectionsEx
    {
        /// <summary>
        /// Built on the first GetClientInstrumentsVersion call and reused afterwards, so the values
        /// read then stay fixed for the rest of the process.
        /// </summary>
        private static ClientInstrumentsVersion clientInstrumentsVersion;

        public static ValbeZaDatafeedsExtentionsServiceClient CreateDatafeedsExtentionsClient(ICore core)
        {
            return new ValbeZaDatafeedsExtentionsServiceClient(new wsHttpEndpoint(), GetServiceEndpoint(core, ConfigurationStringsEndpoint.DatafeedsExtentions));
        }

        public static ClientInstrumentsVersion GetClientInstrumentsVersion()
        {
            if (clientInstrumentsVersion == null)
            {
                // The UI culture LCID is formatted as uppercase hex and left-padded to four
                // digits, e.g. 1033 becomes "409", then "0409".
                clientInstrumentsVersion = new ClientInstrumentsVersion
                {
                    IsDb64 = ValbeZa.Helper.Constants.DotNet.Is64BitProcess,
                    WindowsLanguageIdHex = ValbeZa.Helper.Constants.DotNet.CurrentUICultureLCID.ToString("X").PadLeft(4, '0'),
                    Revision = BuildInfo.revision,
                    UserDisplayName = WindowsIdentity.GetCurrent().Name,
                    BuildDate = ValbeZa.Helper.Constants.DotNet.ApplicationBuildDate
                };
            }
            return clientInstrumentsVersion;
        }
        public static InstrumentsV2.ValbeZaInstrumentsV2ServiceClient CreateInstrumentsV2Client(ICore core)
        {
            // Uses the same endpoint name as CreateInstrumentsClient, so both clients resolve to
            // one address.
            return new InstrumentsV2.ValbeZaInstrumentsV2ServiceClient(new wsHttpEndpoint(), GetServiceEndpoint(core, ConfigurationStringsEndpoint.InstrumentsName));
        }

        public static ValbeZaInstrumentsServiceClient CreateInstrumentsClient(ICore core)
        {
            return new ValbeZaInstrumentsServiceClient(new wsHttpEndpoint(), GetServiceEndpoint(core, ConfigurationStringsEndpoint.InstrumentsName));
        }

        public static EndpointAddress GetServiceEndpoint(ICore core, string endpointName)
        {
            return new EndpointAddress(GetServiceEndpointUri(core, endpointName));
        }

        private static Uri GetServiceEndpointUri(ICore core, string endpointName)
        {
            // A non-empty server parameter takes precedence over configuration and is put with the
            // endpoint name into the URL template.
            var hostOverride = core.CommandLineArgs.GetParameter(ConfigurationStrings.CommandLineParamValbeZaServer);
            if (!string.IsNullOrEmpty(hostOverride))
            {
                return new Uri(string.Format(ConfigurationStringsEndpoint.UrlSchemaSpecific, hostOverride, endpointName));
            }

            ClientSection clientSection = (ClientSection)WebConfigurationManager.GetSection("system.serviceModel/client");

            ChannelEndpointElement endpoint =
                clientSection.Endpoints.Cast<ChannelEndpointElement>()
                    .FirstOrDefault(c => c.Name == endpointName);

            // Returns null when no configured client endpoint has the given name.
            return endpoint?.Address;
        }
    }
}
