/*
 * Holds the criteria for selecting order log records, such as time ranges, order ids, instruments,
 * account, name and states; the class only stores them and matches nothing itself.
 */
using ValbeZa.Plugins.Utils;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class OrdersLogFilter
    {
        public DateTimeRange Timestamp { get; set; }

        public DateTimeRange CreatedDt { get; set; }

        public DateTimeRange LastChangeDt { get; set; }

        public List<int> OrderIds { get; set; }

        public List<IInstrument> Instruments { get; set; }

        public IAccount Account { get; set; }

        public string Name { get; set; }

        public List<OrderState> States { get; set; }
    }
}
