using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValbeZa.Helper
{
    public static class Unmanaged
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SYSTEMTIME systemTime);

        /// <summary>
        /// Sets the Windows system clock to the given UTC time; throws when Windows refuses.
        /// </summary>
        public static void SetSystemTimeHelper(DateTime utcTime)
        {
            var systemTime = new SYSTEMTIME
            {
                wYear = (ushort)utcTime.Year,
                wMonth = (ushort)utcTime.Month,
                wDayOfWeek = (ushort)utcTime.DayOfWeek,
                wDay = (ushort)utcTime.Day,
                wHour = (ushort)utcTime.Hour,
                wMinute = (ushort)utcTime.Minute,
                wSecond = (ushort)utcTime.Second,
                wMilliseconds = (ushort)utcTime.Millisecond
            };

            if (!SetSystemTime(ref systemTime))
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
