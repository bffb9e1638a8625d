/*
 * Offers a static Initialize method whose body is empty, so calling it has no effect.
 */
namespace Initialization
{
	internal class StartupInitializer
    {
        internal static void Initialize()
        {
	    }
    }
}
