using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.TradingManager
{
    /// <summary>
    /// The orders log: each submit, replace and cancel of an order, and each change its broker reports, is kept
    /// as a snapshot of the order for the session and written as a line of the day's OrdersLog_yyyyMMdd.csv in
    /// the user's Logs directory (a header of the record's property names, en-US values, as the orders log
    /// analyzer reads it).
    /// </summary>
    public partial class TradingManager
    {
        private static readonly CultureInfo OrdersLogCulture = new CultureInfo("en-US");
        private readonly List<OrdersLogRecord> _ordersLog = new List<OrdersLogRecord>();
        private int _lastOrdersLogId;

        public IEnumerable<OrdersLogRecord> GetOrdersLog(OrdersLogFilter filter)
        {
            lock (_ordersLog)
                return _ordersLog.Where(r => filter == null || IsMatch(r, filter)).ToList();
        }

        private void AddOrdersLogRecord(Order order, OrdersLogAction action, bool byUser)
        {
            AddOrdersLogRecord(order, action, byUser ? OrdersLogInitiator.User : OrdersLogInitiator.Application);
        }

        private void AddOrdersLogRecord(Order order, OrdersLogAction action, OrdersLogInitiator initiator)
        {
            var record = new OrdersLogRecord
            {
                Timestamp = DateTime.Now,
                OrdersLogAction = action,
                OrdersLogInitiator = initiator,
                OrderId = order.Id,
                Account = order.Account,
                OrderNumber = order.OrderNumber,
                Instrument = order.Instrument,
                TimeFrame = order.TimeFrame,
                CreationTime = order.CreationTime,
                LastChange = order.LastChange,
                Price = order.Price,
                Tif = order.Tif,
                Quantity = order.Quantity,
                StopPrice = order.StopPrice,
                Type = order.Type,
                Mode = order.Mode,
                OrderDirection = order.OrderDirection,
                State = order.State,
                FilledQuantity = order.FilledQuantity,
                Name = order.Name,
                EntryOrderId = order.EntryOrder?.Id ?? 0,
                Gtd = order.Gtd,
                AvgFillPrice = order.AvgFillPrice,
                DatafeedMessage = order.DatafeedMessage,
                IsProposal = order.IsProposal,
                DatafeedData = order.DatafeedData,
                Commission = order.Commission,
                Automated = order.IsAutomated,
                ManuallyConfirmable = order.IsManuallyConfirmable,
                FromEntrySignal = order.FromEntrySignal,
            };
            lock (_ordersLog)
            {
                record.Id = ++_lastOrdersLogId;
                _ordersLog.Add(record);
                WriteOrdersLogRecord(record);
            }
        }

        private void WriteOrdersLogRecord(OrdersLogRecord record)
        {
            var directory = Core?.GetLogsDirectory();
            if (string.IsNullOrEmpty(directory))
                return;
            var properties = typeof(OrdersLogRecord).GetProperties();
            var file = Path.Combine(directory, "OrdersLog_" + record.Timestamp.ToString("yyyyMMdd") + ".csv");
            var lines = new List<string>();
            if (!File.Exists(file))
                lines.Add(string.Join(",", properties.Select(p => p.Name)));
            lines.Add(string.Join(",", properties.Select(p => ToCsvField(p.GetValue(record)))));
            Directory.CreateDirectory(directory);
            File.AppendAllLines(file, lines);
        }

        private static string ToCsvField(object value)
        {
            string text;
            if (value is DateTime)
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", OrdersLogCulture);
            else if (value is IInstrument)
                text = ((IInstrument)value).Symbol;
            else if (value is IAccount)
                text = ((IAccount)value).Name;
            else
                text = Convert.ToString(value, OrdersLogCulture) ?? "";
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private static bool IsMatch(OrdersLogRecord record, OrdersLogFilter filter)
        {
            return IsInRange(filter.Timestamp, record.Timestamp) && IsInRange(filter.CreatedDt, record.CreationTime) &&
                IsInRange(filter.LastChangeDt, record.LastChange) &&
                (filter.OrderIds == null || filter.OrderIds.Contains(record.OrderId)) &&
                (filter.Instruments == null || filter.Instruments.Contains(record.Instrument)) &&
                (filter.Account == null || Equals(filter.Account, record.Account)) &&
                (string.IsNullOrEmpty(filter.Name) || filter.Name == record.Name) &&
                (filter.States == null || filter.States.Contains(record.State));
        }

        private static bool IsInRange(DateTimeRange range, DateTime time)
        {
            return range == null || time >= range.Begin && time < range.End;
        }
    }
}
