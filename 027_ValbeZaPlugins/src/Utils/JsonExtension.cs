using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// JSON serialization helpers for what the program publishes.
    /// </summary>
    public static class JsonExtension
    {
        /// <summary>
        /// Writes only the properties named, so a published object keeps to the fields its type
        /// lists. The instrument and core are those of the post the object is written for.
        /// </summary>
        public class LimitPropsContractResolver : DefaultContractResolver
        {
            private readonly HashSet<string> _props;

            public IInstrument Instrument { get; }

            public ICore Core { get; }

            public LimitPropsContractResolver(string[] props, IInstrument instrument, ICore core)
            {
                _props = new HashSet<string>(props);
                Instrument = instrument;
                Core = core;
            }

            protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, memberSerialization)
                    .Where(p => _props.Contains(p.UnderlyingName)).ToList();
            }
        }
    }
}
