/*
 * A sealed subclass of RestSharp's RestRequest adding no behavior; its constructors forward to the
 * base parameterless or resource-and-method constructors.
 */
#region Using directives

using System.Runtime.CompilerServices;

using RestSharp;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    public sealed class RestRequest : RestSharp.RestRequest
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestRequest()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestRequest(string resource, Method method) : base(resource, method)
        {
        }

        #endregion
    }
}
