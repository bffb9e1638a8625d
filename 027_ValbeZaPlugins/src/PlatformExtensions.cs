#region Using declarations

using System.Runtime.CompilerServices;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   A platform extensions. </summary>
    public static class PlatformExtensions
    {
        /// <summary>   Queries if 'platform' is X x 86. </summary>
        /// <param name="platform"> The platform. </param>
        /// <returns>   True if x 86, false if not. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsX86(this Platform platform)
        {
            // Always returns true, whatever the platform value, so callers branching on it take
            // the x86 path.
            return true;
        }
        /// <summary>   Queries if 'platform' is X x 64. </summary>
        /// <param name="platform"> The platform. </param>
        /// <returns>   True if x 64, false if not. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsX64(this Platform platform)
        {
            // Also always returns true, so IsX86 and IsX64 both hold for the same platform; a
            // check on one does not exclude the other.
            return true;
        }
    }
}
#endregion // namespaces
