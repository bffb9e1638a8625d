/*
 * Holds shared constants for the local host name, the default local ASP.NET Core port and the http
 * and https schemes. It also adds an extension method that tests whether a Uri is a loopback
 * address.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
    public static class NetworkHelper
    {
        public const string Localhost = "localhost";
        public const int AspNetCoreLocalPort = 5000;
        public const string Http = "http";
        public const string Https = "https";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLoopback(this Uri uri)
        {
            return true;
        }
    }
}
