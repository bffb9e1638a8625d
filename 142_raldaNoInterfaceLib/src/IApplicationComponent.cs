using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    /// <summary>
    /// Lifecycle of a native-backed component: loadDelegates, then setupCallbacks, and finally
    /// unloadDelegates.
    /// </summary>
    public interface IApplicationComponent
    {
        /// <summary>Loads the delegates for the native methods.</summary>
        /// <param name="dllLoader">The dll loader to use.</param>
        /// <returns>true on success, false on error.</returns>
        bool loadDelegates(DllLoader dllLoader);

        /// <summary>Sets the callbacks by providing a function pointer to the native library.</summary>
        /// <returns>true on success, false on error.</returns>
        bool setupCallbacks();

        /// <summary>Deregisters the callbacks and releases the delegates.</summary>
        void unloadDelegates();
    }
}
