/*
 * Carries a license status that JSON stores under "setupState" as a camel-case enum string.
 * GetMetaTags returns a new empty list on every call, whatever shared data is passed, null
 * included.
 */
using System.Collections.Generic;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia;
using Licensing;
using Newtonsoft.Json;

namespace SetupStateSharing
{
    internal class MetaTagSharedData
    {
        private LicenseStatus _setupState;

        [JsonProperty("setupState")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public LicenseStatus SetupState
        {
            get { return _setupState; }
            set { _setupState = value; }
        }

        public List<MetaTag> GetMetaTags(ISharedData sharedData)
        {
            return new List<MetaTag>();
        }
    }
}
