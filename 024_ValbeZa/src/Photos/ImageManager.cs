using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins.Logging
{
    /// <summary>
    /// Writes the community's messages to the core's log.
    /// </summary>
    internal static class CoreLogExtensions
    {
        public static void LogInfo(this ICore core, string format, params object[] args)
        {
            core.Log?.Info(InfoLogLevel.Info, LogSources.ZendaRia, string.Format(format, args));
        }
    }
}

namespace App.Photos
{
    /// <summary>
    /// Loads the community's pictures from their addresses.
    /// </summary>
    internal class ImageManager
    {
        public async Task<Image> GetImageAsync(Uri source)
        {
            using (var client = new WebClient())
            {
                var bytes = await client.DownloadDataTaskAsync(source).ConfigureAwait(false);
                return Image.FromStream(new MemoryStream(bytes));
            }
        }
    }

    internal static class ImageManagerCoreExtensions
    {
        /// <summary>
        /// The manager that loads the community's pictures for the core.
        /// </summary>
        public static ImageManager GetZendaRiaManager(this ICore core)
        {
            return new ImageManager();
        }
    }
}
