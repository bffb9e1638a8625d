using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Helper.Json.TypeConverters;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Logging;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace App.Photos
{
    /// <summary>
    ///     This model represents a photo returned from or posted to the trader's
    ///     yard API.
    /// </summary>
    /// <seealso cref="ValbeZa.Plugins.ZendaRia.Models.IZendaRiaPhoto" />
    internal class ZendaRiaPhoto : IZendaRiaPhoto
    {

        #region Properties

        /// <summary>
        ///     Gets or sets the photo's Identifier.
        /// </summary>
        /// <value>
        ///     The identifier or <c>null</c> if uninitialized.
        /// </value>
        [JsonProperty("id")]
        public long? Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        ///     Gets or sets the photo's source URI.
        /// </summary>
        /// <value>
        ///     The source.
        /// </value>
        [JsonProperty("source", ItemConverterType = typeof(UriJsonConverter))]
        public Uri Source
        {
            get => _source;
            set => _source = value;
        }
        #endregion

        #region Public members

        /// <summary>
        ///     Gets the source image.
        /// </summary>
        /// <param name="core">The core which is required for logging information and loading the photo.</param>
        /// <param name="size">
        ///     The desired size or <c>null</c> for the original size.<br />
        ///     Default is <c>null</c>.
        /// </param>
        /// <returns>
        ///     A task that represents the asynchronous operation and contains
        ///     the loaded source image.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="core" /> is <c>null</c>.</exception>
        /// <exception cref="System.NullReferenceException">The model has no source URI.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="size" /> is negative or zero.</exception>
        public async Task<Image> GetImageAsync(ICore core, int? size = null)
        {
            // Checks run in this order, so a null core is reported before a missing source, and a
            // missing source before a bad size.
            if (core == null) throw new ArgumentNullException(nameof(core));
            if (Source == null) throw new NullReferenceException($"The photo {Id} has no source URI");
            // A null size passes this check because a lifted comparison with null is false; only
            // zero or negative values throw.
            if (size <= 0) throw new ArgumentOutOfRangeException(nameof(size));

            // Id and size may both be null here and are logged as such.
            core.LogInfo("Downloading photo image for photo {0} of size {1}", Id, size);

            var manager = core.GetZendaRiaManager();

            // The image is loaded through the manager the core supplies for this photo type.
            return await LoadImageAsync(manager);
        }

        /// <summary>
        ///     Loads the source image using the specified image manager.
        /// </summary>
        /// <param name="manager">The image manager that loads the image.</param>
        /// <returns>
        ///     A task that represents the asynchronous operation and contains
        ///     the loaded source image.
        /// </returns>
        public async Task<Image> LoadImageAsync(ImageManager manager)
        {
            // Source is read when this runs; calling this method directly skips the null checks
            // made in GetImageAsync.
            var image = await manager.GetImageAsync(Source);
            return image;
        }
        #endregion

        /// <summary>
        /// Backing fields for the JSON-mapped properties above.
        /// </summary>
        private long? _id;
        private Uri _source;
    }
}
