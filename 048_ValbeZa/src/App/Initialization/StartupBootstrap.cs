/*
 * Runs two StartupInitializer calls from a static constructor, so they happen once, before this
 * class is first used.
 */
using System.Runtime.CompilerServices;

namespace App.Initialization
{
    internal sealed class StartupBootstrap : cmj15DT0xAfDX0I6vij.ComponentBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupBootstrap()
        {
            uOxXMZLKZqZS0Fht6oX.StartupInitializer.RBoLM1FFFl();
            // Runs only after RBoLM1FFFl returns.
            uOxXMZLKZqZS0Fht6oX.StartupInitializer.y6dL5ULMjf();
        }
    }
}
