
/*
 * Describes one signal as a JSON-mapped record: time frame, name, description, timestamp, price,
 * direction, background colour and the source that produced it. Each property is bound to an
 * explicit JSON key through JsonProperty, and the direction goes through a custom enum converter.
 * The time frame, timestamp and colour stay strings, so nothing is parsed or validated here.
 * ToString joins name, direction, price and timestamp for display.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public class SignalDesc : ISignalDesc
    {
        private string timeFrame;

        private string name;

        private string description;

        private string timestamp;

        private double price;

        private SignalType direction;

        private string backColor;

        private ISignalSource source;

        /// <summary>
        /// Kept as text rather than an ITimeFrame, so matching it against a chart's time frame is
        /// left to callers.
        /// </summary>
        [JsonProperty("timeFrame")]
        public string TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeFrame;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timeFrame = value;
            }
        }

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

        [JsonProperty("description")]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Stored as received; nothing here parses it into a DateTime or checks its format.
        /// </summary>
        [JsonProperty("timestamp")]
        public string Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timestamp;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timestamp = value;
            }
        }

        [JsonProperty("price")]
        public double Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return price;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                price = value;
            }
        }

        [JsonProperty("direction")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public SignalType Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return direction;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// A colour kept as text; it is not converted to a Color here.
        /// </summary>
        [JsonProperty("backColor")]
        public string BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return backColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                backColor = value;
            }
        }

        /// <summary>
        /// Typed as an interface, so Json.NET needs extra type information or a converter to create
        /// a concrete type such as SignalSource when reading.
        /// </summary>
        [JsonProperty("source")]
        public ISignalSource Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return source;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                source = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Interpolation formats the price with the current culture, so 1.5 can appear as "1.5"
            // or "1,5" depending on the machine.
            return $"{Name} {Direction} {Price} {Timestamp}";
        }
    }
}
