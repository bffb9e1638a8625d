namespace ValbeZa.Plugins
{
    /// <summary>
    /// A group of users a template is shared with.
    /// </summary>
    public sealed class AccessGroup
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }
    }
}
