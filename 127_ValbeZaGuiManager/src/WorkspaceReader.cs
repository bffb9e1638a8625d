/*
 * XML reader that skips a node when HasAttributeLocal finds an attribute named by any key of
 * AccessorActions.Structures. With no keys, nothing is skipped.
 */
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Base;
using ValbeZa.Helper.WorkspaceOperation;

namespace ValbeZa.GuiManager
{
    sealed class WorkspaceReader : ValbeZa.Helper.XML.XmlTextReaderEx
    {
        protected override bool IsSkipNode()
        {
            return AccessorActions.Structures.Keys.Any(this.HasActionElement);
        }

        bool HasActionElement(string name)
        {
            return HasAttributeLocal(name);
        }
    }
}
