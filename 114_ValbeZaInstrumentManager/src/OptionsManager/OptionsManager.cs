using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.API;
#if UNRESOLVED_API
using ValbeZa.DTO;
#endif
using ValbeZa.Helper;
using ValbeZa.Plugins;
#if UNRESOLVED_API
using ValbeZa.Plugins.Broker.DatafeedHistoryTasks;
#endif
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Instruments;
#if UNRESOLVED_API
using ValbeZa.UserSettings;
#endif
#if UNRESOLVED_API
using TaskHelper = ValbeZa.Helper.TaskHelper;
#endif
namespace ValbeZa.InstrumentManager.OptionsManager
{
    internal partial class OptionsManager : IOptionsManager
    {
        private readonly IDictionary<int, IOptionParameter> optionParametersIdIndex;

        /// <summary>
        /// Cache key for one option chain: two keys are equal when the datafeed's connection id, its
        /// manager's id and the master instrument id all match. Both the datafeed and the
        /// master instrument must be non-null, since hashing and equality dereference them.
        /// </summary>
        private struct OptionChainKey : IEquatable<OptionChainKey>
        {
            private readonly IDatafeedOptionInstruments datafeed;
            private readonly IInstrument masterInstrument;

            public OptionChainKey(IDatafeedOptionInstruments datafeed, IInstrument masterInstrument)
            {
                this.datafeed = datafeed;
                this.masterInstrument = masterInstrument;
            }

            public override int GetHashCode()
            {
                // Combines the same three fields that Equals compares, so keys that are equal
                // always hash alike.
                int hash = 17;

                hash = hash * 23 + datafeed.AccountConnection.Id.GetHashCode();
                hash = hash * 23 + datafeed.DatafeedManager.Id.GetHashCode();
                hash = hash * 23 + masterInstrument.Id.GetHashCode();
                return hash;
            }

            public override bool Equals(object value)
            {
                // Unboxes without a type check, so comparing with null or any object that is not
                // an OptionChainKey throws instead of returning false.
                var key = (OptionChainKey) value;
                return key.datafeed.AccountConnection.Id == datafeed.AccountConnection.Id && key.datafeed.DatafeedManager.Id == datafeed.DatafeedManager.Id &&
                       key.masterInstrument.Id == masterInstrument.Id;
            }

            public bool Equals(OptionChainKey other)
            {
                return other.datafeed.AccountConnection.Id == datafeed.AccountConnection.Id && other.datafeed.DatafeedManager.Id == datafeed.DatafeedManager.Id &&
                       other.masterInstrument.Id == masterInstrument.Id;
            }

            public override string ToString()
            {
                return $"{datafeed.DatafeedManager.Id}/{masterInstrument.Id}";
            }
        }

        private readonly Dictionary<OptionChainKey, OptionChain> chainCache =
            new Dictionary<OptionChainKey, OptionChain>();

        private readonly OptionsSaver optionsSaver;

        private static readonly InstrumentsFilter OptionsFilter = new InstrumentsFilter(InstrumentTypes.Option);
        private readonly InstrumentManager instrumentManager;
        private readonly ICore core;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="core">Reference to core.</param>
        /// <param name="instrumentManager">Reference to instrument manager.</param>
        public OptionsManager(ICore core, InstrumentManager instrumentManager)
        {
            this.core = core;
            this.instrumentManager = instrumentManager;
            optionsSaver = new OptionsSaver(core);
            optionParametersIdIndex = new Dictionary<int, IOptionParameter>();
        }

        public void Init()
        {
            AddParameters(optionsSaver.ReadOptionParameters());
        }

        public ICore Core => core;

        public IDictionary<int, IOptionParameter> GetAllParameters()
        {
            return optionParametersIdIndex;
        }

        public async Task<IOptionsChain> GetOptionChainAsync(IInstrument masterInstrument, bool cachedOnly = false)
        {
            if (masterInstrument == null) throw new ArgumentNullException(nameof(masterInstrument));

            // The connected datafeeds that serve options; each keeps its own chain of the master instrument.
            var datafeeds = core.RealtimeManager.ConnectedConnections.OfType<IDatafeedOptionInstruments>();

            OptionChain result = null;

            foreach (IDatafeedOptionInstruments df in datafeeds)
            {
                // Datafeed instruments whose symbol starts with "$" are never looked up or cached.
                if (masterInstrument.Symbol.StartsWith("$"))
                {
                    continue;
                }
                var key = new OptionChainKey(df, masterInstrument);

                // Returns on the first datafeed that already has a cached chain, so datafeeds
                // later in the sequence are not examined on that call.
                if (chainCache.ContainsKey(key))
                {
                    var cachedResult = chainCache[key];
                    return cachedResult;
                }

                // With cachedOnly set, no provider is queried; if nothing is cached the result
                // stays null.
                if (cachedOnly)
                {
                    continue;
                }

#if UNRESOLVED_API
                AvailableOptionsParameters availableParamters;

                // The user setting forces the per-range lookup and skips the single-request
                // attempt entirely.
                if (ApplicationSettings.Instance.ForcedParameterLookupPerRangeStart)
                {
                    Log.Warn($"Requesting optionparameters in range mode as forced in UserSettings");
                    availableParamters = await GetAvailableOptionParametersPerRangeAsync(masterInstrument, df);
                    if (availableParamters == null)
                        continue;

                    // Keeps only expiries whose underlying is served by this same datafeed, after
                    // removing duplicates.
                    IEnumerable<FutureExpiries> futureExpirys =
                        availableParamters.FutureExpirys.Distinct()
                            .Where(t => t.Underlying.DatafeedInstruments.Any(d => df.Equals(d)));
                    IEnumerable<OptionExpiration> optionExpirations =
                        availableParamters.OptionExpirations.Distinct()
                            .Where(e => e.Underlying.DatafeedInstruments.Any(d => df.Equals(d)));

                    availableParamters = new AvailableOptionsParameters(futureExpirys, optionExpirations);

                }
                else
                {
                    availableParamters = await GetAvailableOptionParametersNormalAsync(masterInstrument, df);

                    // Null comes back when the datafeed does not support the request, when it was
                    // cancelled, when no future expiries were found, or when the overall wait
                    // timed out; each case falls back to range mode.
                    if(availableParamters == null)
                    {
                        Log.Warn($"Unable to get aviable OptionsParamater normal. Will retry with previod range...");
                        // The range lookup can also return null, in which case this datafeed is
                        // skipped.
                        availableParamters = await GetAvailableOptionParametersPerRangeAsync(masterInstrument, df);
                    }

                    if (availableParamters == null)
                        continue;

                    IEnumerable<FutureExpiries> futureExpirys =
                        availableParamters.FutureExpirys.Distinct()
                            .Where(t => t.Underlying.DatafeedInstruments.Any(d => df.Equals(d)));
                    IEnumerable<OptionExpiration> optionExpirations =
                        availableParamters.OptionExpirations.Distinct()
                            .Where(e => e.Underlying.DatafeedInstruments.Any(d => df.Equals(d)));

                    availableParamters = new AvailableOptionsParameters(futureExpirys, optionExpirations);
                }
                
                var strikes = GetStrikeParameters(df);

#else
                // The datafeed's available option parameters become the chain's options: one option instrument for each
                // parameter, paired by expiry and strike.
                var request = df.GetAvailableOptionsParametersAsync(masterInstrument, CancellationToken.None);
                var availableParamters = request == null ? null : await request.ConfigureAwait(false);
                if (availableParamters == null)
                {
                    Log.Warn($"GetAvailableOptionsParameters returns null - probably not supportet by datafeed {df.Name}");
                    continue;
                }
                result = OptionChainFactory.Create(masterInstrument, availableParamters.Parameters.Select(p =>
                    GetOrCreateInstrument(new OptionUnderlying(masterInstrument.Symbol, p.Expiry, p.Strike, p.OptionType), Guid.Empty)));
                AddParameters(availableParamters.Parameters);
#endif
#if UNRESOLVED_API
                // When several datafeeds qualify, each gets its own cached chain, and the chain
                // built last is the one returned.
                result = new OptionChain(this, masterInstrument, availableParamters);

                result.BuildChain(strikes);

#endif
                // Add throws if the key is already present, so two concurrent calls for the same
                // uncached instrument can collide here.
                chainCache.Add(key, result);
            }

            return result;
        }

#if UNRESOLVED_API
        /// <summary>
        /// Asks the datafeed for all expiries in one request, creates any expiry instruments not
        /// yet known, then queries each expiry from now until its date. The whole attempt is
        /// bounded by a timeout.
        /// </summary>
        private async Task<AvailableOptionsParameters> GetAvailableOptionParametersNormalAsync(IInstrument a, IDatafeedOptionInstruments b)
        {
            var datafeed = b;
            var masterInstrument = a;
            var keepRunning = true;

            List<Task<AvailableOptionsParameters>> tasks = new List<Task<AvailableOptionsParameters>>();
            var CancelTokenSource = new CancellationTokenSource();
            var CancelToken = CancelTokenSource.Token;

            Task<AvailableOptionsParameters> mainTask = null;
            mainTask = Task<AvailableOptionsParameters>.Factory.StartNew(() =>
            {
                IDatafeed brokerDatafeed = DatafeedManager.Current.GetDatafeedById(datafeed.DataFeedId);

                if (brokerDatafeed == null)
                    throw new Exception("Datafeed is null!");

                // The cancel token passed here comes from a source that is never cancelled in this
                // method, so the check below only matters if the datafeed cancels on its own side.
                var taskData = brokerDatafeed.GetAvailableOptionParameters(masterInstrument, datafeed, CancelToken);

                if (taskData == null)
                {
                    Log.Warn($"GetAvailableOptionParameters returns null - probably not supportet by datafeed");
                    return null;
                }
                if (CancelToken.IsCancellationRequested)
                {
                    Log.Warn($"Canceling. Operation was aborted by CancellationRequested. Will retry to get range...");
                    
                    return null;
                }

                var futureExpirys =
                    taskData.FutureExpirys.Where(t => t.Underlying.DatafeedInstruments.Any(d => datafeed.Equals(d)))
                        .Distinct();
                var optionExpirations = taskData.OptionExpirations.Where(e => e.Underlying.DatafeedInstruments.Any(d => datafeed.Equals(d))).Distinct();

                foreach (FutureExpiries t in futureExpirys)
                {
                    // Matches the expiry by date against non-option instruments that carry this
                    // master instrument's symbol.
                    var expiryInstrument =
                        instrumentManager.Instruments.Values.Where(i => i.TypeOf != InstrumentType.Option).FirstOrDefault(i =>
                            i.Expiry != null && (DateTime) i.Expiry == t.Expiry && i.Symbol == masterInstrument.Symbol);
                    if (expiryInstrument == null)
                    {
                        Log.Debug($"Unknown expiry {t} not fount in repo. Will create...");
                        ((IInstrumentManagerInternal) instrumentManager)
                            .CreateInstrument(datafeed, masterInstrument, t.Underlying, masterInstrument.TypeOf, t.Expiry);
                        
                        // Registers the datafeed on the master instrument after each creation, so
                        // this runs once per missing expiry.
                        masterInstrument.AddDatafeedInstrument(datafeed);
                    }
                }

                foreach (OptionExpiration e in optionExpirations)
                {
                    Log.Info($"OptionExpiration {e}");
                    var expiryInstrument = instrumentManager.Instruments.Values.FirstOrDefault(i =>
                        i.Expiry != null && (DateTime) i.Expiry == e.Expiration && i.TypeOf != InstrumentType.Option && i.Symbol == masterInstrument.Symbol);

                    if (expiryInstrument == null)
                    {
                        Log.Debug($"Unknown expiry {e} not fount in repo. Will create...");
                        ((IInstrumentManagerInternal) instrumentManager)
                            .CreateInstrument(datafeed, masterInstrument, e.Underlying, masterInstrument.TypeOf, e.Expiration); 

                        masterInstrument.AddDatafeedInstrument(datafeed);
                    }
                }

                var expiryDates = futureExpirys.Select(e => e.Expiry).ToList();
                expiryDates.AddRange(optionExpirations.Select(e => e.Expiration));

                // Returning null with no future expiries makes the caller fall back to range mode,
                // even if option expirations were found.
                if (futureExpirys.Count() == 0)
                {
                    keepRunning = false;
                    return null;
                }

                List<Task<AvailableOptionsParameters>> childTasks = new List<Task<AvailableOptionsParameters>>();

                // Starts one request per expiry date, futures first and then options, each
                // covering the window from now up to that expiry in the exchange's time zone.
                foreach (var expiryDate in expiryDates)
                {
                    childTasks.Add(Task<AvailableOptionsParameters>.Factory.StartNew(() =>
                    {
                        IDatafeed df = DatafeedManager.Current.GetDatafeedById(datafeed.DataFeedId);

                        Log.Debug(
                            $"Retrieving OptionParameter for datafeed/datafeedinstrumentSymbol/masterinstrument {df.DatafeedType.Name} w/ {datafeed.Symbol} w/ {masterInstrument.Symbol}...");

                        // Converts from the exchange country's time zone to local time, so the
                        // request window is expressed in local time.
                        DateTime startTime = TimeZoneInfo.ConvertTime(DateTimes.Now,
                            datafeed.Exchange.Country.TimeZone, TimeZoneInfo.Local);

                        DateTime endTime = TimeZoneInfo.ConvertTime(expiryDate,
                            datafeed.Exchange.Country.TimeZone, TimeZoneInfo.Local);

                        Log.Debug(
                            $"Options are about to expire on {expiryDate}. Will request between {startTime} and {endTime}");

                        var retval = df.GetAvailableOptionParameters(masterInstrument, datafeed, CancelToken,
                            expiryDate, startTime, endTime);

                        return retval;
                    }));
                }

                // Blocks the worker thread until every per-expiry request has finished. Their
                // results are collected but the method returns only the initial taskData.
                Task.WaitAll(childTasks.ToArray());

                foreach(var childTask in childTasks)
                    tasks.Add(childTask);

                // Task.Delay(0) completes at once, so this continuation runs almost immediately
                // instead of waiting 15 minutes; the Wait call only caps how long the thread
                // blocks for it.
                Task.Delay(0).ContinueWith(t =>
                {
                    Log.Warn($"Break out due timeout!");
                    keepRunning = false;
                }).Wait(TimeSpan.FromMinutes(15));

                return taskData;
            }, CancelToken);

            
            var timeoutSource = new CancellationTokenSource();
            // CancelAfter with an int takes milliseconds, so this value is read as milliseconds
            // despite the "Sec" in its name.
            timeoutSource.CancelAfter(Settings.GetAvailableOptionParametersTimeoutSec);

            // The timeout token only stops Task.Run from starting; once the delegate is running,
            // awaiting mainTask is not interrupted, so a stuck request still blocks here.
            var waitingTask = Task.Run(async () =>
                await mainTask.ConfigureAwait(false), timeoutSource.Token);

            await waitingTask.ContinueWith(x => { if (x.IsCanceled) Log.Warn($"attempt canceled due timeout! Will retry in range mode!"); },
                TaskContinuationOptions.None).ConfigureAwait(false);

            // Result rethrows any exception raised inside mainTask, such as a missing datafeed, as
            // an AggregateException.
            return waitingTask.IsCanceled ? null : waitingTask.Result;
        }

        /// <summary>
        /// Walks date windows starting from the configured range start, gathers the future and
        /// option expirations from each window, and then loads option parameters for every expiry
        /// instrument found.
        /// </summary>
        private async Task<AvailableOptionsParameters> GetAvailableOptionParametersPerRangeAsync(IInstrument a, IDatafeedOptionInstruments b)
        {
            var datafeed = b;
            var masterInstrument = a;

            var optionParameters = new List<OptionParameter>();
            var futureExpirys = new List<FutureExpiries>();
            var optionExpirations = new List<OptionExpiration>();

            var tasks = new List<Task<AvailableOptionsParameters>>();
            var CancelTokenSource = new CancellationTokenSource();
            var CancelToken = CancelTokenSource.Token;
            var keepRunning = true;

            Task<AvailableOptionsParameters> mainTask = null;
            mainTask = Task<AvailableOptionsParameters>.Factory.StartNew(() =>
            {
                var dateList = new List<DateTime>();
                var firstRun = true;
                // The loop has no step expression; it only ends on a break or when keepRunning
                // becomes false.
                for (var i = ApplicationSettings.Instance.OptionParameterRequestRangeStart;
                    keepRunning;)
                {
                    // After the first pass, a master instrument whose expiry is the default
                    // DateTime stops after one window.
                    if (masterInstrument.Expiry != null && (DateTime) masterInstrument.Expiry == default(DateTime) && firstRun == false)
                        break;

                    IDatafeed brokerDatafeed = DatafeedManager.Current.GetDatafeedById(datafeed.DataFeedId);

                    if (brokerDatafeed == null)
                        throw new Exception("Datafeed is null!");

                    DateTime end;
                    DateTime begin;

                    switch (ApplicationSettings.Instance.OptionRequestRangeType)
                    {
                        case TimeSpanType.Days:
                            // Day mode: a window that ends at 23:59 on day i and starts
                            // OptionRequestRangeDays days earlier at midnight. For example, with i
                            // = 10 March and 3 days, the window runs from 7 March 00:00 to 10
                            // March 23:59.
                            end = new DateTime(i.Year, i.Month, i.Day, 23, 59, 0);
                            begin = new DateTime(i.Year, i.Month, i.Day, 00, 00, 0)
                                .AddDays(ApplicationSettings.Instance.OptionRequestRangeDays * (-1));
                            break;

                        case TimeSpanType.Weeks:
                            // Week mode: the window ends on the last day of i's ISO week and
                            // starts that many weeks before the first day of the week.
                            GetFirstAndLastDayOfIsoWeek(i.Year, i.Month, i.Day, out DateTime firstDayOfWeek,
                                out DateTime lastDayOfWeek);
                            end = new DateTime(lastDayOfWeek.Year, lastDayOfWeek.Month, lastDayOfWeek.Day, 23, 59, 0);
                            begin = new DateTime(firstDayOfWeek.Year, firstDayOfWeek.Month, firstDayOfWeek.Day, 00, 00, 0)
                                .AddDays((ApplicationSettings.Instance.OptionRequestRangeWeeks * (-1)) * 7);
                            break;

                        case TimeSpanType.Month:
                            // Month mode: the window ends on the last day of i's month and starts
                            // OptionRequestRangeMonth months before the first of that month.
                            end = new DateTime(i.Year, i.Month, DateTime.DaysInMonth(i.Year, i.Month), 23, 59, 0);
                            begin = new DateTime(i.Year, i.Month, 01, 00, 00, 0)
                                .AddMonths((ApplicationSettings.Instance.OptionRequestRangeMonth * (-1)));
                            break;
                        

                        default:
                            throw new InvalidEnumArgumentException(
                                $"Invalid EnumType! {ApplicationSettings.Instance.OptionRequestRangeType}");
                    }

                    var taskData = brokerDatafeed.GetAvailableOptionParameters(masterInstrument, datafeed, CancelToken, default(DateTime), begin, end);
                    if (taskData == null)
                    {
                        Log.Warn($"GetAvailableOptionParameters returns null - probably not supportet by datafeed");
                        break;
                    }

                    foreach (var item in taskData.FutureExpirys)
                    {
                        Log.Debug($"In Loop: Adding {item}");
                        futureExpirys.Add(item);
                    }

                    foreach (var item in taskData.OptionExpirations)
                    {
                        Log.Debug($"In Loop Adding {item}");
                        optionExpirations.Add(item);
                    }
                   
                    
                    // The first pass moves the cursor forward by OptionRequestRangeWeeks weeks and
                    // every later pass moves it back by the same amount, whatever the range type
                    // is. With 2 weeks, the cursor moves +14 days and then -14 days, -14 days and
                    // so on.
                    if (firstRun)
                    {
                        i = i.AddDays(ApplicationSettings.Instance.OptionRequestRangeWeeks * 7);
                        firstRun = false;
                    }
                    else
                    {
                        i = i.AddDays(ApplicationSettings.Instance.OptionRequestRangeWeeks * (-7));
                    }

                    if (keepRunning == false)
                    {
                        Log.Warn($"Break due keepRunning was set to false...");
                        break;
                    }

                    // Adds only parameters whose symbol contains the symbol of a supported option
                    // instrument of this datafeed. The cast throws if a matching item is an
                    // IOptionParameter that is not an OptionParameter.
                    foreach (var df in datafeed.GetDatafeed().GetSupportedInstruments().Where(d => d is IDatafeedOptionInstruments).Cast<IDatafeedOptionInstruments>())
                    {
                        AddParameters(taskData.GetParameters().Where(x => x is IOptionParameter && x.Symbol.Contains($"{df.Symbol}")).Cast<OptionParameter>().ToList());
                    }
                }

                // The casts rely on ProcessFutureExpiry returning a List. Futures and options go
                // through separate calls so each call sees only one kind of expiry.
                List<IInstrument> expiryFutureInstruments = (List<IInstrument>)ProcessFutureExpiry(masterInstrument, new AvailableOptionsParameters(futureExpirys.Distinct(), new List<OptionExpiration>()));
                List<IInstrument> expiryOptionsInstruments = (List<IInstrument>)ProcessFutureExpiry(masterInstrument, new AvailableOptionsParameters(new List<FutureExpiries>(), optionExpirations.Distinct()));

                IInstrument[] expiryInstruments = new IInstrument[expiryFutureInstruments.Count + expiryOptionsInstruments.Count()];
                expiryFutureInstruments.CopyTo(expiryInstruments, 0);
                expiryOptionsInstruments.CopyTo(expiryInstruments, expiryFutureInstruments.Count);

                // Drops instruments that have no expiry or only a default one before loading
                // parameters.
                expiryInstruments = expiryInstruments.Where(i => i.Expiry != null && (DateTime)i.Expiry != default(DateTime)).ToArray();

                if (expiryInstruments.Count() <= 0)
                {
                    Log.Warn($"No instruments found. Break...");
                    keepRunning = false;
                    return new AvailableOptionsParameters(futureExpirys, optionExpirations);
                }
                if(keepRunning == false)
                {
                    Log.Warn($"Break loop by 'keepRunning == false'");
                    
                    return null;
                }

                var taskScheduler = new ThreadPerTaskScheduler();

                // Starts a parameter load for each expiry instrument on its own thread. Their
                // completion is not awaited: the method returns right away, and the continuation
                // result only goes into the local task list.
                var childTask = Task<AvailableOptionsParameters>.Factory.ContinueWhenAll(
                    expiryInstruments.Select(expiry => (Task) Task.Factory.StartNew(() =>
                    {
                        if (expiry is IDatafeedOptionInstruments && expiry.Expiry == null)
                        {
                            throw new ArgumentException("We can't handle option instruments, since we don't have an expiry.");
                        }
                       
                        // The cast throws for an expiry instrument that is not an
                        // IDatafeedOptionInstruments.
                        var param = ValbeZa.API.API.GetOptionParameters((IDatafeedOptionInstruments) expiry);
                        Log.Info($"Still {param.Count} to go. Expiry {expiry.Expiry}, Symbol {expiry.Symbol}...");
                        // The loads run in parallel, so appends to the shared list are serialized.
                        lock (optionParameters)
                        {
                            optionParameters.AddRange(param);
                        }
                    }, CancellationToken.None, TaskCreationOptions.AttachedToParent, taskScheduler)).ToArray(),
                    _ =>
                    {
                        Log.Debug($"Finished loading option parameters");
                        keepRunning = false;

                        return new AvailableOptionsParameters(futureExpirys, optionExpirations);
                    });
                tasks.Add(childTask);

                return new AvailableOptionsParameters(futureExpirys, optionExpirations);
            }, CancelToken);

            var timeoutSource = new CancellationTokenSource();
            timeoutSource.CancelAfter(Settings.GetAvailableOptionParametersTimeoutSec);

            var waitingTask = Task.Run(async () =>
                await mainTask.ConfigureAwait(false), timeoutSource.Token);

            await waitingTask.ContinueWith(x => {
                if (x.IsCanceled) Log.Warn($"attempt canceled due timeout!"); },
                TaskContinuationOptions.None).ConfigureAwait(false);

            // Reading mainTask.Result blocks if the wait was cancelled before mainTask finished,
            // but the IsCanceled check is evaluated first.
            if (waitingTask.IsCanceled || mainTask.Result == null)
                return null;
            else
                return waitingTask.Result;
        }

        private async Task<AvailableOptionsParameters> GetAvailableOptionParametersPerDataProviderAsync(IInstrument masterInstrument, IDatafeedOptionInstruments datafeed)
        {
            var retval = new AvailableOptionsParameters(new List<FutureExpiries>(), new List<OptionExpiration>());
            return await Task.FromResult(retval).ConfigureAwait(false);
        }

        /// <summary>
        /// Event handler that rebuilds the strikes of an already cached chain. It never builds a
        /// new chain, and because it is async void, exceptions are not seen by the event source.
        /// </summary>
        private async void OnOptionParametersReceived(OptionUpdate optionUpdate)
        {
            var chain = await GetOptionChainAsync(optionUpdate.MasterInstrument, true) as OptionChain;

            if (chain == null)
            {
                Log.Warn($"Received an unexpected option update for {optionUpdate.MasterInstrument}. We won't do anything with it.");
                return;
            }

            // The as cast yields null when the master instrument is not an OptionUnderlying.
            var strikes = GetStrikeParameters(optionUpdate.MasterInstrument as OptionUnderlying);

            chain.BuildChain(strikes);
        }

        private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs args)
        {
            Panel.Default.SendErrorInformation(args.Exception.Message, args.Exception);
        }

#endif
        private void OnPermitExceptionOccurred(IInstrument instrument, Exception exception)
        {
            if (exception == null) return;
            Log.Warn($"Exception of type {exception.GetType()} occurred with message: {exception.Message}.");
        }

        /// <summary>
        /// True when the exception text, including inner exceptions and the stack, does not contain
        /// the marker string, compared case-insensitively.
        /// </summary>
        private static bool DoesNotHaveInvalidPointValueSymbols(Exception exception)
        {
            var result = exception.ToString().IndexOf("INVALID_POINT_VALUE_SYMBOLS", StringComparison.OrdinalIgnoreCase) <
                         0;
            return result;
        }

#if UNRESOLVED_API
        private static OptionChain GetOrCreatePoint(IInstrument instrument)
        {
            return new OptionChain(null, instrument, new AvailableOptionsParameters(new List<FutureExpiries>(), new List<OptionExpiration>()));
        }

        private OptionParameter CreateOrGetParameter(DateTime expiry, double strike, OptionType type)
        {
            // Matches on the master instrument's expiry, the strike within 0.001, and the option
            // type. SingleOrDefault throws if two cached parameters match.
            var cached = optionParametersIdIndex.Values.Where(x => x.MasterInstrument != null).SingleOrDefault(x =>
            {
                DateTime masterExpiry = default(DateTime);
                // The as cast on the next line yields null, and then throws, when the master
                // instrument has an expiry but is not an OptionUnderlying.
                if((DateTime?)(x.MasterInstrument).Expiry != null)
                    masterExpiry = (DateTime)(x.MasterInstrument as OptionUnderlying).Expiry;
                return masterExpiry == expiry && Math.Abs(x.Strike - strike) < 0.001 && x.OptionType == type;
            });
            if (cached != null) return cached as OptionParameter;
            
            var optionUnderlying = OptionUnderlying.GetOrCreateOptionUnderlying(this, instrumentManager, expiry);
            // A newly created parameter is not added to optionParametersIdIndex here, so repeated
            // calls create new instances.
            var retval = new OptionParameter(null, optionUnderlying, strike, type);
            return retval;
        }

        private IDatafeedOptionInstruments GetDatafeed(IInstrument masterInstrument)
        {
            var datafeeds = masterInstrument.GetDatafeedInstruments();
            var datafeed = datafeeds.FirstOrDefault(x => x is IDatafeedOptionInstruments);

            if (datafeed == null)
            {
                throw new InvalidOperationException(
                    $"Unable to get any datafeed for instrument {masterInstrument} that is able to provide option parameters.");
            }

            return (IDatafeedOptionInstruments) datafeed;
        }

        private void LoadCachedOptionTypesIntoOptionsChain()
        {
            // Uses the master instrument of any indexed parameter as its source; with an empty
            // index nothing is loaded.
            var datafeed = optionParametersIdIndex.Values.Select(x => x.MasterInstrument).FirstOrDefault();

            if (datafeed == null)
            {
                Log.Debug("Unable to load any option type");
                return;
            }

            var optionParameterTypes = OptionSaveRecordStorage.ReadAll();
            var defaultBrokerId = datafeed.GetDatafeed().BrokerID;

            var brokerOptionsChain =
                from dp in chainCache.Values
                from entry in dp.EntryByExpiryAndInternalContractIdIndex.Values
                where entry.OptionParameter.DataSource == defaultBrokerId
                select new
                {
                    Value = entry
                };

            // ToDictionary throws if two saved records share a SaveId.
            var dictionary = optionParameterTypes.ToDictionary(optionParameterType => optionParameterType.SaveId);

            foreach (var brokerOption in brokerOptionsChain)
            {
                OptionSaveRecord optionParameterType;

                // Chain entries are matched to saved records by their data source id; entries
                // without a saved record, or whose record has an empty name, keep their current
                // name.
                if (!dictionary.TryGetValue(brokerOption.Value.OptionParameter.DataSourceId, out optionParameterType))
                {
                    continue;
                }

                if (String.IsNullOrEmpty(optionParameterType.DvsName)) continue;

                var optionParameter = (OptionParameter) brokerOption.Value.OptionParameter;
                optionParameter.DvsName = optionParameterType.DvsName;
            }
        }

        private IEnumerable<IInstrument> ProcessFutureExpiry(IInstrument instrument, AvailableOptionsParameters parameters)
        {
            var result = new List<IInstrument>();

            // uint.MaxValue is passed through unchanged to AknowledgeMasterInstrument.
            var (_, masterInstrument) = instrumentManager.AknowledgeMasterInstrument(instrument.Symbol, instrument,
                uint.MaxValue);

            // Expiry instruments are produced only for a FutureRoot and only from its future
            // expiries; any other master returns an empty list.
            if (masterInstrument is FutureRoot)
            {
                result.AddRange(from future in parameters.FutureExpirys
                    from underlyingDatafeed in future.Underlying.DatafeedInstruments
                    where underlyingDatafeed is IDatafeedFutureExpiryInstrument
                    select instrumentManager.AknowledgeExpiryInstrument(instrument.Symbol, instrument, future.Expiry,
                        (IDatafeedFutureExpiryInstrument) underlyingDatafeed));
            } else if (masterInstrument is OptionUnderlying)
            {
                Log.Debug("No accurate calucation based on the underying will be done, since we have default expiry dates.");
            }



            return result;
        }

        private void ProcessFutureOptionParameters(IInstrument instrument, IList<OptionParameter> parameters)
        {
            var (_, masterInstrument) = instrumentManager.AknowledgeMasterInstrument(instrument.Symbol, instrument,
                uint.MaxValue);

            if (masterInstrument == null)
            {
                Log.Debug($"Option parameters received for unknown masterInstrument?: {instrument.Symbol}.");
                return;
            }

            // Groups parameters by expiry so each expiry instrument and option underlying is
            // created once before its strikes.
            var groupedOptionParameters = parameters.GroupBy(x => x.Expiry).ToDictionary(x => x.Key, x => x.ToList());
            var lastIndex = groupedOptionParameters.Count();
            var i = 0;
            
            foreach (var pair in groupedOptionParameters)
            {
                var expiry = pair.Key;
                var groupParameters = pair.Value;
                Log.Debug($"Creating all expiry instruments: {++i}/{lastIndex}.");
                instrumentManager.AknowledgeExpiryInstrument(instrument.Symbol, instrument, expiry);
                OptionUnderlying.GetOrCreateOptionUnderlying(this, instrumentManager, expiry);

                foreach (var parameter in groupParameters)
                {
                    // The return value is discarded; the call only has effect through any creation
                    // done inside it.
                    CreateOrGetParameter(expiry, parameter.Strike, parameter.OptionType);
                }

                if (instrument is IDatafeedOptionInstruments)
                {
                    AddParameters(groupParameters);
                }
            }
        }

        private void ProcessSingleOptionParameters(IInstrument instrument, IList<OptionParameter> parameters)
        {
            var groupedOptionParameters = parameters.GroupBy(x => x.Expiry).ToDictionary(x => x.Key, x => x.ToList());
            var lastIndex = groupedOptionParameters.Count();
            var i = 0;
            // Logged once before the loop, so it always shows 1 out of the group count.
            Log.Debug($"Creating all expiry instruments: {++i}/{lastIndex}.");

            foreach (var expiry in groupedOptionParameters.Keys)
            {
                instrumentManager.AknowledgeExpiryInstrument(instrument.Symbol, instrument, expiry);
            }
        }

#endif
        public IInstrument GetOrCreateInstrument(OptionUnderlying underlying, Guid datafeedId, double? pointValue = null, InstrumentType? instrumentType = null,
            Currencies? currency = null, Exchanges? exchange = null,
            Exchanges[] alternativeExchanges = null, string description = null)
        {
            // An existing datafeed instrument for this datafeed id is returned as is, except that
            // its type is overwritten when one is given. In that case the other arguments are
            // ignored.
            // (The option instruments are the manager's instruments of type option, one for each underlying.)
            var result = instrumentManager.Options.OfType<Instrument>().FirstOrDefault(i => underlying.Equals(OptionUnderlying.From(i)));
            
            if (result != null) { 
                if (instrumentType != null) 
                    result.InstrumentType = (InstrumentType)instrumentType;
                
                return result;
            }

            // Defaults used when creating a new instrument: USD, a point value of 1, the Option
            // type, and the description "Option".
            if (currency == null) currency = Currencies.USD;
            if (pointValue == null) pointValue = 1D;
            if (instrumentType == null) instrumentType = InstrumentType.Option;
            if (description == null) description = "Option";

            // Without an exchange, the alternative exchanges are not set either.
            if (exchange == null)
            {
                result = new Instrument(core)
                {
                    Symbol = underlying.Symbol, InstrumentType = instrumentType.Value, PointValue = pointValue.Value, Currency = currency.Value,
                    Expiry = underlying.Expiry,
                    Name = description,
                    OptionInfo = new OptionParameter(underlying.Expiry, underlying.Strike, underlying.OptionType),
                };
                
            }
            else
            {
                result = new Instrument(core)
                {
                    Symbol = underlying.Symbol, InstrumentType = instrumentType.Value, PointValue = pointValue.Value, Currency = currency.Value,
                    Exchange = exchange.Value,
                    Expiry = underlying.Expiry,
                    Name = description,
                    OptionInfo = new OptionParameter(underlying.Expiry, underlying.Strike, underlying.OptionType),
                };
                
            }

            return result;
        }

        public OptionExpiryMode? GetExpiryMode(DateTime expiry)
        {
#if UNRESOLVED_API
            // Among the settings that match, the one with the highest Month wins. Unknown is
            // mapped to null, the same as when nothing matches.
            var option = Settings.ExchangeExpirationOptions.OrderByDescending(x => x.Month).FirstOrDefault(x => x.IsMatch(expiry));

            if (option != null)
            {
                var mode = option.Mode == OptionExpiryMode.Unknown ? null : (OptionExpiryMode?) option.Mode;

                return mode;
            }
#endif
            // No exchange expiration options are set here, so no expiry mode is known.
            return null;
        }

        /// <summary>
        /// Indexes option parameters by their id (a parameter read again replaces the one of its id).
        /// </summary>
        private void AddParameters(IEnumerable<OptionParameter> parameters)
        {
            if (parameters == null) return;
            lock (optionParametersIdIndex)
                foreach (var parameter in parameters)
                    optionParametersIdIndex[parameter.Id] = parameter;
        }
    }
}
