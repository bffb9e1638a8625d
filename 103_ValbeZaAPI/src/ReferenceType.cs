namespace ValbeZa.API
{
    /// <summary>
    /// Reference type enumeration
    /// </summary>
    public enum ReferenceType
    {
        /// <summary>
        /// .NET assembly reference
        /// </summary>
        Assembly,

        /// <summary>
        /// Type library reference (COM-interop assemblies)
        /// </summary>
        Typelib,

        /// <summary>
        /// COM component from GAC (TLB assembly)
        /// </summary>
        Gac,

        /// <summary>
        /// Project reference
        /// </summary>
        Project
    }
}
