/*
 * Collects entries from the application's log files and posts them in batches to a configured web
 * endpoint. A one-shot timer drives the loop: StartProcessing creates it behind the inProcess
 * flag, each OnFlushTimer pass runs FlushAsync and re-arms the timer for scanPeriod, and
 * StopProcessing or Dispose halts it. Authentication, disconnect and connection-status events,
 * plus a long-running scanner started from ScheduleFlush, call StartProcessing, while a watcher
 * started in Init disposes the collector once the quit signal is seen. Each pass builds a state,
 * loads the ignore list, gathers entries newer than Utils.LastUploaded, filters them, posts them
 * and records what was sent so later passes skip it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TelteNor.LogCollector;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Errors;
using ValbeZa.Plugins.Utils;
using ValbeZa.Plugins.WebAPI.Basic;
using NLog;
using LogsCollectorState = ValbeZa.Plugins.TelteNor.LogCollector.LogsCollectorState;
using LogsCollectorUploadData = ValbeZa.Plugins.TelteNor.LogCollector.LogsCollectorUploadData;
using LogsCollectorUploadEntry = ValbeZa.Plugins.TelteNor.LogCollector.LogsCollectorUploadEntry;
using LogsCollectorIgnoreDesc = ValbeZa.Plugins.TelteNor.LogCollector.LogsCollectorIgnoreDesc;
using LogsCollectorUploadEntryUnique = ValbeZa.Plugins.TelteNor.LogCollector.LogsCollectorUploadEntryUnique;

namespace ValbeZa.Log {
	internal partial class LogsCollector : IInitable, IDisposable {
		/// <summary>
		/// Gap between the end of one pass and the start of the next; the timer is re-armed with it
		/// after each flush rather than given a period, so passes do not overlap.
		/// </summary>
		private static readonly TimeSpan scanPeriod = TimeSpan.FromSeconds(1);

		private readonly ICore core;
		private readonly CancellationTokenSource disposeCts = new CancellationTokenSource();
		private Timer timer;
		/// <summary>
		/// 1 while the flush loop should run, 0 otherwise; it is only touched through Interlocked
		/// or Volatile.
		/// </summary>
		private int inProcess;
		/// <summary>
		/// UniqueId of every entry posted successfully in this process; PrepareUploadAsync skips
		/// ids found here, on top of the timestamp filter.
		/// </summary>
		private readonly HashSet<string> alreadyUploaded = new HashSet<string>();
		/// <summary>
		/// Null until OnAuthenticationFinalStatus finds a configured setup; TryUploadAsync returns
		/// false on every pass while it is null.
		/// </summary>
		private Range<Version> collectorVersions;
		private readonly object ignoreListGuard = new object();
		/// <summary>
		/// Version-range keys the current ignore list was loaded for; one is read back as the "not
		/// target" range and the set is then replaced by the new keys.
		/// </summary>
		private readonly HashSet<string> ignoreListLoadedVersions;
		private List<LogsCollectorIgnoreDesc> ignoreList;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogsCollector(ICore core) {
			this.core = core ?? throw new ArgumentNullException(nameof(core));
			this.ignoreListLoadedVersions = new HashSet<string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init() {
			// Polls the quit signal in 1 ms waits until it fires or Dispose cancels the token; the
			// chained continuations run either way, unsubscribing, unregistering ScheduleFlush and
			// disposing.
			Task.Run(async () => {
				while (!disposeCts.IsCancellationRequested) {
					if (await Program.AppQuitSignal.WaitOneAsync(1, disposeCts.Token))
						break;
				}
			}).ContinueWith(_ => core.EventManager.ServiceConnectionStatusChanged -= OnServiceConnectionStatusChanged)
			  .ContinueWith(_ => TaskBootstrapper.Unregister(ScheduleFlush))
			  .ContinueWith(_ => Dispose());

			core.Authentication.FinalStatus += OnAuthenticationFinalStatus;
			core.Authentication.DisconnectRequest += OnDisconnectRequest;
			core.EventManager.ServiceConnectionStatusChanged += OnServiceConnectionStatusChanged;
			TaskBootstrapper.Register(ScheduleFlush);
		}

		private ValbeZaLogsCollectorConfiguration Settings => core.Options.Value.LogsCollector;

		/// <summary>
		/// False when Settings is null, disabled, or any listed value is null; each pass checks it
		/// again.
		/// </summary>
		private bool IsConfigured => Settings is {
			IsEnabled: true,
			BaseUrl: not null,
			Email: not null,
			ValbeZaVersion: not null,
			InstallationUUID: not null,
			WorkingUUID: not null,
			UserId: not null
		};

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartProcessing() {
			// Only the caller that flips the flag from 0 to 1 creates a timer; it fires once at
			// once (zero due time, no period) and OnFlushTimer re-arms it.
			if (Interlocked.Exchange(ref inProcess, 1) == 0) {
				timer = new Timer(OnFlushTimer, null, TimeSpan.Zero, Timeout.InfiniteTimeSpan);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopProcessing() {
			// Disarms the timer without disposing it, so a callback already running can still call
			// Change; clearing the flag afterwards keeps that callback from re-arming.
			timer?.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);

			Interlocked.Exchange(ref inProcess, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async void OnAuthenticationFinalStatus(object sender, EventArgs e) {
			// Setup runs once; after collectorVersions is set, later final-status events return
			// here.
			if (collectorVersions is not null)
				return;

			// A zero timeout only samples the quit signal; an app already quitting gets disposal
			// instead of a start.
			if (await Program.AppQuitSignal.WaitOneAsync(0, disposeCts.Token).ConfigureAwait(false)) {
				Dispose();
				return;
			}

			// IsConfigured and LogCollectorVersions are read only after the options have loaded.
			await core.Options.WaitUntilLoadAsync(disposeCts.Token).ConfigureAwait(false);
			if (!IsConfigured)
				return;

			collectorVersions = Settings.LogCollectorVersions;
			StartProcessing();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDisconnectRequest(object sender, EventArgs e) {
			StartProcessing();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async void OnServiceConnectionStatusChanged(object sender, EventArgs<TelteNorConnectionStatus> e) {
			await core.Options.WaitUntilLoadAsync(disposeCts.Token).ConfigureAwait(false);

			// Only the Connecting status starts the loop; every other status stops it.
			if (e.Value == TelteNorConnectionStatus.Connecting)
				StartProcessing();
			else
				StopProcessing();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			StopProcessing();

			// StopProcessing runs first so no new pass starts; the token source is cancelled, not disposed,
			// because a pass or a timer callback already under way still reads its token.
			disposeCts.Cancel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async void OnFlushTimer(object state) {
			if (disposeCts.IsCancellationRequested)
				return;
			try {
				await FlushAsync().ConfigureAwait(false);
			} finally {
				// Rescheduling happens only if inProcess is still 1; StopProcessing resets it to
				// 0, so a stop during a flush ends the loop after the current pass. (It stays 1
				// while the loop runs, so StartProcessing makes no second timer.)
				if (
					!disposeCts.IsCancellationRequested
					&& timer != null
					&& Volatile.Read(ref inProcess) != 0
				)
					timer.Change(scanPeriod, Timeout.InfiniteTimeSpan);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task FlushAsync() {
			// Runs one upload pass on the thread pool. A cancelled pass or a true result passes
			// through; otherwise a 10 ms wait on the quit signal decides. For example, a pass
			// returns false while the quit signal is set, the wait returns true, and Dispose
			// follows.
			return Task
				.Run(TryUploadOnceAtATimeAsync, disposeCts.Token)
				.ContinueWith(_ => _.IsCanceled || _.Result ? _ : Program.AppQuitSignal.WaitOneAsync(10, disposeCts.Token))
				.Unwrap()
				// A pass or wait cancelled by Dispose ends the loop as the quit does.
				.ContinueWith(_ => { if (_.IsCanceled || _.Result) Dispose(); });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task<bool> TryUploadAsync() {
			// Returns true only when a TaskCanceledException escapes. Every other outcome, success
			// included, returns false, so the loop goes on, and other exceptions propagate.
			try {
				var state = await LoadStateAsync().ConfigureAwait(false);

				// While unconfigured, before authentication has set collectorVersions, or with no
				// known version, the pass does nothing.
				if (!IsConfigured || collectorVersions == null || state.Version == null)
					return false;

				var (data, ok) = await PrepareUploadAsync(state).ConfigureAwait(false);

				// Null data means nothing new to send. A false ok means the post failed; nothing
				// is recorded, so the same entries are gathered again next pass.
				if (data == null)
					return false;

				if (!ok)
					return false;

				// Recording the ids and the newest timestamp keeps the next pass from posting
				// these entries again; LastUploaded feeds LastProcessedEntryUtc in LoadStateAsync.
				foreach (var entry in data.LogEntries)
					alreadyUploaded.Add(entry.UniqueId);
				Utils.LastUploaded = data.LastLogEntry;

				return false;
			} catch (TaskCanceledException) {
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task<Pair<LogsCollectorUploadData, bool>> PrepareUploadAsync(LogsCollectorState state) {
			// Log sets are read newest-created first; each name without extension goes to Reader
			// and is used as the prefix of every entry's N.
			var nlogsets = Target.BaseLogConfig.Files().OrderByDescending(_ => _.DateCreated).Select(_ => _.NameNoExt);
			var utcnow = DateTime.UtcNow;
			var lasttime = state.LastProcessedEntryUtc;

			await LoadIgnoreListIfNeedAsync().ConfigureAwait(false);

			// load all entries
			var entries = new Dictionary<LogsCollectorUploadEntryUnique, LogsCollectorUploadEntry>();

			foreach (var nname in nlogsets) {
				// A quit seen between files stops reading, but entries gathered so far are still
				// posted.
				if (Program.AppQuitSignal.WaitOne(0))
					break;

				var logsToLoad = Target.BaseLogConfig.Reader(nname);

				foreach (var entry in logsToLoad) {
					if (entry.Status is null || entry.Status.Level < InfoLogLevel.Info)
						continue;

					// Skips empty messages, messages over 255 characters and entries with more
					// than 10 properties; a null Properties passes, since the lifted comparison
					// with null is false.
					if (
						string.IsNullOrEmpty(entry.FormattedMessage)
						|| entry.FormattedMessage.Length > 255
						|| entry.Properties?.Count > 10
					)
						continue;

					// Only entries strictly newer than the last upload pass: with lasttime
					// 10:00:05, an entry at 10:00:05 is dropped and one at 10:00:06 kept.
					if (lasttime >= entry.EntryTimestamp)
						continue;

					var data = new LogsCollectorUploadEntry {
						S = "myag.ther",

						Sid = state.SessionID,

						N = nname + "." + entry.LogRawLevel,
						T = entry.EntryTimestamp,
						L = (int) entry.Status.Level,

						M = entry.FormattedMessage
					};

					if (alreadyUploaded.Contains(data.UniqueId))
						continue;

					if (IsIgnoreLogEntry(data))
						continue;

					// Keyed by Unique, so an entry read later replaces an earlier one with the
					// same key.
					entries[data.Unique] = data;
				}
			}

			// No new entries counts as success with no data, and TryUploadAsync records nothing.
			if (entries.Count <= 0)
				return Pair.Create<LogsCollectorUploadData, bool>(null, true);

			var list = entries.Values.OrderBy(entry => entry.T).ToList();

			var firstLogEntry = list.Min(_ => _.T);
			var lastLogEntry = list.Max(_ => _.T);

			// A null WorkingUUID or Version throws InvalidOperationException instead of posting.
			var uploadData = new LogsCollectorUploadData {
				Uuid = state.WorkingUUID ?? throw new InvalidOperationException(),
				Started = state.SessionStarted,
				Now = utcnow,
				FirstLogEntry = firstLogEntry,
				LastLogEntry = lastLogEntry,
				Version = state.Version ?? throw new InvalidOperationException(),
				LogEntries = list
			};

			// The bool from Utils.Perform becomes the pair's second item; the batch goes to
			// BaseUrl encoded as ASCII.
			bool sendOk = await Utils.Perform(
				() => WebApiClient.Post<LogsCollectorUploadResult>(
					state.BaseUrl, null, null, uploadData, Encoding.ASCII, 500
				)
			).ConfigureAwait(false);

			return Pair.Create<LogsCollectorUploadData, bool>(uploadData, sendOk);
		}

		/// <summary>
		/// Settings is read with ?., so a missing configuration leaves null fields that
		/// TryUploadAsync and PrepareUploadAsync reject.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task<LogsCollectorState> LoadStateAsync() => new LogsCollectorState {
			BaseUrl = Settings?.BaseUrl,
			Version = await core.ValbeZaInfo.GetVersion().ConfigureAwait(false),
			WorkingUUID = Settings?.WorkingUUID,
			LastProcessedEntryUtc = Utils.LastUploaded
		};

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal async Task LoadIgnoreListIfNeedAsync() {
			var config = Settings?.IgnoreListUrlConfig;
			// With no ignore-list configuration the list is empty, so IsIgnoreLogEntry matches
			// nothing.
			if (config is null) {
				ignoreList = new List<LogsCollectorIgnoreDesc>(0);
				return;
			}

			// Booleans sort false first, so a stored key the three-argument parse rejects is
			// picked before one it accepts; an empty set gives null.
			string key = ignoreListLoadedVersions
				.OrderBy(s => Utils.ParseLogsCollectorUploaderVersionRange(s, null, 3) != null)
				.FirstOrDefault();
			Range<Version> notTargets = (key is null ? null : Utils.ParseLogsCollectorUploaderVersionRange(key)) ?? LogCollectorInitValues.IgnoreListNotTargetClient;
			Range<Version> targets = Utils.ParseLogsCollectorUploaderVersionRange(config.Version, LogCollectorInitValues.IgnoreListTargetClient, 3);

			var cur = await core.ValbeZaInfo.GetVersion();
			// A missing current version or a hit on either range check leaves an empty list and
			// downloads nothing.
			if (cur is null || (notTargets is not null && notTargets.Follow(cur)) || (targets is not null && targets.Precede(cur))) {
				ignoreList = new List<LogsCollectorIgnoreDesc>(0);
				return;
			}

			var urls = config.Url ?? Enumerable.Empty<string>();

			// Every URL must be absolute before any is fetched; one bad URL throws out of
			// PrepareUploadAsync and ignoreList keeps its previous value.
			if (urls.Any(uri => !Uri.TryCreate(uri, UriKind.Absolute, out _)))
				throw new LinearException(new ErrorsDescription {
					LogLevel = LogLevel.Warn,
					ExcMessage = "Unexpected configuration data for logs collector ignore list",
					ChatMessage = "Unable to load configuration/functionality to collect ValbeZa logs"
				}, null);

			var list = new List<LogsCollectorIgnoreDesc>();

			foreach (var url in urls) {
				var info = new FileInfo(await core.Storage.GetFromUrl(
					url, IStorageRetrieveMethod.CacheElseRefresh, TimeSpan.FromDays(1)
				).ConfigureAwait(false));

				LogsCollectorIgnoreDesc[] entries;
				using (var stream = info.OpenRead()) {
					entries = await stream
						.Deserialize<LogsCollectorIgnoreDesc[]>(Encoding.ASCII)
						.ConfigureAwait(false);
				}

				// A null or empty array from one file adds nothing; the other files still count.
				if (entries is not { Length: > 0 })
					continue;

				list.AddRange(entries);
			}

			string normkey = $"{targets}";
			string[] loadedKeys = new[] { normkey, key }.Where(k => k != null).Distinct().ToArray();
			// Intersecting and then uniting leaves exactly loadedKeys: {"a","b"} with loadedKeys
			// {"c","a"} becomes {"a"}, then {"a","c"}.
			ignoreListLoadedVersions.IntersectWith(loadedKeys);
			ignoreListLoadedVersions.UnionWith(loadedKeys);

			ignoreList = list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsIgnoreLogEntry(LogsCollectorUploadEntry entry) {
			// Null or whitespace messages, or a list not yet loaded, are never ignored.
			if (
				entry.M is null ||
				ignoreList is not { } ||
				string.IsNullOrWhiteSpace(entry.M)
			)
				return false;

			bool matched = false;

			// Descriptors are checked in parallel; matched is only ever set to true, and
			// state.Stop ends the loop early after any match.
			Parallel.ForEach(
				ignoreList, (desc, state) => {
					var (version, frag, contains, startsWith, not) = desc;

					// A descriptor without frag matches only when its version contains the
					// message's Preview(256); its contains and startsWith lists are not consulted.
					if (frag is not { }) {
						if (version is not null && version.Contains(entry.M.Preview(256))) {
							matched = true;
							state.Stop();
						}

						return;
					}

					if (version is not null && !version.Contains(entry.S))
						return;

					string message = entry.M.Preview(4096);
					// A "not" substring in the message cancels both the contains and the
					// startsWith rule, but only for this descriptor.
					bool excluded = not is not null && not.Any(n => message.Contains(n));

					if (contains is not null && contains.Any(c => message.Contains(c)) && !excluded) {
						matched = true;

						state.Stop();
						return;
					}

					if (startsWith is not null && startsWith.Any(s => message.StartsWith(s)) && !excluded) {
						matched = true;

						state.Stop();
						return;
					}
				}
			);

			return matched;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task ScheduleFlush() {
			if (disposeCts.Token.IsCancellationRequested)
				return Task.CompletedTask;

			// The init signal is sampled once with a zero timeout; if it is unset the continuation
			// returns at once and the finally still runs.
			var scanner = Program.AppInitSignal.WaitOneAsync(0, disposeCts.Token).ContinueWith(_ => {
				try {
					if (!_.Result)
						return;

					// Loops every ~11 s on a thread of its own (it blocks between its checks),
					// retrying StartProcessing while configured, until
					// disposal, quit, or the init signal is reset.
					do {
						if (Program.AppQuitSignal.WaitOne(1))
							break;

						// StartProcessing does nothing while the loop already runs, so these calls
						// only restart it after a stop.
						if (IsConfigured)
							StartProcessing();
					} while (
						!disposeCts.Token.IsCancellationRequested
						&& !Program.AppQuitSignal.WaitOne(10)
						&& Program.AppInitSignal.WaitOne(0)
					);
				} finally {
					// However the scanner ends, clearing the flag lets the timer loop finish after
					// its current pass.
					StopProcessing();
				}
			}, CancellationToken.None, TaskContinuationOptions.LongRunning, TaskScheduler.Default);

			return scanner;
		}
	}
}
