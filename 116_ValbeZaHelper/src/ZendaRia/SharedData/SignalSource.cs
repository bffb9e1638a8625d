/*
 * Records where a signal came from: a name, a session and a source type, mapped to the JSON keys
 * "name", "session" and "type". The type uses the same enum converter that SignalDesc uses for
 * Direction, so both enums are written the same way. ToString shows the name followed by the type
 * in parentheses.
 */
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public class SignalSource : ISignalSource
    {
        private string name;

        private string session;

        private SourceType type;

        [JsonProperty("name")]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }

        [JsonProperty("session")]
        public string Session
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return session;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                session = value;
            }
        }

        /// <summary>
        /// Handled by StringCamelCaseEnumConverter, so this enum's JSON form is set by that
        /// converter, as with Direction in SignalDesc.
        /// </summary>
        [JsonProperty("type")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public SourceType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                type = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // With Name "Scanner" the result is "Scanner" followed by the type in parentheses; a
            // null Name gives only a leading space before the parenthesised type.
            return $"{Name} ({Type})";
        }
    }
}
