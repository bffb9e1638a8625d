namespace ValbeZa.Plugins
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Represents interface for object that are serializable and have name.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns></returns>
        string GetName();


        /// <summary>
        /// Gets or sets the revision version.
        /// </summary>
        /// <value>The revision version.</value>
        int RevisionVersion { get; set; }

        /// <summary>
        /// Serializes the instance of object.
        /// </summary>
        /// <returns></returns>
        byte[] Serialize(ICore core);
    }
}
