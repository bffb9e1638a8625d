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
					Logger.Warn(webException, String.Concat("Web request using ", uri, " failed."));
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
			if (core.Plugins.Files.IsFileReady(cacheFileName, expiry))
			{
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					core.Plugins.Files.DownloadLargeFile(webClient, uri, cacheFileName);
				}
				catch (WebException webException)
				{
					if (IgnoreWebException(webException))
					{
						Logger.Warn(webException, String.Concat("Web request using ", uri, " failed."));
						// On download failure the cached file is opened even if stale or absent,
						// which can throw from the file layer.
						return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
					}
					throw;
				}
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
			}
			return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
		}

		public System.IO.Stream GetResource(Uri uri, String cacheFileName, CacheExpiry expiry)
		{
			if (core.Plugins.Files.IsFileReady(cacheFileName, expiry))
			{
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					core.Plugins.Files.DownloadLargeFile(webClient, uri, cacheFileName);
				}
				catch (WebException webException)
				{
					if (IgnoreWebException(webException))
					{
						Logger.Warn(webException, String.Concat("Web request using ", uri, " failed."));
						return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
					}
					throw;
				}
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
			}
			return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
		}

		public System.IO.Stream GetResource(Uri uri, String cacheFileName, CacheExpiry expiry, bool ignoreWebException)
		{
			if (core.Plugins.Files.IsFileReady(cacheFileName, expiry))
			{
				core.Plugins.Files.OnCacheHit(uri, cacheFileName);
			}
			else
			{
				try
				{
					var webClient = new System.Net.WebClient();
					core.Plugins.Files.DownloadLargeFile(webClient, uri, cacheFileName);
				}
				catch (WebException webException)
				{
					// Only callers passing true get the fallback to the cached file; otherwise the
					// WebException propagates.
					if (ignoreWebException && IgnoreWebException(webException))
					{
						Logger.Warn(webException, String.Concat("Web request using ", uri, " failed."));
						return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
					}
					throw;
				}
				core.Plugins.Files.OnDownloadAndCache(uri, cacheFileName);
			}
			return core.Plugins.Files.OpenLargeFileStream(cacheFileName);
		}

		public string GenerateCacheFileName(Uri uri)
		{
			return uri.Host + "_" + uri.AbsolutePath.ToLowerInvariant().TrimStart('/').Replace('/', '_');
		}
	}
}
