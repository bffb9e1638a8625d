/*
 * Describes one order log entry as a flat set of settable properties: what action was taken and by
 * which initiator, the order's identity, account and instrument, its pricing, quantities, state
 * and timing, and feed messages and extra text. It has no behaviour of its own.
 */
using System;

namespace ValbeZa.Plugins
{
    public class OrdersLogRecord
    {
        public int Id { get; set; }

        public DateTime Timestamp { get; set; }

        public OrdersLogAction OrdersLogAction { get; set; }

        public OrdersLogInitiator OrdersLogInitiator { get; set; }

        public int OrderId { get; set; }

        public IAccount Account { get; set; }

        public string OrderNumber { get; set; }

        public IInstrument Instrument { get; set; }

        /// <summary>
        /// The attribute makes code that reads property types through System.ComponentModel, such
        /// as property grids, convert this interface-typed value with TimeFrames.TimeFrameConverter
        /// rather than the default converter.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(TimeFrames.TimeFrameConverter))]
        public ITimeFrame TimeFrame { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime LastChange { get; set; }

        public double Price { get; set; }

        public TimeInForce Tif { get; set; }

        public int Quantity { get; set; }

        public double StopPrice { get; set; }

        public OrderType Type { get; set; }

        public OrderMode Mode { get; set; }

        public OrderDirection OrderDirection { get; set; }

        public OrderState State { get; set; }

        public int FilledQuantity { get; set; }

        public string Name { get; set; }

        public int EntryOrderId { get; set; }

        public DateTime Gtd { get; set; }

        public double AvgFillPrice { get; set; }

        public string DatafeedMessage { get; set; }

        public bool IsProposal { get; set; }

        public string DatafeedData { get; set; }

        public double Commission { get; set; }

        public bool Automated { get; set; }

        public bool ManuallyConfirmable { get; set; }

        public string FromEntrySignal { get; set; }

        public string AdditionalInfo { get; set; }
    }
}
