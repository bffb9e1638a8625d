/*
 * Holds the serializable state of one AlroniaSpace workspace item: the page URL that Restore
 * navigates back to, and whether the caption is the default one. Both values are written as XML
 * attributes, and the backing fields default to null and false.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

using ValbeZa.CoreComponents.AlroniaSpace;

namespace ValbeZa.CoreComponents.AlroniaSpace
{
    /// <summary>
    /// Saved with the workspace; PluginId routes it back to AlroniaSpace.Restore.
    /// </summary>
    public sealed class AlroniaSpaceWorkspaceItemState : WorkspaceItemState
    {
        bool isDefaultCaption;
        string url;

        public override Guid PluginId
        {
            get { return AlroniaSpace.PluginId; }
        }

        [XmlAttribute]
        public bool IsDefaultCaption
        {
            get { return this.isDefaultCaption; }
            set { this.isDefaultCaption = value; }
        }

        [XmlAttribute]
        public string Url
        {
            get { return this.url;}
            set { this.url = value; }
        }
    }
}
