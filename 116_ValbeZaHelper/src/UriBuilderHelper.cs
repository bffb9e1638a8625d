/*
 * Extension that appends a name=value pair to a UriBuilder's query, optionally URL-encoding the
 * value, and returns the builder for chaining.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace ValbeZa.Helper
{
    public static class UriBuilderHelper
    {
        private const string EqualChar = "=";
        private const string AndChar = "&";

        public static UriBuilder AddQueryParameter(this UriBuilder builder, string paramName, object value,
            bool needEncode = false)
        {
            // A null builder, a blank name or a null or blank value leaves the builder unchanged.
            // The name itself is never encoded.
            if (builder == null || string.IsNullOrWhiteSpace(paramName))
            {
                return builder;
            }

            string valueStr = value?.ToString();
            if (string.IsNullOrWhiteSpace(valueStr))
            {
                return builder;
            }

            string paramString = needEncode ? HttpUtility.UrlEncode(valueStr) : valueStr;

            if (string.IsNullOrWhiteSpace(builder.Query))
            {
                builder.Query = paramName + EqualChar + paramString;
            }
            else
            {
                // The Query getter includes the leading '?', so it is removed before joining. For
                // example, "?a=1" plus b=2 becomes "a=1&b=2".
                builder.Query = builder.Query.Substring(1) + AndChar + paramName + EqualChar + paramString;
            }

            return builder;
        }
    }
}
