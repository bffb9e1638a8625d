/*
 * Holds one recovered order with the symbol it came in under, the candidate instruments and the
 * instrument it is resolved to, plus the user's choice and cancel flag. The read-only Input
 * properties show the order's own fields to the grid and give null or default(DateTime) when there
 * is no order. HasSameContract compares two items first by their own contract fields and then by
 * the resolved instruments' expiry, exchange and name.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class ResolveOrderInstrumentItem
    {
        public RecoveredOrder Order { get; set; }
        public string Symbol { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public String Exchange { get; set; }
        public String Expiration { get; set; }
        public List<IInstrument> InstrumentCandidates { get; set; }
        public IInstrument ResolvedInstrument { get; set; }
        public object Tag { get; set; }

        /// <summary>The instrument the user picked for the order; the resolved one until then.</summary>
        public IInstrument OutputInstrument { get; set; }
        /// <summary>Set when the user cancels the order instead of mapping it.</summary>
        public bool OutputIsCancelled { get; set; }

        /// <summary>The instrument the order stands on now.</summary>
        public IInstrument Instrument => ResolvedInstrument;

        // The order's own values as the grid shows them.
        public string AccountName => Order?.Account;
        /// <summary>
        /// No order, or no creation time, gives DateTime.MinValue.
        /// </summary>
        public DateTime ArrivalTimeUtc => Order?.CreationTime ?? default(DateTime);
        /// <summary>
        /// An explicit symbol wins; only a null symbol falls back to the order's raw symbol.
        /// </summary>
        public string InputSymbol => Symbol ?? Order?.RawSymbol;
        public IInstrument InputInstrument => Order?.Instrument;
        public OrderType? InputType => Order?.Type;
        public string InputSignalName => Order?.Name;
        public int? InputQty => Order?.Quantity;
        public double? InputPrice => Order?.Price;
        public OrderState? InputStatus => Order?.State;
        public string InputReason => Order?.DatafeedMessage;
        public string InputOrderNumber => Order?.OrderNumber;
        public DateTime InputOrderTimeUtc => Order?.LastChange ?? default(DateTime);
        public OrderDirection? InputSide => Order?.OrderDirection;
        /// <summary>
        /// The order state, followed by filled and total quantity once anything has filled. For
        /// example, 3 filled of 10 appends " 3/10", while 0 filled shows the state alone.
        /// </summary>
        public string InputDisplayStatus => Order == null ? null : Order.State + (Order.FilledQuantity > 0 ? " " + Order.FilledQuantity + "/" + Order.Quantity : "");
        /// <summary>
        /// Quantity not yet filled. For example, 10 ordered with 3 filled gives 7.
        /// </summary>
        public int? InputBalToOpen => Order == null ? (int?)null : Order.Quantity - Order.FilledQuantity;

        public ResolveOrderInstrumentItem(string symbol, RecoveredOrder order, IEnumerable<IInstrument> instruments)
        {
            this.Symbol = symbol;
            this.Order = order;
            // The candidates are copied into a new list, so later changes to the source do not
            // show up here; a null sequence throws.
            this.InstrumentCandidates = new List<IInstrument>(instruments);
        }

        /// <summary>Whether this item contrete instrument specification is the same as other</summary>
        public bool HasSameContract(ResolveOrderInstrumentItem other)
        {
            // All four of the item's own fields must match exactly. Strings are compared with
            // ordinal equality.
            if (this.Exchange != other.Exchange || this.Expiration != other.Expiration || this.InstrumentType != other.InstrumentType || this.Symbol != other.Symbol)
                return false;

            // Two unresolved items match. If only one is resolved, they differ. If both are
            // resolved, expiry text, exchange text and name must all match ordinally, and two
            // instruments without an expiry both give null and count as equal.
            return (this.ResolvedInstrument == null && other.ResolvedInstrument == null) ||
                (this.ResolvedInstrument != null && other.ResolvedInstrument != null &&
                  0 == String.Compare(ExpirationOf(this.ResolvedInstrument), ExpirationOf(other.ResolvedInstrument), StringComparison.Ordinal) &&
                  0 == String.Compare(this.ResolvedInstrument.Exchange.ToString(), other.ResolvedInstrument.Exchange.ToString(), StringComparison.Ordinal) &&
                  0 == String.Compare(this.ResolvedInstrument.Name, other.ResolvedInstrument.Name, StringComparison.Ordinal));
        }

        /// <summary>An instrument's expiry as text (year, month, day); null when it has none.</summary>
        private static string ExpirationOf(IInstrument instrument)
        {
            // An expiry of default(DateTime) means none. Otherwise the eight-digit year-month-day
            // form is culture-independent, so the ordinal comparison is stable.
            return instrument.Expiry == default(DateTime) ? null : instrument.Expiry.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
