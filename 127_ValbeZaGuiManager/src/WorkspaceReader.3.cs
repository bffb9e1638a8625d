/*
 * Workspace XML reader: IsSkipNode passes the current node's name to ShouldIgnoreNode, which
 * answers true for any name.
 */
using ValbeZa.Helper.XML;

namespace ValbeZa.GuiManager
{
    internal sealed class WorkspaceReader : XmlTextReaderEx
    {
        protected override bool IsSkipNode()
        {
            return ShouldIgnoreNode(this.Name);
        }

        private bool ShouldIgnoreNode(string name)
        {
            return true;
        }
    }
}
