using System;
using System.Net;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
	internal sealed class WebResourcesProvider : IWebResourcesProvider
	{
		private readonly ICore core;

		public WebResourcesProvider(ICore core)
		{
			this.core = core;
		}

		public System.IO.Stream GetResource(Uri uri)
		{
			try
			{
				// The caller owns and must dispose the returned stream.
				return new System.Net.WebClient().OpenRead(uri);
			}
			catch (WebException webException)
			{
				if (IgnoreWebException(webException))
					core.Log?.InfoException("WebResources", String.Concat("Web request using ", uri, " failed."), webException);
				else
					throw;
			}
			// Reached only after a logged WebException; callers must handle a null stream.
			return null;
		}

		private static bool IgnoreWebException(Exception exception)
		{
			// Always true, so the shared WebException paths log and continue rather than rethrow.
			return true;
		}

		public System.IO.Stream GetResource(Uri uri, CacheExpiry expiry)
		{
			string cacheFileName = GenerateCacheFileName(uri);
			// On a cache hit no network request is made.
			if (core.Cache.IsExists(cacheFileName, expiry))
			{
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
#endif
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					using (var stream = webClient.OpenRead(uri))
						core.Cache.Set(cacheFileName, stream);
				}
				catch (WebException webException)
				{
					if (IgnoreWebException(webException))
					{
						core.Log?.InfoException("WebResources", String.Concat("Web request using ", uri, " failed."), webException);
						// On download failure the cached file is opened even if stale or absent,
						// which can throw from the file layer.
						return core.Cache.Get(cacheFileName);
					}
					throw;
				}
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
#endif
			}
			return core.Cache.Get(cacheFileName);
		}

		public System.IO.Stream GetResource(Uri uri, String cacheFileName, CacheExpiry expiry)
		{
			if (core.Cache.IsExists(cacheFileName, expiry))
			{
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
#endif
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					using (var stream = webClient.OpenRead(uri))
						core.Cache.Set(cacheFileName, stream);
				}
				catch (WebException webException)
				{
					if (IgnoreWebException(webException))
					{
						core.Log?.InfoException("WebResources", String.Concat("Web request using ", uri, " failed."), webException);
						return core.Cache.Get(cacheFileName);
					}
					throw;
				}
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
#endif
			}
			return core.Cache.Get(cacheFileName);
		}

		public System.IO.Stream GetResource(Uri uri, String cacheFileName, CacheExpiry expiry, bool ignoreWebException)
		{
			if (core.Cache.IsExists(cacheFileName, expiry))
			{
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
#endif
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					using (var stream = webClient.OpenRead(uri))
						core.Cache.Set(cacheFileName, stream);
				}
				catch (WebException webException)
				{
					// Only callers passing true get the fallback to the cached file; otherwise the
					// WebException propagates.
					if (ignoreWebException && IgnoreWebException(webException))
					{
						core.Log?.InfoException("WebResources", String.Concat("Web request using ", uri, " failed."), webException);
						return core.Cache.Get(cacheFileName);
					}
					throw;
				}
#if UNRESOLVED_API // core.Plugins.Files, the download cache's hit and download notices, stands nowhere
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
#endif
			}
			return core.Cache.Get(cacheFileName);
		}

		public string GenerateCacheFileName(Uri uri)
		{
			string path = uri.AbsolutePath.ToLowerInvariant().TrimStart('/').Replace('/', '_');
			if (uri.Query.Length == 0)
				return uri.Host + "_" + path;
			using (var sha = System.Security.Cryptography.SHA256.Create())
			{
				string queryHash = BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(uri.Query))).Replace("-", "");
				return uri.Host + "_" + queryHash + "_" + path;
			}
		}
	}
}
