#region Using directives

using System.Runtime.CompilerServices;

using RestSharp;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    /// <summary>
    /// Adds no members of its own; every IRestRequest member must come from elsewhere for this to
    /// compile.
    /// </summary>
    public sealed class RestRequest : IRestRequest
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestRequest()
        {
        }

        #endregion
    }
}
