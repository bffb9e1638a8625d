// Stand-in for the xAPI wrapper's records (075 XTB): 075 only keeps them, so they carry the raw JSON record.
using Newtonsoft.Json.Linq;

namespace xAPI.Records
{
    public class SymbolRecord
    {
        public JObject Json { get; set; }
    }

    public class TradingHoursRecord
    {
        public JObject Json { get; set; }
    }
}
