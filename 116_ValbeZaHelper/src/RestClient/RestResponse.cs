/*
 * A sealed subclass of RestSharp's RestResponse that adds nothing beyond a parameterless
 * constructor.
 */
#region Using directives

using System.Runtime.CompilerServices;

using RestSharp;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    public sealed class RestResponse : RestSharp.RestResponse
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestResponse()
        {
        }

        #endregion
    }
}
