using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents shared content data
    /// </summary>
    public interface ISharedContent : IDocument
    {
        /// <summary>
        /// Gets the unique id for the specified instance.
        /// </summary>
        string Unique { get; }

        /// <summary>
        /// Type of the shared content.
        /// </summary>
        ZendaRiaMimeType MimeType { get; }

        /// <summary>
        /// Describes what differs between this content and the given content.
        /// </summary>
        string GetDescriptionOfChanges(ICore core, ISharedContent content);
    }
}
