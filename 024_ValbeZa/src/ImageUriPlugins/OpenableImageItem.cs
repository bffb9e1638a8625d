using System.Windows.Controls;
using System.Windows.Media.Effects;
using System;

namespace ImageUriPlugins
{
    internal class OpenableImageItem : SZtoVYkkFSyQhmygMLov.ImageItemBase
    {
        /// <summary>
        /// Set once and never reassigned after construction.
        /// </summary>
        private readonly Attachments.Attachment attachment;
        
       
        #region Caption

        /// <summary>
        /// Gets image uri which will be shown in sidebar button.
        /// </summary>
        /// <returns>Image uri.</returns>
        protected override Uri GetImageUri()
        {
            // Returning null means this item supplies no image for its sidebar button.
            return null;
        }

        #endregion
    }
}
