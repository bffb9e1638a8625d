using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace ValbeZa.API.ScanningEscort.Operations
{
    /// <summary>
    /// Maps between operation names, lexems and an optional count.
    /// </summary>
    interface IOperationsProvider
    {
        IEnumerable<string> GetOperationsNames();

        string GetDefaultOperationName();

        string GetOperationNameFromLexem(ScanLexem lexem);

        /// <summary>
        /// Call this first to check whether the lexem carries a count, before reading it with
        /// GetCountFromLexem.
        /// </summary>
        bool IsLexemProvideCount(ScanLexem lexem);

        int GetCountFromLexem(ScanLexem lexem);

        ScanLexem CreateLexem(string opName, int count);

        bool IsOperationHaveCount(string opName);

        /// <summary>
        /// The tools view whose lines the menu items add to.
        /// </summary>
        ScanToolsView ScanToolsView { get; set; }

        /// <summary>
        /// The text of the button that opens the menu.
        /// </summary>
        string GetButtonText();

        ToolStripItem[] GetMenuItems();
    }

    internal static class OperationsProviderExtensions
    {
        /// <summary>
        /// One item a named operation, which adds the operation (a cross over one bar) as the view's last line.
        /// </summary>
        public static ToolStripItem[] GetOperationMenuItems(this IOperationsProvider provider)
        {
            return provider.GetOperationsNames().Where(n => n.Length > 0)
                .Select(n => (ToolStripItem)new ToolStripMenuItem(n, null, (s, e) => provider.ScanToolsView?.AddLexem(provider.CreateLexem(n, 1)))).ToArray();
        }
    }
}
