/*
 * Session open and close events, whose JSON strings keep underscores (SESSION_OPEN, SESSION_CLOSE)
 * that the C# names drop.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SessionEvents
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum SessionEventType
    {
        [EnumMember(Value = "SESSION_OPEN")]
        SessionOpen,
        [EnumMember(Value = "SESSION_CLOSE")]
        SessionClose
    }
}
