/*
 * Tracks, for one account at a time, the most recent warning read for each order, and appends
 * those warnings to the account's warnings file as one JSON object per line. ReadOrderLastWarning
 * takes the last line of that file and records it against an order. SaveWarningToFile writes the
 * recorded warnings and drops them from memory. Both methods first call GetOrderLastWarnings,
 * which discards the in-memory list whenever the account name or connection name differs from the
 * last account seen.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.TradingManager
{
    public class TradingWarningWorker
    {
        private ICore core;

        /// <summary>
        /// Pairs of order id and last warning; a null warning marks an order that has been seen
        /// once but has nothing kept to save yet.
        /// </summary>
        private List<Tuple<int, OrderWarning>> orderLastWarnings;
        private IAccount lastReadAccount;


        public TradingWarningWorker(ICore core)
        {
            this.core = core;
        }

        /// <summary>
        /// With allOrderId, writes the kept warning for each listed order; without it, writes only
        /// the warning for tradingOrder. Orders with no entry or a null warning are skipped. Each
        /// written entry is removed, so a second save writes nothing until a new warning is read.
        /// </summary>
        public void SaveWarningToFile(ITradingOrder tradingOrder, IEnumerable<int> allOrderId = null)
        {
            GetOrderLastWarnings(tradingOrder.Account);
            var warningsFilePath = GetWarningsFilePath(tradingOrder.Account);
            if (!File.Exists(warningsFilePath))
            {
                // File.Create returns an open stream, and disposing it at once leaves an empty
                // file that the Append open below can use.
                using (File.Create(warningsFilePath))
                {
                    //Wait until the file is created.
                }
            }

            using (var warningsFile = File.Open(warningsFilePath, FileMode.Append, FileAccess.Write))
            {
                lock (orderLastWarnings)
                {
                    if (allOrderId != null)
                    {
                        foreach (var orderId in allOrderId)
                        {
                            var findOrderData = orderLastWarnings.LastOrDefault(x => x.Item1.Equals(orderId));
                            if (findOrderData == null) continue;

                            //Order yeni olusuyor olabilir.Order yeni olustugunda ilk warningi okumuyorum.
                            //Bu nedenle Saving isleminde bunu kontrol ediyorum.
                            if (findOrderData.Item2 == null || !orderLastWarnings.Any(x => x.Item1.Equals(orderId))) continue;

                            // Writes UTF-8 without a byte-order mark. leaveOpen is true, so
                            // disposing the writer flushes the line but keeps warningsFile open
                            // for the next order.
                            using (var warningsFileWriter = new StreamWriter(warningsFile, new UTF8Encoding(false), 1024, true))
                            {
                                var jsonSerializer = JsonSerializer.CreateDefault();
                                jsonSerializer.Serialize(warningsFileWriter, findOrderData.Item2);
                                warningsFileWriter.WriteLine();
                                orderLastWarnings.RemoveAll(x => x.Item1.Equals(orderId));
                            }
                        }
                    }
                    else
                    {
                        var findOrderData = orderLastWarnings.LastOrDefault(x => x.Item1.Equals(tradingOrder.Id));
                        if (findOrderData == null || findOrderData.Item2 == null)
                        {
                            return;
                        }

                        using (var warningsFileWriter = new StreamWriter(warningsFile, new UTF8Encoding(false), 1024, true))
                        {
                            var jsonSerializer = JsonSerializer.CreateDefault();
                            jsonSerializer.Serialize(warningsFileWriter, findOrderData.Item2);
                            warningsFileWriter.WriteLine();
                            orderLastWarnings.RemoveAll(x => x.Item1.Equals(tradingOrder.Id));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Manual orders are ignored. A missing warnings file throws FileNotFoundException before
        /// the try block, so that error reaches the caller, while errors in parsing the last line
        /// are only traced. For example, the first read for order 7 stores (7, null); a later read
        /// whose line carries a newer DateTime replaces that with (7, warning), and a line that is
        /// not newer leaves the stored warning as it is.
        /// </summary>
        public void ReadOrderLastWarning(ITradingOrder order)
        {
            if (order.IsManualOrder) return;

            GetOrderLastWarnings(order.Account);
            var warnings = GetWarningsFilePath(order.Account);
            if (warnings == null) return;

            if (!File.Exists(warnings))
            {
                throw new FileNotFoundException("File not found.", warnings);
            }

            var line = File.ReadLines(warnings).LastOrDefault();
            if (!string.IsNullOrEmpty(line))
            {
                try
                {
                    var jsonSerializer = JsonSerializer.Create();
                    OrderWarning lastText = jsonSerializer.Deserialize<OrderWarning>(new JsonTextReader(new StringReader(line)));

                    if (!orderLastWarnings.Any(x => x.Item1.Equals(order.Id)))
                    {
                        orderLastWarnings.Add(new Tuple<int, OrderWarning>(order.Id, null));
                    }
                    else
                    {
                        var findOrderData = orderLastWarnings.FirstOrDefault(x => x.Item1.Equals(order.Id));
                        // The timestamp stored in the line is compared ordinally, so it must sort
                        // in time order.
                        if (findOrderData.Item2 != null && string.CompareOrdinal(findOrderData.Item2.DateTime, lastText.DateTime) >= 0)
                        {
                            return;
                        }
                    }

                    //Line Date Time Kept On OrderType For Saving Older Data On Save Function

                    orderLastWarnings.RemoveAll(x => x.Item1.Equals(order.Id));
                    // Removing before adding keeps at most one entry per order id.
                    orderLastWarnings.Add(new Tuple<int, OrderWarning>(order.Id, lastText));
                }
                catch (Exception exception)
                {
                    core.OnTraceMessage(string.Format("Trading Manager, Read Order Warnings is failed [Order: {0}]", order.Id), TraceMessageType.Error, exception);
                }
            }
        }

        private string GetWarningsFilePath(IAccount account)
        {
            return InstrumentPathHelper.GetTradingWarningFilePath(core, account);
        }

        /// <summary>
        /// An account is identified by its name plus its connection name; a change in either starts
        /// an empty list and drops any unsaved warnings of the previous account.
        /// </summary>
        private List<Tuple<int, OrderWarning>> GetOrderLastWarnings(IAccount account)
        {
            if (lastReadAccount == null || lastReadAccount.Name != account.Name || lastReadAccount.AccountConnection?.ConnectionName != account.AccountConnection?.ConnectionName)
            {
                lastReadAccount = account;
                orderLastWarnings = new List<Tuple<int, OrderWarning>>();
            }

            return orderLastWarnings;
        }

        private void ClearLastWarnings()
        {
            lastReadAccount = null;
            orderLastWarnings = null;
        }
    }
}
