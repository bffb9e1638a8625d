using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Pivot range value for Pivot Lines indicators
    /// (values should be compatible to ValbeZa.Library.PivotRange constants)
    /// </summary>
    public enum PivotRange
    {
        /// <summary>
        /// Daily is 0. The doc comment asks that these numbers stay aligned with the matching
        /// library constants.
        /// </summary>
        Daily,

        Weekly,

        Monthly
    }
}
