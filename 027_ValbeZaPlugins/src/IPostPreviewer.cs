using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Shows how a post will look before it is shared.
    /// </summary>
    public interface IPostPreviewer
    {
        event EventHandler PreviewLoaded;

        void Init(ICore core);

        void UpdateMessage(string message);

        void UpdateImage(Image image);

        void UpdateUserProfile();

        void UpdateAttachment(string documentName, long size);

        void LoadPreview();
    }
}
