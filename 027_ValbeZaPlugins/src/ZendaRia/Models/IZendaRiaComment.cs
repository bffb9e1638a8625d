namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// A comment with its owner and attached documents.
    /// </summary>
    public interface IZendaRiaComment
    {
        /// <summary>
        /// Gets the notation who created the commentary.
        /// </summary>
        IZendaRiaProfile Owner { get; }

        /// <summary>
        /// Gets the collection of the attached documents.
        /// </summary>
        IZendaRiaDocument[] Documents { get; }
    }
}
