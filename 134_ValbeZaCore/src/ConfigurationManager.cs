/*
 * Holds the client configuration for the core. It loads the configuration from an XML cache file
 * at startup, then fetches it from the server once a connection reports success, deserializes it,
 * raises ConfigurationChanged and writes the raw XML back to the cache. Init must run first: it
 * reads the cache and subscribes to connection status changes, which Dispose removes again. Server
 * responses and cache reads both pass through OnConfigurationLoaded, which lets a server value
 * replace a cached one and then resolves pending localization completions keyed "name#language".
 * GetConfigurationAsync fetches single localization items, and GetExternalServiceLocationAsync
 * picks service URLs from the loaded configuration.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.Configuration;

using ValbeZa.Core.Audit;

#endregion

namespace ValbeZa.Core
{
   internal sealed partial class ConfigurationManager : IConfigurationManager, IInitable, IDisposable
   {
      private readonly ICore _core;
      /// <summary>
      /// Null until a cache or server load deserializes successfully; IsConfigurationValid tests
      /// exactly this, and GetConfiguration returns null until then.
      /// </summary>
      private ClientConfigurarion _clientConfiguration;
      /// <summary>
      /// True while a cache read scheduled by ReadCacheFile is running; _stillPending records that
      /// another read was requested meanwhile, so it reruns when the current one ends. Both are
      /// volatile because the async callback touches them.
      /// </summary>
      private volatile bool _pending;
      private volatile bool _stillPending;
      /// <summary>
      /// Keys are built as name + "#" + language, e.g. "title#de"; SetCompletions looks up each
      /// localization with the same key form.
      /// </summary>
      private readonly Dictionary<string, TaskCompletionSource<string>> _localizationCompletions;
      /// <summary>
      /// Backing delegate for ConfigurationChanged; OnConfigurationLoaded copies it to a local
      /// before invoking so a concurrent removal cannot null it between check and call.
      /// </summary>
      private EventHandler _configurationChanged;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public ConfigurationManager(ICore core)
      {
         _core = core;
         _localizationCompletions = new Dictionary<string, TaskCompletionSource<string>>();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsConfigurationValid()
      {
         return _clientConfiguration != null;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public ClientConfigurarion GetConfiguration()
      {
         if (!IsConfigurationValid())
         {
            return null;
         }

         return _clientConfiguration;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public async Task<string> GetConfigurationAsync(string name, TimeSpan? expiry, string language)
      {
         TaskCompletionSource<string> taskCompletionSource;
         if (!_localizationCompletions.TryGetValue(name + "#" + language, out taskCompletionSource))
         {
            taskCompletionSource = new TaskCompletionSource<string>();
            // With an ACore the request goes through AsyncGetContent and the callback completes
            // the source; name "title" and language "de" request
            // "/configure/client/localization/item/name/title/de".
            var aCore = _core as ACore;
            if (aCore != null)
            {
               aCore.ConnectionManager.AsyncGetContent(result =>
               {
                  taskCompletionSource.SetResult(result.Value);
               }, $"/configure/client/localization/item/name/{name}/{language}");
               return await taskCompletionSource.Task;
            }
            // Otherwise a TelteNor service is built from the executed connection's address and
            // credentials; with no connection the source is cancelled and null is returned.
            var connection = _core.ConnectionManager.GetExecutedConnection();
            TelteNor service = null;
            if (connection != null)
            {
               service = new TelteNor(connection.Address.ToString(), connection.ClientCredentials);
            }

            if (service == null)
            {
               taskCompletionSource.SetCanceled();
               return null;
            }

            // The blocking GetConfigurationItem call runs on the thread pool, under the "valbeza"
            // scope.
            await Task.Run(() =>
                           {
                              ConfigurationParameter[] parameters = null;
                              // Expiry is sent as whole seconds with format "0", which rounds:
                              // 90.4 s becomes "90", 90.6 s becomes "91". Without expiry the
                              // parameters stay null.
                              if (expiry != null)
                              {
                                 parameters = new[]
                                              {
                                                 new ConfigurationParameter
                                                 {
                                                    Name = "expiry",
                                                    Value = $"{expiry.Value.TotalSeconds:0}"
                                                 }
                                              };
                              }
                              var result = new AsyncOperationResult<string>
                                           {
                                              Value = service.GetConfigurationItem("valbeza", name, parameters, language)
                                           };
                              taskCompletionSource.SetResult(result.Value);
                           });
         }

         // When the key was already present, the existing source is awaited instead of issuing a
         // new request.
         return await taskCompletionSource.Task;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public async Task<string> GetExternalServiceLocationAsync(string serviceName, string version = null)
      {
         // Requires a loaded configuration, since _clientConfiguration is dereferenced directly.
         // The name is lowered with the invariant culture and compared ordinally, so only
         // lowercase ServiceName entries can match.
         Validate.IsNotNullOrEmpty(serviceName, "serviceName");
         var serviceNameLower = serviceName.ToLowerInvariant();

         var services = _clientConfiguration.ExternalServices.Where(s => string.Equals(s.ServiceName, serviceNameLower, StringComparison.Ordinal));
         // A null version keeps every version; an empty string also keeps all of them because the
         // inner IsNullOrEmpty check passes; any other value needs an exact Version match.
         if (version != null)
         {
            services = services.Where(s => string.IsNullOrEmpty(version) || string.Equals(s.Version, version));
         }

         // Candidates are sorted descending by SemanticVersionComparer and the first is taken; no
         // candidate throws KeyNotFoundException.
         var service = services.OrderByDescending(s => s.Version, new SemanticVersionComparer()).FirstOrDefault();
         if (service == null)
         {
            throw new KeyNotFoundException($"Service named {serviceName} (version {version}) not found");
         }

         return service.ServiceUrl.OriginalString;
      }

      public event EventHandler ConfigurationChanged
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         add
         {
            _configurationChanged += value;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         remove
         {
            _configurationChanged -= value;
         }
      }

      /// <summary>
      /// Reads the cache first so a configuration can be available before the server answers.
      /// Removing the handler before adding it keeps a repeated Init from subscribing twice.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Init()
      {
          //at first load the local settings and then load from server
          LoadConfigurationFromCache();

          //register method for next event
          _core.ConnectionManager.ConnectionStatusChanged -= ACore_ConnectionStatus_ChangedFirst;
          _core.ConnectionManager.ConnectionStatusChanged += ACore_ConnectionStatus_ChangedFirst;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose()
      {
         // Detaches the same handler Init attached, so later status changes no longer trigger
         // loads.
         _core.ConnectionManager.ConnectionStatusChanged -= ACore_ConnectionStatus_ChangedFirst;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void LoadConfigurationFromCache()
      {
         // A missing cache file is not an error; the configuration stays null until the server
         // delivers.
         if (!File.Exists(ClientConfigurationFileLocation))
         {
            return;
         }

         ReadCacheFile();
      }

      /// <summary>
      /// receives server connection status changes and try to get the configuration
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ACore_ConnectionStatus_ChangedFirst(object sender, EventArgs<TelteNorConnectionStatus> e)
      {
          // Only statuses of Success severity start a load. The ACore path requests asynchronously
          // by tenant, year and key postfix. The other path calls the service synchronously on the
          // thread that raised the event, under the scope "valbeza.client." plus the current year.
          if (ConnectionStatusInfo.GetSeverity(e.Value) == StatusSeverity.Success)
          {
              var aCore = _core as ACore;
              if (aCore != null)
              {
                  aCore.ConnectionManager.AsyncGetContent(OnConfigurationLoaded,
                      $"/configure/client/item/tenant/{Constants_Version.MandantConfiguration}/{Constants_Version.CurrentYear}/{Constants_Version.ClientConfigurationKeyPostfix}");
              }
              else
              {
                  var connection = _core.ConnectionManager.GetExecutedConnection();
                  TelteNor service = null;
                  if (connection != null)
                  {
                      service = new TelteNor(connection.Address.ToString(), connection.ClientCredentials);
                  }

                  if (service == null)
                  {
                      return;
                  }

                  var result = new AsyncOperationResult<string>
                                   {
                                       Value = service.GetConfigurationItem("valbeza.client." + Constants_Version.CurrentYear,
                      Constants_Version.ClientConfigurationKeyPostfix, null, null)
                                   };
                  OnConfigurationLoaded(result);
              }
          }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnConfigurationLoaded(AsyncOperationResult<string> result)
      {
         this.OperationCallback(() =>
                                {
                                   // A cached value is dropped once a configuration exists, so a
                                   // late cache read cannot overwrite a server result; a server
                                   // value always replaces the current one. This early return also
                                   // skips SetCompletions.
                                   if (result.IsCachedValue && IsConfigurationValid())
                                   {
                                      return;
                                   }

                                   try
                                   {
                                      // The license info is derived before handlers run, so they
                                      // see both. A deserialization failure is traced and leaves
                                      // the previous configuration, license and cache file
                                      // untouched, because the event and the cache write come only
                                      // after success.
                                      _clientConfiguration = DeserializeConfiguration(result.Value);
                                      _core.LicenseInfo = LicenseInfo.FromClientConfiguration(_clientConfiguration);

                                      var handler = _configurationChanged;
                                      if (handler != null)
                                      {
                                         handler(this, EventArgs.Empty);
                                      }

                                      Save2Cache(result.Value);
                                   }
                                   catch (Exception ex)
                                   {
                                      _core.Tracer.TraceException(ex);
                                   }

                                   // Runs after both success and traced failure, so waiting
                                   // localization requests are settled either way.
                                   SetCompletions(result);
                                });
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SetCompletions(AsyncOperationResult<string> result)
      {
         // The field is read once into a local. On a successful result each localization whose key
         // has a source gets its Text, and TrySetResult ignores sources already completed. On
         // failure every source is cancelled.
         var configuration = _clientConfiguration;
         if (result.IsSuccessful)
         {
            var localizations = configuration != null ? configuration.Localization : null;
            if (localizations != null)
            {
               for (var i = 0; i < localizations.Length; i++)
               {
                  var localization = localizations[i];
                  TaskCompletionSource<string> source;
                  if (_localizationCompletions.TryGetValue(localization.Name + "#" + localization.Language, out source))
                  {
                     source.TrySetResult(localization.Text);
                  }
               }
            }
         }
         else
         {
            foreach (var source in _localizationCompletions.Values)
            {
               source.TrySetCanceled();
            }
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void Save2Cache(string xml)
      {
         // Cache write errors are traced under "Save2File" and never reach the caller.
         try
         {
            WriteCache(xml);
         }
         catch (Exception exception)
         {
            _core.Tracer.TraceException(exception, "Save2File");
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void WriteCache(string xml)
      {
         // Null becomes an empty string. Parsing before writing means XML the serializer can't
         // read throws here, before the file is touched, so the old cache survives.
         string empty;
         if ((empty = xml) == null)
         {
            empty = string.Empty;
         }

         DeserializeConfiguration(empty);
         using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(empty)))
         {
            WriteCacheFile(stream);
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private ClientConfigurarion DeserializeConfiguration(string xml)
      {
         // A new serializer is created per call. CheckCharacters = false lets characters outside
         // the XML character range through instead of failing the read.
         var serializer = CreateSerializer();

         var xmlReaderSettings = new System.Xml.XmlReaderSettings
                                 {
                                    CheckCharacters = false
                                 };

         using (var reader = System.Xml.XmlReader.Create(new StringReader(xml), xmlReaderSettings))
         {
            return (ClientConfigurarion)serializer.Deserialize(reader);
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void WriteCacheFile(Stream stream)
      {
         try
         {
            // Other files in the storage directory are deleted first; a failure there is ignored
            // and the file is still created, with File.Create overwriting any existing one.
            ClearCacheDirectory();
         }
         catch
         {
            // ignored
         }

         using (var file = File.Create(this.ClientConfigurationFileLocation))
         {
            stream.CopyTo(file);
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ClearCacheDirectory()
      {
         var directory = new DirectoryInfo(this.ClientConfigurationStorageDirectory);
         if (!directory.Exists)
         {
            return;
         }

         // Each deletion failure is ignored so one locked file doesn't stop the rest.
         foreach (var file in directory.GetFiles())
         {
            try
            {
               file.Delete();
            }
            catch
            {
               // ignored
            }
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ReadCacheFile()
      {
         // Reentrancy guard: a call during a running read only marks _stillPending, and the
         // running read starts another one when it finishes.
         if (_pending)
         {
              _stillPending = true;
            return;
         }

           _stillPending = false;

         _pending = true;

         // The timestamp is taken before waiting. After the wait the file is read only if it is
         // unchanged, so a file rewritten during the wait is skipped. A wait that times out is
         // reported, but the read still goes ahead.
         var lastModified = File.GetLastWriteTime(ClientConfigurationFileLocation);

         // The outer timeout is one second longer than the inner wait on
         // ClientConfigurationCacheTimeout.
         this.AsyncCall(timerService =>
                        {
                           // A configuration that arrived meanwhile makes the cache read
                           // pointless.
                           if (IsConfigurationValid())
                           {
                              _pending = false;
                              return;
                           }

                           if (!timerService.Wait(ClientConfigurationCacheTimeout))
                           {
                              ReportCacheProblem(null, "Waiting for file");
                           }

                           if (lastModified == File.GetLastWriteTime(ClientConfigurationFileLocation))
                           {
                              try
                              {
                                 using (var file = File.OpenRead(ClientConfigurationFileLocation))
                                 {
                                    // The whole root element, including its own tags, is passed on
                                    // as a cached value.
                                    var xmlReader = System.Xml.XmlReader.Create(file);
                                    xmlReader.MoveToContent();
                                    var outerXml = xmlReader.ReadOuterXml();
                                    OnConfigurationLoaded(new AsyncOperationResult<string>(outerXml) { IsCachedValue = true });
                                 }
                              }
                              catch (Exception exception)
                              {
                                 // An unreadable cache is reported and the directory cleared, so
                                 // the same file is not read again.
                                 ReportCacheProblem(exception, "Loading from cache");

                                 ClearCacheDirectory();
                              }
                           }

                           // _pending is cleared before the rerun check; otherwise the recursive
                           // call would only set _stillPending again and return.
                           _pending = false;
                           if (_stillPending)
                           {
                              ReadCacheFile();
                           }
                        },
            ClientConfigurationCacheTimeout + TimeSpan.FromSeconds(1));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnCachedContentReceived(ITimerService timerService, int attempt, object state)
      {
         // Unlike ReadCacheFile, this passes only the inner XML of the root element, without the
         // root's tags; null state becomes an empty string.
         string empty;
         if ((empty = state as string) == null)
         {
            empty = string.Empty;
         }

         var xmlReader = System.Xml.XmlReader.Create(new StringReader(empty));
         xmlReader.MoveToContent();
         var innerXml = xmlReader.ReadInnerXml();
         OnConfigurationLoaded(new AsyncOperationResult<string>(innerXml) { IsCachedValue = true });
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static XmlSerializer CreateSerializer()
      {
         return new XmlSerializer(typeof(ClientConfigurarion));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ReportCacheProblem(Exception exception, string context)
      {
         // Reports without creating an error report. The exception, if any, is wrapped in an
         // AsyncOperationResult<int>, and the message reads "context:path", e.g. "Waiting for
         // file:" followed by the cache file path.
         new ErrorReportingService
         {
            CreateErrorReport = false
         }
         .SendExceptionReport(
            exception != null ? new AsyncOperationResult<int>(exception) : null,
            $"{context}:{ClientConfigurationFileLocation}");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void UnsubscribeConnectionStatus()
      {
         // Removes the same handler that Dispose removes.
         _core.ConnectionManager.ConnectionStatusChanged -= ACore_ConnectionStatus_ChangedFirst;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnReloadRequested(object sender, EventArgs e)
      {
         // Reloads from the cache only when no further cache read is already queued.
         if (!_stillPending)
         {
            LoadConfigurationFromCache();
         }
      }
   }
}
