/*
 * Shape of a single option quote. It has a string symbol and double values for strike, last, bid,
 * ask, change and open_interest. The property names are lowercase with underscores.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ValbeZa.Tradier.Commands.DTOs
{
    public class OptionDTO
    {
        public string symbol { get; set; }
        public double strike { get; set; }
        public double last { get; set; }
        public double bid { get; set; }
        public double ask { get; set; }
        public double change { get; set; }
        public double open_interest { get; set; }
    }
}
