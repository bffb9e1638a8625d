/*
 * Converts MT5 orders and positions from the terminal client into platform order and position
 * objects, and runs client calls on background tasks. The order and position mappers resolve the
 * instrument by symbol and return null when it is unknown. They turn MT5 volume into quantity
 * through the contract size and quantity divider, and convert swap and commission from the account
 * currency into the instrument currency. ReadPositions fetches active positions through Execute
 * and keys them by symbol, while GetOpenedPositions maps the cached _positions dictionary under a
 * lock. The Execute wrappers swallow every exception, log only while connected or connecting, and
 * disconnect on communication failures. A separate helper reads broker configuration and shows an
 * email dialog addressed to the master broker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.Controls;
using MtApi5;
using MTApiService;
using ValbeZa.MetnorneTix5.Helpers;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.MetnorneTix5
{
    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedPositions

    {
        private static readonly TimeSpan ReconnectDelay = TimeSpan.FromSeconds(1);

        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        /// <summary>
        /// Returns null when the symbol resolves to no instrument, after logging to both the
        /// trading log and the user log, so callers must skip null results.
        /// </summary>
        private RecoveredOrder MqlOrderToATOrder(MqlOrder order)
        {
            var instrument = _instrumentResolver.GetInstrument(order.Symbol);
            if (instrument == null)
            {
                _tradingLog.Trace("MqlOrderToATOrder. Instrument is null {0}", order.Symbol);
                Core.Log.Info(InfoLogLevel.Info, Name, "Cannot process order for \"{0}\". Instrument is null.", order.Symbol);
                return null;
            }

            // Filled quantity is taken from initial minus remaining volume, e.g. VolumeInitial 1.0
            // and VolumeCurrent 0.4 give a filled volume of 0.6 before conversion to quantity.
            var ret = new RecoveredOrder()
            {
                Account = order.Account,
                OrderNumber = order.OrderTicket.ToString(),
                Instrument = instrument,
                Quantity = GetQuantityFromMT5Volume(instrument, order.VolumeInitial),
                FilledQuantity = GetQuantityFromMT5Volume(instrument, order.VolumeInitial - order.VolumeCurrent),
                Price = order.Price,
                Tif = _converter.GetAlroniaTif(order.OrderTypeTime),
                OrderDirection = _converter.GetAlroniaOrderDirection(order.OrderType),
                Type = _converter.GetAlroniaOrderType(order.OrderType),
                State = _converter.GetAlroniaOrderState(order.OrderState)
            };

            //to remain previous behavior if there's no executions (can be tested with Position Taking Order)
            if (order.Executions != null)
            {
                // Grouping by DealTicket and flattening again keeps every execution, repeated
                // tickets included, so the sums below cover each entry in the list.
                var executions = order.Executions.ToLookup(x => x.DealTicket).SelectMany(x => x).ToArray();
                var commission = executions.Sum(x => x.Commission);
                var swap = executions.Sum(x => x.Swap);
                // The factor converts account-currency amounts into the instrument currency.
                // Results are rounded to the instrument digits but never fewer than 2 places, e.g.
                // Digits 0 rounds 1.23456 to 1.23 and Digits 5 keeps 1.23456.
                var currencyConvertRate = (double)Core.CurrenciesFactorsProvider.GetFactor(MT5Converter.GetAlroniaCurrency(_account.Currency), instrument.Currency);
                var swapCurrency = Math.Round(swap * currencyConvertRate, Math.Max(instrument.Digits, 2));
                var commissionCurrency = Math.Round(commission * currencyConvertRate, Math.Max(instrument.Digits, 2));

                ret.Swap = swapCurrency;
                ret.Commission = commissionCurrency;
            }

            // A plain Stop order carries its trigger in Price, so StopPrice copies it. StopLimit
            // keeps a separate StopPrice, and all other types leave StopPrice unset.
            if (ret.Type == OrderType.Stop)
            {
                ret.StopPrice = order.Price;
            }
            else if (ret.Type == OrderType.StopLimit)
            {
                ret.StopPrice = order.StopPrice;
            }

            // Gtd is filled only for GTD orders whose MT time is a valid Unix time; otherwise it
            // keeps its default.
            if (ret.Tif == TimeInForce.Gtd && Mt5TimeConverter.IsValidUnixTime(order.Gtd))
            {
                ret.Gtd = Mt5TimeConverter.ConvertFromMtTime(order.Gtd);
            }

            // An invalid MT timestamp falls back to the local current time, so LastChange is
            // always set.
            var lastChange = DateTime.Now;
            if (Mt5TimeConverter.IsValidUnixTime(order.LastChange))
            {
                ret.LastChange = Mt5TimeConverter.ConvertFromMtTime(order.LastChange);
            }
            else
            {
                ret.LastChange = lastChange;
            }

            return ret;
        }
        /// <summary>
        /// Because this is an iterator, the lock on _positions is taken when enumeration starts and
        /// held until it finishes or the enumerator is disposed. A slow consumer therefore keeps
        /// the dictionary locked. Positions whose symbol does not resolve are skipped.
        /// </summary>
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            lock (_positions)
            {
                foreach (var position in _positions.Values)
                {
                    var pos = MqlPositionToATPosition(position);
                    if (pos != null)
                    {
                        yield return pos;
                    }
                }
            }
        }
        /// <summary>
        /// A null client or a failed call makes Execute return null, which yields an empty
        /// dictionary. Dictionary.Add throws ArgumentException if two positions share a symbol, and
        /// that exception is raised here, outside Execute's handlers.
        /// </summary>
        private async Task<Dictionary<string, MqlPosition>> ReadPositions(CancellationToken token)
        {
            var ret = new Dictionary<string, MqlPosition>();


            _tradingLog.Trace("Getting ActivePositions...");
            var positions = await Execute(() => _mtAlroniaClient?.GetActivePositions(), token).ConfigureAwait(false);
            if (positions == null)
            {
                return ret;
            }
            _tradingLog.Trace("Downloaded {0} ActivePositions.", positions.Length);
            foreach (var position in positions)
            {
                // The conversion rate is calculated for each position before it is stored.
                CalculateCurrencyConvertRate(position);

                ret.Add(position.Symbol, position);
            }


            return ret;
        }
        /// <summary>
        /// Returns null for an unresolved symbol. The time falls back to now when LastUpdated is
        /// not a valid MT time. Only swap is converted to the instrument currency here; no
        /// commission is set.
        /// </summary>
        private DatafeedPosition MqlPositionToATPosition(MqlPosition position)
        {
            var instrument = _instrumentResolver.GetInstrument(position.Symbol);
            if (instrument == null)
            {
                _tradingLog.Trace("MqlPositionToATPosition. Instrument is null {0}", position.Symbol);
                Core.Log.Info(InfoLogLevel.Info, Name, "Cannot process position for \"{0}\". Instrument is null.", position.Symbol);
                return null;
            }

            var posType = _converter.GetAlroniaPositionType(position);
            var quantity = GetQuantityFromMT5Volume(instrument, position.Volume);
            var time = DateTime.Now;
            if (Mt5TimeConverter.IsValidUnixTime(position.LastUpdated))
            {
                time = Mt5TimeConverter.ConvertFromMtTime(position.LastUpdated);
            }

            var result = new DatafeedPosition(instrument, posType, time, quantity, position.Price, position.Account);
            var currencyConvertRate = (double)Core.CurrenciesFactorsProvider.GetFactor(MT5Converter.GetAlroniaCurrency(_account.Currency), instrument.Currency);
            // Uses the same account-to-instrument factor and the same rounding of at least 2
            // places as the order mapping.
            var swapCurrency = Math.Round(position.Swap * currencyConvertRate, Math.Max(instrument.Digits, 2));
            result.Swap = swapCurrency;
            return result;
        }
        /// <summary>
        /// Produces "login: name", e.g. login 12345 and name "Demo" give "12345: Demo".
        /// </summary>
        private static string FormatAccount(string accountName, long login)
        {
            return $"{login}: {accountName}";
        }
        /// <summary>
        /// Both directions pass the same contract size and quantity divider to the converter, so
        /// quantities and volumes round-trip through the same scale.
        /// </summary>
        private int GetQuantityFromMT5Volume(IInstrument instrument, double volume)
        {
            var contractSize = GetContractSize(instrument);

            return _converter.GetQuantity(volume, contractSize, GetQuantityDivider(instrument));
        }
        private double GetMT5VolumeFromQuantity(IInstrument instrument, int qty)
        {
            var contractSize = GetContractSize(instrument);
            var amountDiv = GetQuantityDivider(instrument);

            return _converter.GetVolume(qty, contractSize, amountDiv);
        }

        /// <summary>
        /// Runs func on the thread pool and returns default(TResult), null for reference types,
        /// whenever func throws. The returned task therefore never faults from func, and callers
        /// test for null instead. The token only stops the task from starting once it is cancelled;
        /// it does not interrupt func.
        /// </summary>
        private Task<TResult> Execute<TResult>(Func<TResult> func, CancellationToken token)
        {
            return Task.Run<TResult>(() =>
            {
                var ret = default(TResult);
                try
                {
                    ret = func.Invoke();
                }
                catch (ExecutionException ex)
                {
                    // Errors are logged only while connected or connecting, so failures during or
                    // after disconnection stay silent.
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        AddLog($"Exception: {ex.ErrorCode} - {ex.Message}");
                    }
                }
                catch (NullReferenceException)
                {
                    //edge case. We lost connection while client was disposed.
                }
                catch (CommunicationException)
                {
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        Log.Info(InfoLogLevel.Info, Name, "Connection to service failed.");
                    }
                    // Only communication failures force a disconnect, and they do so whatever the
                    // current status. Every other exception leaves the connection as it is.
                    Disconnect(false, false, true);
                }
                catch (Exception ex)
                {
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        AddLog($"Exception: {ex}");
                    }
                }
                return ret;
            }, token);
        }
        /// <summary>
        /// Same handling as the result-returning overload. The task completes normally even when
        /// the action fails.
        /// </summary>
        private Task Execute(Action action, CancellationToken token)
        {
            return Task.Run(() =>
            {
                try
                {
                    action.Invoke();
                }
                catch (ExecutionException ex)
                {
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        AddLog($"Exception: {ex.ErrorCode} - {ex.Message}");
                    }
                }
                catch (NullReferenceException)
                {
                    //edge case. We lost connection while client was disposed.
                }
                catch (CommunicationException)
                {
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        Log.Info(InfoLogLevel.Info, Name, "Connection to service failed.");
                    }
                    Disconnect(false, false, true);
                }
                catch (Exception ex)
                {
                    if (ConnectionStatus == DatafeedConnectionStatus.Connected || ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        AddLog($"Exception: {ex}");
                    }
                }
            }, token);
        }

        private void AddLog(string msg)
        {
            // The "h:mm:ss tt" format gives 12-hour time with a designator, e.g. "3:07:09 PM",
            // with the designator text depending on the current culture.
            var time = DateTime.Now.ToString("h:mm:ss tt");
            Log.Info(InfoLogLevel.Info, Name, $"[{time}]: {msg}");
        }

        private void StopUpdatingSubscriptions(ICore core)
        {
            core.TimerService.StopTicking(1000, UpdateSubscriptions);
        }
        /// <summary>
        /// Any exception from closing the terminal is discarded so the calling path continues.
        /// </summary>
        private void CloseTerminalSilently()
        {
            try
            {
                _terminal.CloseTerminal();
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception is caught below and
        /// logged rather than rethrown. The method reads the "brokers" configuration (passing a
        /// one-day TimeSpan), deserializes it from XML and finds the entry for brokerName. It then
        /// mails the addresses listed under masterBroker.
        /// </summary>
        private async void SendEmailToBrokersByConfigurationIfHedged(string brokerName, string masterBroker, string userAccountLogin)
        {
            try
            {
                var ctlEmail = new CtlSendEmail(this.Core);

                string brokersAsText = await Core.ConfigurationManager.GetConfigurationAsync("brokers", TimeSpan.FromDays(1));

                //deserializing                
                BrokersByDatafeedsConfiguration brokersByDatafeed = null;
                // A null configuration string makes StringReader throw ArgumentNullException,
                // which ends up in the catch block below.
                using (StringReader strReader = new StringReader(brokersAsText))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(BrokersByDatafeedsConfiguration));
                    brokersByDatafeed = serializer.Deserialize(strReader) as BrokersByDatafeedsConfiguration;
                }

                List<string> receipientEmails = null;
                string[] brokerNames = null;

                var dfConfig = brokersByDatafeed?.BrokersByDatafeed?.FirstOrDefault(x => x.BrokerName == brokerName);
                if (dfConfig?.BrokersV2 != null && dfConfig.BrokersV2.Count > 0)
                {
                    // Both queries filter on BrokerName == masterBroker, so brokerNames holds at
                    // most one distinct name, masterBroker itself.
                    receipientEmails = dfConfig.BrokersV2.Where(x => x.BrokerName == masterBroker).Select(x => x.BrokerEmail).Distinct().ToList();

                    brokerNames = dfConfig.BrokersV2.Where(x => x.BrokerName == masterBroker).Select(x => x.BrokerName).Distinct().ToArray();
                }

                if (receipientEmails != null && receipientEmails.Count > 0)
                {
                    List<string> emails = new List<string>(); //there could be comma separeted emails

                    // Case-insensitive check for a quoted or unquoted local part with no leading,
                    // trailing or doubled dots. The domain must start and end with a letter or
                    // digit and contain a dot before an alphabetic ending.
                    var regex = new Regex(@"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$", RegexOptions.IgnoreCase);

                    foreach (var assignments in receipientEmails)
                    {
                        // Each configured entry may hold several addresses split on commas and
                        // semicolons. Pieces are tested untrimmed, so a piece with surrounding
                        // spaces does not match.
                        foreach (var emailItem in assignments.Split(new char[] { ',', ';' }))
                        {
                            if (regex.IsMatch(emailItem))
                            {
                                emails.Add(emailItem);
                            }
                        }
                    }

                    // The dialog appears only when at least one address passed the check;
                    // otherwise nothing is shown.
                    if (emails.Count > 0)
                    {
                        ctlEmail.Topic = string.Format(Properties.Resources.Str_EmailNonHedgedRequestTopic, userAccountLogin);
                        ctlEmail.Body = string.Format(Properties.Resources.Str_EmailNonHedgedRequestBody, userAccountLogin, string.Join(", ", brokerNames), userAccountLogin, Core?.TelteNor?.Account?.DisplayName);
                        ctlEmail.Receipient = emails;
                        // If the current account or its email is unavailable, the Cc list holds a
                        // single null entry.
                        ctlEmail.Cc = new List<string>() { Core?.TelteNor?.Account?.Email };
                        ctlEmail.FooterInfo = string.Format(Properties.Resources.Str_EmailNonHedgedRequestFooter, Core?.TelteNor?.Account?.Email);
                        GUIHelper.ShowModal(CoreInstanse.Current, ctlEmail, Properties.Resources.Str_EmailNonHedgedRequestTitle);
                    }

                }
            }
            catch (Exception ex)
            {
                Core.Log.InfoException("SendEmailToBrokerIfHedged", ex);
            }
        }
    }
}
