using System;
using System.Drawing;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// Represents a ZendaRia photo
    /// </summary>
    public interface IZendaRiaPhoto
    {
        /// <summary>
        /// Gets the identifier of the photo.
        /// </summary>
        long? Id { get; set; }

        /// <summary>
        /// Gets the source url of the photo.
        /// </summary>
        Uri Source { get; set; }

        /// <summary>
        /// A method returns the photo image. 
        /// In case the source of photo equals to NULL then the target method will return NULL as well.
        /// </summary>
        /// <param name="core">The application core.</param>
        /// <param name="size">The requested photo size.</param>
        /// <returns>A task with the requested photo image.</returns>
        Task<Image> GetImageAsync(ICore core, int? size = null);
    }
}
