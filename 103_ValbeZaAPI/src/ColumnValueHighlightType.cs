using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Highlight type for columns
    /// </summary>
    public enum ColumnValueHighlightType
    {
        /// <summary>
        /// Do not highlight
        /// </summary>
        None = 0,

        /// <summary>
        /// Highlight If values increases or decreases on previous day
        /// </summary>
        GrowingFalling,

        /// <summary>
        /// Highlight values for positive or negative value
        /// </summary>
        Sign,

        /// <summary>
        /// Highlight a changed value with a green pulse
        /// </summary>
        PulseGreen
    }
}
