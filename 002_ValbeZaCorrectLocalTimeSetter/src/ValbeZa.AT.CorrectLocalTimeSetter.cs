/*
 * Checks that the current Windows user holds the Administrator role, then passes the UTC value
 * from NtpAccessor.GetNetworkTime to Unmanaged.SetSystemTimeHelper, reporting success or failure
 * only through the exit code.
 */
namespace ValbeZa.CorrectLocalTimeSetter
{
    using ValbeZa.CommonResources;
    using ValbeZa.Helper;
    using ValbeZa.Helper.Gui;
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;

    internal static class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Program()
        {
            var resolver = new ValbeZa.NativeLibrariesResolver();
            resolver.Init();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static int Main()
        {
            try
            {
                StyleManager.SetSkin(StringResources.Dark, true);

                var identity = WindowsIdentity.GetCurrent();

                if (identity == null)
                {
                    throw new ApplicationException("Cannot get Windows Identity");
                }

                var principal = new WindowsPrincipal(identity);

                if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    // Thrown before any network time is read, so a non-administrator gets exit
                    // code 1.
                    throw new ApplicationException("User is not an Administrator");
                }

                var time = NtpAccessor.GetNetworkTime();
                Unmanaged.SetSystemTimeHelper(time.GetUtcNow());
            }
            catch (Exception)
            {
                // Every failure, including both checks above, becomes exit code 1 without any
                // message.
                return 1;
            }

            return 0;
        }
    }
}
