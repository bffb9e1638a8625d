namespace ValbeZa.API
{
    /// <summary>
    /// Interface for Advanced Indicator Wizard Add Reference Dialog
    /// </summary>
    public interface ISelectReferenceDialog
    {
        /// <summary>
        /// The tag is passed through as an untyped object next to the kind, name and location of
        /// the reference.
        /// </summary>
        void AddReference(ReferenceType referenceType, string referenceName, string referenceLocation, object tag);
    }
}
