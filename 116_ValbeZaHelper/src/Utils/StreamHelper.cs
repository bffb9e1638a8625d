using System.IO;

namespace ValbeZa.Plugins.Utils
{
    internal static class StreamHelper
    {
        public static void Copy(Stream source, Stream destination)
        {
            source.CopyTo(destination);
        }
    }
}
