/*
 * Sets the system clock to the UTC value from NtpAccessor, but only when the current Windows user
 * is in the built-in Administrators role. Main returns 0 on success and 1 whenever any exception
 * occurs.
 */
using System;
using System.Security.Principal;
using ValbeZa.Helper;

namespace ValbeZa.CorrectLocalTimeSetter
{
    internal static class Program
    {
        /// <summary>
        /// Runs once before Main, so the resolver's Init has already run when Main starts.
        /// </summary>
        static Program()
        {
            var nativeLibResLoader = new NativeLibrariesResolver();
            nativeLibResLoader.Init();
        }

        [STAThread]
        private static int Main()
        {
            try
            {
                // throw if cannot get Windows Identity
                var id = WindowsIdentity.GetCurrent();
                if (id == null)
                    throw new ApplicationException("Cannot get Windows Identity");

                // security (privileges check)
                var p = new WindowsPrincipal(id);
                // Non-administrators are rejected before the clock is changed, which ends in exit
                // code 1.
                if (!p.IsInRole(WindowsBuiltInRole.Administrator))
                    throw new ApplicationException("User is not an Administrator");

                // get and set correct time
                Unmanaged.SetSystemTimeHelper(NtpAccessor.GetNetworkTime().GetUtcNow());
            }
            catch (Exception)
            {
                return 1;
            }

            return 0;
        }
    }
}
