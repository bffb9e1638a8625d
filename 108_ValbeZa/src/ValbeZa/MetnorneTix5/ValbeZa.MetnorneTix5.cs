/*
 * Connects the application to a MetnorneTix terminal through a connector service client and an
 * MtApi5 client, and exposes it as a datafeed for quotes, depth, time and sales, history, orders
 * and positions. Symbol info is downloaded with retries, then turned into instruments with
 * per-datafeed mappings and category lists, which are saved on the UI thread. Disconnect tears
 * down both clients in a fixed order and either schedules a reconnect through a one-shot flag or
 * reports Disconnected. Subscriptions are forwarded to a shared handler, and history requests are
 * reduced to a fixed set of supported time frames.
 */
using ValbeZa.MetnorneTix5.Helpers;
using ValbeZa.Controls;
using ValbeZa.Controls.UserOptions.ContainerPages;
using ValbeZa.Controls.UserOptions.ContainerPages.Controls;
using ValbeZa.FSA;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using MtApi5;
using MtApi5.Requests;
using Nevron.Presentation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValbeZa.MetnorneTix5 {
    #region Datafeed

    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedPositions {

        /// <summary>
        /// Retries only when the terminal returns an empty array. A null result, including when the
        /// client field is null, is treated as a hard failure. With the default of 3, the download
        /// runs up to four times: maxAttempts 3, 2, 1 and 0. The last empty result throws.
        /// </summary>
        private async Task<SymbolInfo[]> DownloadSymbolsAsync(CancellationToken token, int maxAttempts = 3) {
            SymbolInfo[] result = (await Execute(delegate {
                //retrieve the new symbols info
                return _mtAlroniaClient?.GetAllSymbols();
            }, token).ConfigureAwait(false));
            // The restart flag is read by Disconnect, which closes the terminal on the next
            // automatic disconnect that happens while connected.
            if (result == null) {
                _apiLog.Trace("Retrieve symbols info failed. TimedOut. Need to restart MT5 terminal.");
                _restartMT5Required = true;
                throw new ConnectionFailureException("Could not retrieve symbols information. A restart of MetnorneTix is required.");
            }
            _apiLog.Trace("Retrieved {0} symbols info.", result.Length);
            if (result.Length > 0) {
                return result;
            }
            if (maxAttempts <= 0) {
                throw new ConnectionFailureException("Retrieve symbols info failed. No symbols can be retrieved for account. Try again later or contact your broker.");
            }
            _apiLog.Trace("Retrieve symbols info failed. No symbols retrieved for account. Retrying...");
            // Pauses 250 ms between attempts. The wait returns early if the token is cancelled.
            token.WaitHandle.WaitOne(250);
            return await DownloadSymbolsAsync(token, --maxAttempts);
        }

        /// <summary>
        /// The question dialog must run on the host's UI thread, so a call from another thread is
        /// queued with BeginInvoke and returns without waiting.
        /// </summary>
        private void SendEmailToBrokerIfHedged(string userAccountLogin, string brokerName, string masterBroker) {
            if (Core.GuiManager.HostManager.InvokeRequired) {
                Core.GuiManager.HostManager.BeginInvoke(new Action<string, string, string>(ShowEmailNonHedgedRequestWindowsToUser), userAccountLogin, brokerName, masterBroker);
                return;
            }

            ShowEmailNonHedgedRequestWindowsToUser(userAccountLogin, brokerName, masterBroker);
        }

        /// <summary>
        /// Builds the prompt from localized lines, the account login, and the broker name
        /// substituted for the {BrokerName} placeholder. Nothing else happens unless the user
        /// answers Yes.
        /// </summary>
        private async void ShowEmailNonHedgedRequestWindowsToUser(string userAccountLogin, string brokerName, string masterBroker) {
            DialogResult sendEmailResult = GUIHelper.DisplayQuestionDialog(
                "mt5_non_hedged_account_mbn_prompt_title".GetLocalized(),
                $"{"mt5_non_hedged_account_mbn_prompt_content_line_01".GetLocalized()}\r\n{"mt5_non_hedged_account_mbn_prompt_content_line_02".GetLocalized()}\r\n{userAccountLogin}\r\n{Environment.NewLine}{"mt5_non_hedged_account_mbn_prompt_content_line_03".GetLocalized().Replace("{BrokerName}", brokerName)}", "mt5_non_hedged_account_mbn_prompt_button_text".GetLocalized(), "mt5_non_hedged_account_mbn_prompt_title".GetLocalized());

            if (sendEmailResult == DialogResult.Yes) {
                try {
                    // The connector builds the mail body. A null body, including one caused by a
                    // null client, shows the same prompt again instead of sending. The master
                    // broker name goes into the subject line.
                    string from = ((Mt5ConnectorServiceClient.IMt5ConnectorService)_mtAlroniaClient)?.CreateMailBody(brokerName, userAccountLogin);
                    if (from != null) {
                        UrlHelper.SendEmail("helpdesk@support.example", $"MBN required for: {masterBroker}", from);
                    } else {
                        ShowEmailNonHedgedRequestWindowsToUser(userAccountLogin, brokerName, masterBroker);
                    }
                } catch (Exception exception) {
                    // Any failure while building or sending the mail is shown to the user as a
                    // message box with inner exceptions included.
                    await GUIHelper.DisplayTextAsMessageBox("Exception", exception.FormatWithInner());
                }
            }
        }

        /// <summary>
        /// Maps the terminal account into the datafeed account. The login serves as the broker id,
        /// the demo flag comes from the trade mode, and equity, balance and the four margin figures
        /// fill the account values.
        /// </summary>
        private DatafeedAccount MqlAccountToATAccount(MqlAccount acc) {
            DatafeedAccount result = new DatafeedAccount {
                AccountNumber = FormatAccount(acc.AccountName, acc.Login),
                BrokerId = acc.Login.ToString(),
                IsDemo = (acc.TradeMode == ENUM_ACCOUNT_TRADE_MODE.ACCOUNT_TRADE_MODE_DEMO),
                Currency = MT5Converter.GetAlroniaCurrency(acc.Currency),
                AccountValues = new AccountValues {
                    { AccountItem.NetLiquidation, acc.Equity },
                    { AccountItem.TotalCashBalance, acc.Balance },
                    { AccountItem.AvailableMargin, acc.AvailableMargin },
                    { AccountItem.UsedMargin, acc.UsedMargin },
                    { AccountItem.InitialMargin, acc.InitialMargin },
                    { AccountItem.MaintenanceMargin, acc.MaintenanceMargin }
                }
            };
            return result;
        }

        /// <summary>
        /// Runs two passes over the same symbols. The first creates or updates instruments and
        /// their mappings for this datafeed and saves them. The second looks the saved instruments
        /// up again and groups them into category lists. Cancellation is checked once per symbol in
        /// each pass.
        /// </summary>
        private async Task ImportInstrumentsAsync(SymbolInfo[] symbols, MqlAccount acc, CancellationToken cancellationToken) {
            // The broker suffix is the server name up to its first dash; for example,
            // "Broker-Demo" gives "Broker". It makes instrument symbols unique per broker.
            string uniqueBrokerName = acc.Server.Split(new[] { '-' }, 2, StringSplitOptions.RemoveEmptyEntries)[0];
            Regex regex = new Regex("[^A-Za-z0-9]+");

            List<IInstrument> imported = new List<IInstrument>();
            HashSet<IInstrument> excluded = new HashSet<IInstrument>();
            Dictionary<string, IInstrumentsList> instLists = null;

            foreach (SymbolInfo s in symbols) {
                cancellationToken.ThrowIfCancellationRequested();
                //skip if market is closed for this symbol
                if (s.TradeMode == ENUM_SYMBOL_TRADE_MODE.SYMBOL_TRADE_MODE_DISABLED) {
                    continue;
                }
                InstrumentType instType = _converter.GetAlroniaInstrumentType(s);
                //skip the unknown one. we don't support these instruments.
                if (instType == InstrumentType.Unknown) {
                    continue;
                }

                // For example, symbol "EURUSD" on broker "Broker" becomes "EURUSD.BROKER". An
                // existing instrument with that symbol is reused, so repeated imports update it in
                // place.
                string symbol = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", s.Name, uniqueBrokerName)
                    .ToUpperInvariant();
                Instrument inst = Core.InstrumentManager.GetInstrument(symbol) ?? new Instrument(Core);
                // Instruments whose mapping for this datafeed was explicitly set are recorded so
                // that the deactivation pass below never touches them.
                if (inst.IsValid && inst.IsMappingExplicitlySet(_datafeedManager.Id)) {
                    excluded.Add(inst);
                }
                inst.Symbol = symbol;
                inst.Name = s.Description;
                inst.InstrumentType = instType;
                inst.PointValue = s.ContractSize;

                Exchanges defaultExch = GetDefaultExchangeForInstrument(inst);
                inst.Exchange = defaultExch;
                inst.Currency = MT5Converter.GetAlroniaCurrency(s.ProfitCurrency);

                // Falls back to the price digits when the tick size is not a valid price. For
                // example, Digits 5 gives 1 / 10^5 = 0.00001.
                if (!GlobalHelper.IsValidPrice(s.TickSize) && s.Digits > 0) {
                    inst.NativeTickSize = 1 / Math.Pow(10, s.Digits);
                }
                else {
                    inst.NativeTickSize = s.TickSize;
                }

                // Each instrument keeps one mapping item per datafeed id. It is created on first
                // import and reused afterwards.
                InstrumentMapItem item = inst.GetMapItem(_datafeedManager.Id);
                if (item == null) {
                    item = new InstrumentMapItem(_datafeedManager.Id);
                    inst.InsertMapItem(item);
                }

                // CFDs with a fractional minimum volume get a divider, and their contract size is
                // reset to 1 on the symbol info. That changes every GetQuantity call below, but
                // not inst.PointValue, which was already set from the original contract size. The
                // two int sentinels mean "no divider" and leave the divider at 1.
                item.QuantityDivider = 1;
                int quantityDivider = CalculateQuantityDivider(s);
                if (quantityDivider != int.MinValue && quantityDivider != int.MaxValue) {
                    s.ContractSize = 1;
                    item.QuantityDivider = quantityDivider;
                }
                // The mapping's point value is the contract size the connector turns quantities into volumes by.
                item.PointValue = s.ContractSize;

                // Commodity CFDs, identified by "Commodities" in the symbol path, get a mapping
                // point value of 0.
                if (s.Type == ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_CFD) {
                    if (s.Path?.Contains("Commodities") == true) {
                        item.PointValue = 0;
                    }
                }

                inst.DefaultOrderSize = _converter.GetQuantity(s.MinVolume, s.ContractSize, quantityDivider);
                // For exchange futures, the first word of the first path folder is parsed as an
                // exchange name, ignoring case. For example, "CME Futures\ES" tries "CME". Parse
                // failures are swallowed and keep the default exchange.
                if (s.Type == ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_EXCH_FUTURES) {
                    if (!string.IsNullOrWhiteSpace(s.Path)) {

                        try {
                            string exchPath = s.Path.Split('\\')[0].Split(' ')[0];
                            if (Enum.TryParse(exchPath, true, out Exchanges exch) && exch != Exchanges.Unknown) {
                                inst.Exchange = exch;
                            }
                        }
                        catch { }
                    }
                    // If the exchange is still unknown, the last three characters of the name are
                    // dropped, for example "ABCXYZ" to "ABC", and the exchange of a valid stock
                    // with that name is copied. Otherwise the exchange falls back to Cbot. A name
                    // shorter than three characters throws and is ignored.
                    if (inst.Exchange == Exchanges.Unknown) {
                        try {
                            string parentName = s.Name.Remove(s.Name.Length - 3);
                            Instrument parentInst = Core.InstrumentManager.GetInstrument(parentName, InstrumentType.Stock);
                            if (parentInst != null && parentInst.IsValid) {
                                inst.Exchange = parentInst.Exchange;
                            }
                            else {
                                inst.Exchange = Exchanges.Cbot;
                            }
                        }
                        catch { }
                    }

                    // Describes a full 00:00 to 24:00 session in the current time zone and
                    // converts it to the exchange zone. Both offsets are zero, so the
                    // extended-session period is built from the same bounds shifted by zero hours.
                    TimeSpan tsStart = new TimeSpan(00, 00, 00);
                    TimeSpan tsEnd = TimeSpan.FromDays(1);
                    int CurrentOffsetFromOriginalInHours = 00;
                    int ExchangeOffsetFromOriginalInHours = 00;
                    TimeSpan CurrentOffsetFromOriginalInHoursTimeSpan = TimePeriod.ApplyDiff2TimeSpan(tsStart, TimeSpan.FromHours(CurrentOffsetFromOriginalInHours));
                    TimeSpan ExchangeOffsetFromOriginalInHoursTimeSpan = TimePeriod.ApplyDiff2TimeSpan(tsEnd, TimeSpan.FromHours(ExchangeOffsetFromOriginalInHours));
                    IExchangeDescription exch2 = inst.ExchangeDescription;

                    ITimePeriod timePeriod = new TimePeriod(tsStart, tsEnd).Convert(exch2.CurrentTimeZone, exch2.ExchangeTimeZone);
                    ITimePeriod timePeriodAftermarket = new TimePeriod(CurrentOffsetFromOriginalInHoursTimeSpan, ExchangeOffsetFromOriginalInHoursTimeSpan).Convert(exch2.CurrentTimeZone, exch2.ExchangeTimeZone);

                    // Stores the converted sessions as differences from the exchange's original
                    // regular and extended trading hours, not as absolute times.
                    inst.TradingStartDiff = timePeriod.StartTime.Subtract(exch2.OriginalTradingHours.StartTime);
                    inst.TradingEndDiff = timePeriod.EndTime.Subtract(exch2.OriginalTradingHours.EndTime);
                    inst.ExtTradingStartDiff = timePeriodAftermarket.StartTime.Subtract(exch2.OriginalExtentedTradingHours.StartTime);
                    inst.ExtTradingEndDiff = timePeriodAftermarket.EndTime.Subtract(exch2.OriginalExtentedTradingHours.EndTime);

                    // The instrument point value is the value per whole price unit. For example, a
                    // tick value of 12.5 with a tick size of 0.25 gives 50. Only results above
                    // double.Epsilon replace the contract-size value set earlier.
                    double fxPointValue = (s.TickValue / s.TickSize);
                    if (fxPointValue > double.Epsilon) {
                        inst.PointValue = fxPointValue;
                    }
                }

                // The mapping keeps the broker's raw symbol name, which the second pass uses for
                // lookup. Volume limits pass through the same converter as the default order size.
                // The stop level is truncated to an int.
                item.Symbol = s.Name;
                item.MaxQuantity = _converter.GetQuantity(s.MaxVolume, s.ContractSize, quantityDivider);
                item.MinQuantity = _converter.GetQuantity(s.MinVolume, s.ContractSize, quantityDivider);
                item.MinStepQuantity = _converter.GetQuantity(s.MinVolumeStep, s.ContractSize, quantityDivider);
                item.Margin = s.MarginInitial;
                item.StopDistance = (int)s.TradeStopLevel;
                item.IsActive = true;

                imported.Add(inst);
            }

            // A null second argument with All properties saves every field of each imported
            // instrument.
            if (imported.Count > 0) {
                _apiLog.Trace("Imported {0} instruments. Saving to DB...", imported.Count);

                List<InstrumentWithSaveProperties> instrumentWithSaveProperties = imported.Select(i => new InstrumentWithSaveProperties(i, null, ChangedInstrumentProperties.All)).ToList();
                SaveInstruments(instrumentWithSaveProperties);
                _apiLog.Trace("Imported instruments saved to DB.");
            }

            // Deactivation runs only when the realtime manager holds no connection that is this
            // datafeed manager.
            if (Core.RealtimeManager.ConnectedConnections.All(c => !ReferenceEquals(c, _datafeedManager))) {
                // If Alronia realtime events aren't already connected to this datafeed manager, then...

                // Deactivate the previously mapped data that we (now) haven't imported

                HashSet<IInstrument> previouslyImportedOld = Core.InstrumentManager
                    .GetInstruments(i => i.GetMapItem(_datafeedManager.Id) != null).Except(excluded).Except(imported)
                    .ToHashSet();

                if (previouslyImportedOld.Count > 0) {
                    _apiLog.Trace("Deactivating mappings for {0} instruments...", previouslyImportedOld.Count);

                    previouslyImportedOld.ForEach(i => i.GetMapItem(_datafeedManager.Id).IsActive = false);
                    List<InstrumentWithSaveProperties> instrumentWithSaveProperties = previouslyImportedOld.Select(i => new InstrumentWithSaveProperties(i, i, ChangedInstrumentProperties.MappedSymbol)).ToList();
                    SaveInstruments(instrumentWithSaveProperties);
                    _apiLog.Trace("Mappings deactivated.");
                }
            }

            _apiLog.Trace("Creating instruments lists...");

            // Keyed by category name. One instrument can land in many lists: its type, path
            // folders, full path, both currencies and each listed category.
            instLists = new Dictionary<string, IInstrumentsList>();

            foreach (SymbolInfo s in symbols) {
                cancellationToken.ThrowIfCancellationRequested();
                //skip if market is closed for this symbol
                if (s.TradeMode == ENUM_SYMBOL_TRADE_MODE.SYMBOL_TRADE_MODE_DISABLED) {
                    continue;
                }

                // The second pass finds instruments by broker symbol and datafeed id, the mapping
                // written in the first pass, and skips any that are not valid.
                Instrument inst = Core.InstrumentManager.GetInstrument(s.Name, _datafeedManager.Id) ?? new Instrument(Core);
                if (!inst.IsValid) {
                    continue;
                }

                // The local function captures the current inst. TryEnter does not block, so when
                // another thread holds a list's lock, the instrument is left out of that list and
                // only a trace records it.
                void AddInstToList(string name, string category) {
                    if (!instLists.TryGetValue(category, out IInstrumentsList list)) {
                        list = new InstrumentsList(category);
                        instLists.Add(category, list);
                    }
                    if (Monitor.TryEnter(list)) {
                        try {
                            list.Add(inst);
                        }
                        finally {
                            Monitor.Exit(list);
                        }
                    }
                    else {
                        _apiLog.Trace("Can't add instrument '{0}' to category list '{1}'. Failed to take the lock.", name, category);
                    }
                }

                AddInstToList(inst.Name, inst.InstrumentType.ToString());

                // Adds each trailing run of folders, then the full path. For example,
                // "Forex\Majors\EURUSD" adds "Forex\Majors", "Majors" and "Forex\Majors\EURUSD".
                // Any exception here skips the remaining path lists for that symbol.
                if (s.Path != null) {
                    try {
                        string[] split = s.Path.Split('\\');
                        for (int i = 0; i < split.Length - 1; i++) {
                            StringBuilder sb = new StringBuilder(split[i]);
                            for (int j = i + 1; j < split.Length - 1; j++) {
                                sb.Append('\\').Append(split[j]);
                            }
                            AddInstToList(inst.Name, sb.ToString());
                        }
                        AddInstToList(inst.Name, s.Path);
                    }
                    catch { }
                }

                if (s.BasisCurrency != null) {
                    AddInstToList(inst.Name, s.BasisCurrency);
                }
                if (s.ProfitCurrency != null) {
                    AddInstToList(inst.Name, s.ProfitCurrency);
                }
                if (s.Category != null) {
                    // Comma-separated categories are split without trimming, so "A, B" adds "A"
                    // and " B".
                    if (s.Category.Contains(",")) {
                        foreach (string s2 in s.Category.Split(',')) {
                            AddInstToList(inst.Name, s2);
                        }
                    }
                    else {
                        AddInstToList(inst.Name, s.Category);
                    }
                }
            }

            cancellationToken.ThrowIfCancellationRequested();

            _apiLog.Trace("Created {0} instruments lists. Saving to DB...", instLists.Count);

            if (instLists.Count > 0) {
                foreach (IInstrumentsList list in instLists.Values) {
                    // Each list replaces the stored list with the same name and category.
                    Core.InstrumentManager.ReplaceInstrumentList(list.Name, list.CategoryName, list);
                }
                _apiLog.Trace("Instruments lists saved to DB.");

                _apiLog.Trace("Loading broker-specific workspace...");
                // The workspace step runs on the UI thread. It logs success only when the
                // workspace existed and was valid before the download and the download also
                // returned a result. Every failure is logged and swallowed, so the import itself
                // still succeeds.
                await ControlsHelper.InvokeOnUiIfRequired(Core, async delegate {
                    try {
                        IWorkspaceManager workspaceManager = Core.GuiManager.WorkspaceManager;
                        string workspacePath = workspaceManager.GetWorkspacePath(_datafeedManager.Name);
                        bool isLoaded = workspaceManager.IsWorkspaceExists(_datafeedManager.Name) && workspaceManager.IsWorkspaceFileValid(workspacePath);
                        bool dbLoaded = await workspaceManager.DownloadBrokerWorkspaceAsync(_datafeedManager.Name, setDefault: false) != null;
                        if (isLoaded && dbLoaded) {
                            _apiLog.Trace("Loaded broker-specific workspace.");
                        }
                        else {
                            _apiLog.Trace("Failed to load broker-specific workspace.");
                        }
                    }
                    catch (DirectoryNotFoundException) {
                        _apiLog.Trace("Failed to load broker-specific workspace - not found.");
                    }
                    catch (Exception e) {
                        _apiLog.Trace("Failed to load broker-specific workspace.");
                        _apiLog.TraceWithDumper("Datafeed: " + _datafeedManager.Name + ". Error: {0}.", e);
                    }
                });
            }
        }

        /// <summary>
        /// Instrument saves are marshalled to the UI thread. Each tuple supplies the instrument,
        /// the previous state and the changed properties.
        /// </summary>
        private void SaveInstruments(List<InstrumentWithSaveProperties> instrumentWithSaveProperties) {
            ControlsHelper.InvokeOnUiIfRequired(Core, delegate {
                instrumentWithSaveProperties.ForEach(i => Core.InstrumentManager.SaveInstrument(i.Item1, i.Item2, i.Item3));
                return true;
            });
        }

        /// <summary>
        /// Gives the fallback exchange for each instrument type. Types not listed stay Unknown,
        /// which lets the futures code above try other sources.
        /// </summary>
        private static Exchanges GetDefaultExchangeForInstrument(Instrument inst) {
            Exchanges ret = Exchanges.Unknown;
            switch (inst.InstrumentType) {
                case InstrumentType.Stock:
                    ret = Exchanges.Cme;
                    break;
                case InstrumentType.Currency:
                    ret = Exchanges.Forex;
                    break;
                case InstrumentType.Index:
                    ret = Exchanges.Default;
                    break;
                case InstrumentType.Future:
                    ret = Exchanges.Cbot;
                    break;
                // Commodity belongs to another enum, so its value is cast to InstrumentType for
                // the case label.
                case (InstrumentType)InstrumentTypes.Commodity:
                    ret = Exchanges.Sgx;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only CFDs with a minimum volume in (0, 1] get a divider, equal to 1 / MinVolume
        /// truncated to int. For example, 0.5 gives 2 and 0.25 gives 4. Every other symbol returns
        /// int.MinValue, which the import treats as no divider.
        /// </summary>
        private static int CalculateQuantityDivider(SymbolInfo s) {
            int quantityDivider = int.MinValue;
            if (s.Type == ENUM_SYMBOL_CALC_MODE.SYMBOL_CALC_MODE_CFD) {
                double minVol = s.MinVolume;
                if (minVol > 0 && minVol <= 1) {
                    quantityDivider = (int)(1 / minVol);
                }
            }
            return quantityDivider;
        }

        /// <summary>
        /// A public disconnect is never silent and always allows a reconnect.
        /// </summary>
        public void Disconnect(bool isManualDisconnect) {
            Disconnect(isManualDisconnect, false);
        }

        /// <summary>
        /// Cancelling the connection token stops any running connect or import work. The source is
        /// disposed and nulled even when cancelling throws.
        /// </summary>
        private void Disconnect(bool isManualDisconnect, bool isSilent, bool allowReconnect = true) {
            _apiLog.Trace("Disconnecting [isManualDisconnect={0}, isSilent={1}, allowReconnect={2}]...", isManualDisconnect, isSilent, allowReconnect);
            _isManuallyDisconnected = isManualDisconnect;

            if (_connectionTokenSource != null) {
                try {
                    _connectionTokenSource.Cancel();
                }
                catch { }

                try {
                    _connectionTokenSource.Dispose();
                }
                catch {
                    // ignored
                }
                _connectionTokenSource = null;
            }

            // Both the connection token and the currency-rates strategy are cleaned up before the
            // status check, so they are released even when the feed is already Disconnected.
            if (_currencyRatesStrategy != null) {
                try {
                    using (_currencyRatesStrategy) {
                        _currencyRatesStrategy.Uninstall();
                    }
                }
                catch { }
            }

            if (ConnectionStatus == DatafeedConnectionStatus.Disconnected) {
                return;
            }

            ControlsHelper.InvokeOnUiIfRequired(DatafeedManager.Core,
                delegate (ICore core) {
                    // Stops the one-second subscription update timer on the UI thread.
                    core.TimerService.StopTicking(1000, UpdateSubscriptions);
                });

            void CloseMT5Terminal() {
                try {
                    _terminal.CloseTerminal();
                }
                catch {
                    // ignored
                }
            }

            // Captured before the client fields are nulled below. It decides both whether experts
            // are removed and whether a reconnect is attempted.
            bool wasConnected = ConnectionStatus == DatafeedConnectionStatus.Connected || _mtAlroniaClient?.ConnectionState == Mt5ConnectionState.Connected;

            if (!isSilent) {
                OnConnectionStatusChanged(DatafeedConnectionStatus.Disconnecting);
            }

            // Pending dispatcher requests are dropped before the clients go away.
            _requestDispatcher.Clear();

            if (_mtAlroniaClient != null) {
                _apiLog.Trace("Disconnecting from service...");

                // The field is cleared before handlers are detached, so callbacks that arrive
                // during teardown see no client.
                Mt5ConnectorServiceClient mtAlroniaClient = _mtAlroniaClient;
                _mtAlroniaClient = null;
                mtAlroniaClient.ConnectionStateChanged -= OnMtAlroniaClientConnectionStateChanged;
                mtAlroniaClient.StartEAError -= MtAlroniaClientOnStartEAError;
                mtAlroniaClient.QuoteUpdate -= OnMtApiClientQuoteUpdate;

                if (wasConnected) {
                    string[] subscribes;
                    // The subscribed-symbol set is copied and cleared under its lock. On a manual
                    // disconnect the copy is joined with commas to name the experts to remove.
                    lock (_subscribedSymbols) {
                        subscribes = _subscribedSymbols.ToArray();
                        _subscribedSymbols.Clear();
                    }

                    if (isManualDisconnect) {
                        _apiLog.Trace("Closing all experts...");

                        try {
                            //remove all experts and get ready to remove the connector, async
                            mtAlroniaClient.RemoveExpertsAsync(string.Join(",", subscribes));
                        }
                        catch (Exception e) {
                            _apiLog.TraceWithDumper("Close experts error. {0}", e);
                        }
                    }
                }

                if (isManualDisconnect) {
                    //our client will disconnect automatically, if it still has any experts connected, async
                    mtAlroniaClient.DisconnectAsync().ConfigureAwait(false);
                }

                mtAlroniaClient.Dispose();
            }

            if (_mtApiClient != null) {
                _apiLog.Trace("Disconnecting from experts...");

                MtApi5Client mtApiClient = _mtApiClient;
                _mtApiClient = null;
                mtApiClient.ConnectionStateChanged -= OnMtApiClientConnectionStateChanged;

                mtApiClient.ExpertClosed -= OnMtApiClientExpertClosed;
                mtApiClient.QuoteAdded -= OnMtApiClientQuoteAdded;
                mtApiClient.QuoteRemoved -= OnMtApiClientQuoteRemoved;
                mtApiClient.QuoteUpdate -= OnMtApiClientQuoteUpdate;
                mtApiClient.CopyRatesResultEvent -= OnMtApiClientCopyRatesResultEvent;
                mtApiClient.OnPositionChanged -= OnMtApiClientOnPositionChanged;
                mtApiClient.OnAccountChanged -= OnMtApiClientOnAccountChanged;
                mtApiClient.OnOrderChanged -= OnMtApiClientOnOrderChanged;
                mtApiClient.OnBookEvent -= OnMtApiClientOnBookEvent;
                mtApiClient.CopyRatesResult -= OnMtApiClientCopyRatesResult;
                mtApiClient.CopyTicksResult -= OnMtApiClientCopyTicksResult;
                mtApiClient.SendOrderResult -= OnMtApiClientSendOrderResult;

                if (isManualDisconnect) {
                    //it is safe to call async, because we changed the client status already and disconnect callbacks will be ignored
                    //we must not check if client is connected here, because remote experts may have already disconnected themselves
                    mtApiClient.DisconnectAsync().ConfigureAwait(false);
                }

                mtApiClient.Dispose();
            }

            // An automatic, non-silent loss of a live connection closes the terminal if a symbol
            // download asked for a restart, then schedules a reconnect. That path returns without
            // ever raising Disconnected.
            if (!isManualDisconnect && !isSilent) {
                if (wasConnected) {
                    if (_restartMT5Required && _terminal != null) {
                        _apiLog.Trace("Closing MT5 terminal...");
                        ControlsHelper.InvokeOnUiIfRequired(DatafeedManager.Core, CloseMT5Terminal);
                    }
                    if (allowReconnect) {
                        _apiLog.Trace("Reconnecting...");
                        RequestReconnect();
                        return;
                    }
                }
            }

            // Because && binds tighter than ||, the terminal closes either on a manual disconnect
            // with close-on-disconnect set, or on any silent disconnect.
            if (isManualDisconnect && _closeOnDisconnect || isSilent) {
                if (_terminal != null) {
                    _apiLog.Trace("Closing MT5 terminal...");
                    ControlsHelper.InvokeOnUiIfRequired(DatafeedManager.Core, CloseMT5Terminal);
                }
            }

            if (!isSilent) {
                OnConnectionStatusChanged(DatafeedConnectionStatus.Disconnected);
            }
            _apiLog.Trace("Disconnected.");
        }

        private void RequestReconnect() {
            // The flag goes from 0 to 1 only once, so only the first caller schedules the event.
            // While it stays 1, later calls return at once.
            if (Interlocked.CompareExchange(ref _isReconnectRequested, 1, 0) == 1) {
                return;
            }

            // The event is raised after ReconnectDelay on a task continuation, not on the caller's
            // thread.
            Task.Delay(ReconnectDelay).ContinueWith(t => {
                ReconnectRequested?.Invoke(this, EventArgs.Empty);
            }).ConfigureAwait(false);
        }

        public void Subscribe(Instrument instrument) {
            _subscriptionsHandler.Subscribe(instrument, SubscribeType.Level1);
        }

        public SubscribeType UnSubscribe(Instrument instrument) {
            // The handler's true result maps to None and false to Level1, so the caller learns
            // which subscription type is still held.
            return _subscriptionsHandler.Unsubscribe(instrument, SubscribeType.Level1) ? SubscribeType.None : SubscribeType.Level1;
        }

        #region Level 2

        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        public void SubscribeLevel2(Instrument instrument) {
            // Removing the symbol from this set keeps it out of the expert-removal list that
            // Disconnect builds from the set.
            lock (_subscribedSymbols) {
                _subscribedSymbols.Remove(_instrumentResolver.GetSymbol(instrument));
            }
            _subscriptionsHandler.Subscribe(instrument, SubscribeType.Level2);
        }

        public SubscribeType UnsubscribeLevel2(Instrument instrument) {
            return _subscriptionsHandler.Unsubscribe(instrument, SubscribeType.Level2) ? SubscribeType.None : SubscribeType.Level2;
        }
        #endregion

        #region Time&Sales

        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;

        public void SubscribeTimeSales(Instrument instrument) {
            _subscriptionsHandler.Subscribe(instrument, SubscribeType.TimeAndSales);
        }

        public SubscribeType UnsubscribeTimeSales(Instrument instrument) {
            return _subscriptionsHandler.Unsubscribe(instrument, SubscribeType.TimeAndSales) ? SubscribeType.None : SubscribeType.TimeAndSales;
        }

        #endregion

        #region History

        /// <summary>
        /// Bars from this feed always open on a new tick.
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        /// <summary>
        /// The request is first converted to a regular request and cloned, so the caller's request
        /// is left unchanged. It is then matched against the 22 supported frames: tick, eleven
        /// minute sizes, seven hour sizes, day, week and month.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request) {
            DatafeedHistoryRequest nativeRequest = request.TimeFrame.BarTypeDescriptor.ConvertToRegularRequest(request).Clone();
            ITimeFrame[] supportedTypes = {
                TimeFrame.Tick1,
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 2),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 3),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 4),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 6),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 10),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 12),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 15),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 20),
                new TimeFrame(DatafeedHistoryPeriodicity.Minute, 30),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 2),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 3),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 4),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 6),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 8),
                new TimeFrame(DatafeedHistoryPeriodicity.Hour, 12),
                TimeFrame.Day1,
                TimeFrame.Week1,
                TimeFrame.Month1,
            };
            ITimeFrame period = HistoryCombiner.GetSupportedTimeFrame(nativeRequest.TimeFrame, supportedTypes);
            // Returns null when no supported frame matches, so the caller can tell the request
            // cannot be served.
            if (period == null) {
                return null;
            }
            return nativeRequest.ConvertToBaseTimeFrameRequest(period);
        }
        #endregion
    }
    #endregion
}
