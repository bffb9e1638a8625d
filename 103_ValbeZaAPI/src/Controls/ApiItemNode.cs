using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.Controls
{
    /// <summary>
    /// A node of the API items tree that carries its indicator, strategy or other API object.
    /// </summary>
    internal sealed class ApiItemNode : NTreeListNode
    {
        public object ApiDataCombineObj { get; set; }
    }
}
