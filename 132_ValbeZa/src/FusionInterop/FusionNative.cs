/*
 * Declares native entry points in the .NET Fusion library, fusion.dll, and one in shfusion.dll.
 * The fusion.dll entry points create assembly cache, enumerator, name, history reader and
 * application context objects, read the cache and history directories, and clear the download
 * cache. Each fusion.dll import returns an HRESULT-style int. GetGacPath is the only managed
 * member; it returns null and calls none of the imports.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.Runtime.CompilerServices;
using ValbeZa.ScriptControl;

namespace FusionInterop
{
    internal static class FusionNative
    {
        [DllImport("fusion.dll", CharSet = CharSet.Auto)]
        internal extern static int CreateAssemblyCache(out IAssemblyCache p0, [In()] uint p1);
        [DllImport("fusion.dll", CharSet = CharSet.Auto)]
        internal extern static int CreateAssemblyEnum(out IAssemblyEnum p0, IApplicationContext p1, IAssemblyName p2, uint p3, [In()] int p4);
        [DllImport("fusion.dll", CharSet = CharSet.Auto)]
        internal extern static int CreateAssemblyNameObject(out IAssemblyName p0, [In()] string p1, [In()] uint p2, [In()] int p3);
        [DllImport("fusion.dll", CharSet = CharSet.Auto)]
        internal extern static int CreateHistoryReader([In()] string p0, out IHistoryReader p1);
        [DllImport("fusion.dll", CharSet = CharSet.Unicode)]
        internal extern static int GetHistoryFileDirectory([MarshalAs(UnmanagedType.LPWStr)] StringBuilder p0, [In()] ref uint p1);
        [DllImport("fusion.dll")]
        internal extern static int NukeDownloadedCache();
        [DllImport("fusion.dll")]
        internal extern static int CreateApplicationContext(out IApplicationContext p0, [In()] uint p1);
        /// <summary>
        /// The StringBuilder receives the path, and the ref uint passes the buffer size in and gets
        /// a size back, so the builder's capacity must match the value passed.
        /// </summary>
        [DllImport("fusion.dll")]
        internal extern static int GetCachePath([In()] uint p0, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder p1, [In(), Out()] ref uint p2);
        [DllImport("shfusion.dll", CharSet = CharSet.Unicode)]
        internal extern static uint PolicyManager(IntPtr p0, string p1, string p2, [In()] int p3);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGacPath()
        {
            return null;
        }
    }
}
