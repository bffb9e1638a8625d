/*
 * Component lifecycle: load native delegates from a loader, register callbacks, then unload.
 */
using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    public interface IApplicationComponent
    {
        bool loadDelegates(DllLoader dllLoader);

        bool setupCallbacks();

        void unloadDelegates();

    }
}
