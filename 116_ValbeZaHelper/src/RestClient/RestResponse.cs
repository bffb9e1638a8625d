#region Using directives

using System.Runtime.CompilerServices;

using RestSharp;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    /// <summary>
    /// Adds no members of its own; every IRestResponse member must come from elsewhere for this to
    /// compile.
    /// </summary>
    public sealed class RestResponse : IRestResponse
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestResponse()
        {
        }

        #endregion
    }
}
