/*
 * Adds Windows-only helpers to Process: finding child processes with a WMI query on Win32_Process,
 * reading the full executable path through kernel32 QueryFullProcessImageName, and Safe variants
 * that turn any exception into null or a caller-chosen value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

namespace ValbeZa.Helper.SystemInfo
{
    /// <summary>
    /// https://stackoverflow.com/questions/394816/how-to-get-parent-process-in-c-sharp
    /// </summary>
    public static class ProcessExtensions
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        [return:MarshalAs(UnmanagedType.Bool)]
        static extern bool QueryFullProcessImageName([In]IntPtr hProcess, [In]uint dwFlags, [Out]StringBuilder lpExeName, ref uint lpdwSize);

        public static IEnumerable<Process> GetChildProcesses(this Process process)
        {
            return GetChildProcesses32(process.Id);
        }

        private static IEnumerable<Process> GetChildProcesses32(int parentId)
        {
            var mos = new ManagementObjectSearcher($"Select * From Win32_Process Where ParentProcessID={parentId}");

            // Select is deferred, so GetProcessById runs while the result is enumerated; a child
            // that exits before then throws from the enumeration.
            return mos.Get().Cast<ManagementBaseObject>().Select(mo => Process.GetProcessById(Convert.ToInt32(mo["ProcessID"])));
        }

        public static string GetMainModuleFileNameSafe(this Process process)
        {
            try
            {
                // Any exception, such as one from reading Handle of an exited or protected
                // process, yields null.
                return process.GetMainModuleFileName();
            }
            catch
            {
                return null;
            }
        }

        public static string GetMainModuleFileName(this Process process, int buffer = 1024)
        {
            var fileNameBuilder = new StringBuilder(buffer);

            uint bufferLength = (uint) fileNameBuilder.Capacity + 1;

            // Flag 0 asks for the Win32 path form; the length is passed in characters and updated
            // by the call.
            QueryFullProcessImageName(
                process.Handle,
                0,
                fileNameBuilder,
                ref bufferLength
            );

            return fileNameBuilder.ToString();
        }

        public static bool HasExitedSafe(this Process process, bool accessDeniedResult = false)
        {
            try
            {
                return process.HasExited;
            }
            catch
            {
                // The catch covers every exception, not only access denial.
                return accessDeniedResult;
            }
        }
    }
}
