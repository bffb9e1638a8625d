/*
 * Makes Newtonsoft.Json write enum values as camel-cased names rather than numbers.
 */
namespace ValbeZa.Plugins.Json
{
    public sealed class StringCamelCaseEnumConverter : Newtonsoft.Json.Converters.StringEnumConverter
    {
        public StringCamelCaseEnumConverter() : base(true)
        {
        }
    }
}
