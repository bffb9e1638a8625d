/*
 * Fetches a web resource as a stream, with overloads adding cache expiry, a cache file name and
 * ignoring web exceptions.
 */
using System;
using System.IO;

namespace ValbeZa.Plugins
{
	public interface IWebResourcesProvider
	{
		Stream GetResource(Uri uri);
		Stream GetResource(Uri uri, CacheExpiry expiry);
		Stream GetResource(Uri uri, string cacheFileName, CacheExpiry expiry);
		Stream GetResource(Uri uri, string cacheFileName, CacheExpiry expiry, bool ignoreWebException);
		string GenerateCacheFileName(Uri uri);
	}
}
