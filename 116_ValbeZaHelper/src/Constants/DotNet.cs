using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ValbeZa.Helper.Constants
{
    /// <summary>
    /// Facts of the running .NET process that the service clients report.
    /// </summary>
    public static class DotNet
    {
        public static bool Is64BitProcess => Environment.Is64BitProcess;

        public static int CurrentUICultureLCID => CultureInfo.CurrentUICulture.LCID;

        /// <summary>
        /// The write time of the program's entry assembly.
        /// </summary>
        public static DateTime ApplicationBuildDate => File.GetLastWriteTimeUtc((Assembly.GetEntryAssembly() ?? typeof(DotNet).Assembly).Location);
    }
}
