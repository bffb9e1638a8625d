using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Log
{
	/// <summary>
	/// What the collector runs on: the application's init and quit signals (set by the log plug-in from the
	/// core), the tasks started once the application is up, the log files it reads and its upload helpers.
	/// </summary>
	internal partial class LogsCollector
	{
		private readonly SemaphoreSlim uploadGuard = new SemaphoreSlim(1, 1);

		/// <summary>
		/// A stop and a restart while a pass runs start a second timer; the passes take their turns, so no
		/// entry is read by one before the other has remembered it as uploaded.
		/// </summary>
		private async Task<bool> TryUploadOnceAtATimeAsync()
		{
			await uploadGuard.WaitAsync().ConfigureAwait(false);
			try
			{
				return await TryUploadAsync().ConfigureAwait(false);
			}
			finally
			{
				uploadGuard.Release();
			}
		}

		/// <summary>
		/// A signal that stays set until it is reset. Its waits count in seconds (the collector waits 1 s
		/// between its checks for the quit, 10 s between its passes).
		/// </summary>
		internal sealed class AppSignal
		{
			private volatile TaskCompletionSource<bool> _set = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

			public void Set() { _set.TrySetResult(true); }

			public void Reset()
			{
				if (_set.Task.IsCompleted)
					_set = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			}

			public bool WaitOne(int seconds) { return _set.Task.Wait(ToMilliseconds(seconds)); }

			private static int ToMilliseconds(int seconds) { return seconds == Timeout.Infinite ? Timeout.Infinite : seconds * 1000; }

			/// <summary>
			/// True when the signal is set within the time (Timeout.Infinite: until it is).
			/// </summary>
			public async Task<bool> WaitOneAsync(int seconds, CancellationToken cancellationToken)
			{
				var set = _set.Task;
				if (set.IsCompleted || seconds == 0)
					return set.IsCompleted;
				await Task.WhenAny(set, Task.Delay(ToMilliseconds(seconds), cancellationToken)).ConfigureAwait(false);
				cancellationToken.ThrowIfCancellationRequested();
				return set.IsCompleted;
			}
		}

		internal static class Program
		{
			/// <summary>
			/// Set once the core has loaded.
			/// </summary>
			public static readonly AppSignal AppInitSignal = new AppSignal();

			/// <summary>
			/// Set when the application closes.
			/// </summary>
			public static readonly AppSignal AppQuitSignal = new AppSignal();
		}

		/// <summary>
		/// Tasks run once the application is up (at once when it is).
		/// </summary>
		internal static class TaskBootstrapper
		{
			private static readonly List<Func<Task>> Tasks = new List<Func<Task>>();

			public static void Register(Func<Task> task)
			{
				lock (Tasks)
					Tasks.Add(task);
				Program.AppInitSignal.WaitOneAsync(Timeout.Infinite, CancellationToken.None).ContinueWith(_ =>
				{
					lock (Tasks)
						if (!Tasks.Contains(task))
							return;
					task();
				});
			}

			public static void Unregister(Func<Task> task)
			{
				lock (Tasks)
					Tasks.Remove(task);
			}
		}

		/// <summary>
		/// The log files of the log plug-in's directory.
		/// </summary>
		internal static class Target
		{
			public static LogFilesConfig BaseLogConfig { get; set; } = new LogFilesConfig(null);
		}

		internal sealed class LogFile
		{
			public string NameNoExt { get; set; }
			public DateTime DateCreated { get; set; }
		}

		internal sealed class LogFileEntryStatus
		{
			public InfoLogLevel Level { get; set; }
		}

		internal sealed class LogFileEntry
		{
			public DateTime EntryTimestamp { get; set; }
			public string LogRawLevel { get; set; }
			/// <summary>
			/// Null for the levels the info log doesn't have (trace, debug).
			/// </summary>
			public LogFileEntryStatus Status { get; set; }
			public string FormattedMessage { get; set; }
			public IDictionary<string, object> Properties { get; set; }
		}

		/// <summary>
		/// Reads the log files (*.log) of a directory, written in the log plug-in's layout
		/// ("date time LEVEL logger message", more lines for an exception).
		/// </summary>
		internal sealed class LogFilesConfig
		{
			private readonly string _directory;

			public LogFilesConfig(string directory)
			{
				_directory = directory;
			}

			public IEnumerable<LogFile> Files()
			{
				if (_directory == null || !Directory.Exists(_directory))
					return Enumerable.Empty<LogFile>();
				return new DirectoryInfo(_directory).GetFiles("*.log").Select(f => new LogFile { NameNoExt = Path.GetFileNameWithoutExtension(f.Name), DateCreated = f.CreationTimeUtc }).ToList();
			}

			public IEnumerable<LogFileEntry> Reader(string nameNoExt)
			{
				var entries = new List<LogFileEntry>();
				string[] lines;
				try
				{
					using (var stream = new FileStream(Path.Combine(_directory, nameNoExt + ".log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
					using (var reader = new StreamReader(stream))
						lines = reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				}
				catch (IOException)
				{
					return entries;
				}

				foreach (var line in lines.Select(l => l.TrimEnd('\r')))
				{
					var parts = line.Split(new[] { ' ' }, 5);
					DateTime time;
					if (parts.Length == 5 && DateTime.TryParseExact(parts[0] + " " + parts[1], "yyyy-MM-dd HH:mm:ss.ffff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out time))
					{
						entries.Add(new LogFileEntry { EntryTimestamp = time.ToUniversalTime(), LogRawLevel = parts[2], Status = ToStatus(parts[2]), FormattedMessage = parts[4] });
					}
					else if (entries.Count > 0)
					{
						entries[entries.Count - 1].FormattedMessage += Environment.NewLine + line;
					}
				}
				return entries;
			}

			private static LogFileEntryStatus ToStatus(string level)
			{
				switch (level)
				{
					case "INFO": return new LogFileEntryStatus { Level = InfoLogLevel.Info };
					case "WARN": return new LogFileEntryStatus { Level = InfoLogLevel.Warning };
					case "ERROR":
					case "FATAL": return new LogFileEntryStatus { Level = InfoLogLevel.Error };
					default: return null;
				}
			}
		}

		internal static class LogCollectorInitValues
		{
			/// <summary>
			/// No client is left out of, or outside, the ignore lists' versions unless the configuration says so.
			/// </summary>
			public static readonly Range<Version> IgnoreListNotTargetClient = null;
			public static readonly Range<Version> IgnoreListTargetClient = null;
		}

		internal static class Utils
		{
			/// <summary>
			/// The file LastUploaded is kept in between starts (set by the log plug-in).
			/// </summary>
			public static string LastUploadedFile { get; set; }

			/// <summary>
			/// The time of the newest entry uploaded, in this start or an earlier one; entries up to it aren't sent.
			/// </summary>
			public static DateTime LastUploaded
			{
				get
				{
					DateTime time;
					return LastUploadedFile != null && File.Exists(LastUploadedFile) && DateTime.TryParse(File.ReadAllText(LastUploadedFile), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time) ? time : DateTime.MinValue;
				}
				set { File.WriteAllText(LastUploadedFile, value.ToString("o", CultureInfo.InvariantCulture)); }
			}

			/// <summary>
			/// Runs the request; false when it fails.
			/// </summary>
			public static async Task<bool> Perform<T>(Func<Task<T>> request)
			{
				try
				{
					await request().ConfigureAwait(false);
					return true;
				}
				catch (Exception e) when (!(e is TaskCanceledException))
				{
					System.Diagnostics.Trace.WriteLine("Logs collector: the upload failed: " + e.Message);
					return false;
				}
			}

			/// <summary>
			/// "min,max" (or one version) as a range of versions of the given number of parts; the default
			/// when the text isn't one.
			/// </summary>
			public static Range<Version> ParseLogsCollectorUploaderVersionRange(string text, Range<Version> defaultValue = null, int parts = 4)
			{
				var bounds = (text ?? string.Empty).Split(',');
				Version min, max;
				if (!Version.TryParse(bounds[0].Trim(), out min))
					return defaultValue;
				if (bounds.Length < 2 || !Version.TryParse(bounds[1].Trim(), out max))
					max = min;
				return new Range<Version>(Normalize(min, parts), Normalize(max, parts));
			}

			private static Version Normalize(Version version, int parts)
			{
				var numbers = new[] { version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0) };
				return parts >= 4 ? new Version(numbers[0], numbers[1], numbers[2], numbers[3]) : parts == 3 ? new Version(numbers[0], numbers[1], numbers[2]) : new Version(numbers[0], numbers[1]);
			}
		}
	}
}

namespace ValbeZa.Plugins.WebAPI.Basic
{
	/// <summary>
	/// The log upload service's answer.
	/// </summary>
	public sealed class LogsCollectorUploadResult
	{
		public int Accepted { get; set; }
	}

	/// <summary>
	/// JSON over HTTP.
	/// </summary>
	internal static class WebApiClient
	{
		private static readonly HttpClient Http = new HttpClient();

		/// <summary>
		/// Posts data as JSON to baseUrl (path appended when given) and reads the answer; throws when the
		/// service answers with an error, or TimeoutException when not within timeoutMs.
		/// </summary>
		public static async Task<T> Post<T>(string baseUrl, string path, IDictionary<string, string> headers, object data, Encoding encoding, int timeoutMs)
		{
			using (var cancel = new CancellationTokenSource(timeoutMs))
			using (var request = new HttpRequestMessage(HttpMethod.Post, string.IsNullOrEmpty(path) ? baseUrl : baseUrl.TrimEnd('/') + "/" + path.TrimStart('/')))
			{
				request.Content = new StringContent(JsonConvert.SerializeObject(data), encoding, "application/json");
				foreach (var header in headers ?? new Dictionary<string, string>())
					request.Headers.Add(header.Key, header.Value);
				try
				{
					using (var response = await Http.SendAsync(request, cancel.Token).ConfigureAwait(false))
					{
						response.EnsureSuccessStatusCode();
						return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
					}
				}
				catch (OperationCanceledException) when (cancel.IsCancellationRequested)
				{
					throw new TimeoutException("No answer from " + request.RequestUri + " within " + timeoutMs + " ms.");
				}
			}
		}
	}

	internal static class WebApiExtensions
	{
		public static async Task<T> Deserialize<T>(this Stream stream, Encoding encoding)
		{
			using (var reader = new StreamReader(stream, encoding))
				return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// The text's first length characters.
		/// </summary>
		public static string Preview(this string text, int length)
		{
			return text == null || text.Length <= length ? text : text.Substring(0, length);
		}
	}
}

namespace ValbeZa.Plugins.Errors
{
	/// <summary>
	/// What went wrong: the log level, the exception's message and the text for the user.
	/// </summary>
	public sealed class ErrorsDescription
	{
		public NLog.LogLevel LogLevel { get; set; }
		public string ExcMessage { get; set; }
		public string ChatMessage { get; set; }
	}

	public sealed class LinearException : Exception
	{
		public LinearException(ErrorsDescription description, Exception innerException)
			: base(description?.ExcMessage, innerException)
		{
			Description = description;
		}

		public ErrorsDescription Description { get; }
	}
}
