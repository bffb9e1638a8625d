namespace ValbeZa.Helper.XML
{
    /// <summary>
    /// A node of an XML patch manifest, as a package preset keeps the patch of the configuration with it.
    /// </summary>
    public sealed class XmlPatchNode
    {
    }
}
