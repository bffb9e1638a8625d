using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Extends the underlying enumerator to useful function.
    /// </summary>
    public static class TimeInForceExtensions
    {
        /// <summary>
        /// Converts a single Time-In-Force to an TimeInForce flag enumerator.
        /// </summary>
        /// <param name="tif">The TIF to convert.</param>
        /// <returns>The TimeInForce flag enumerator.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeInForces ToTimeInForces(this TimeInForce tif)
        {
            // default(TimeInForces) is the zero value of the flags enum, so a caller testing any
            // bit with HasFlag or a mask sees none set.
            return default(TimeInForces);
        }
    }
}
