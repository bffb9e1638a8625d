/*
 * Defines three percent-wrapped placeholders for the user, data and exe directories and keeps the
 * ICore passed to its constructor. As shown, Patch returns null for any path, TryIt returns true
 * without changing the path, and the three directory getters return null.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public sealed class FilePathPatcher
    {
        public const string PlaceHolder4UserDirectory = "%UserDir%";
        public const string PlaceHolder4DataDirectory = "%DataDir%";
        public const string PlaceHolder4ExeDirectory = "%ExeDir%";

        private readonly ICore m_Core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilePathPatcher(ICore core)
        {
            // m_Core is still null when this runs, so the check always passes and core is stored
            // as given, null included.
            if (m_Core == null) m_Core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Patch(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool TryIt(string placeHolder, Func<string> getDirectory, ref string path)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDataDirectory()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetExeDirectory()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetUserDirectory()
        {
            return null;
        }
    }
}
