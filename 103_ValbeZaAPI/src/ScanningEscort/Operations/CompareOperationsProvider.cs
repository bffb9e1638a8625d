/*
 * Translates between the comparison symbols shown to the user and comparison or cross lexems. The
 * six plain symbols line up by index with Operations, so _ops and Operations must keep the same
 * order. The two cross names come after them, are matched by name, and carry a bar count as the
 * lexem's Period.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Helper;

namespace ValbeZa.API.ScanningEscort.Operations
{
    public class CompareOperationsProvider : IOperationsProvider
    {
        /// <summary>
        /// Index 0 ("&gt;") is the default, and the cross names come last so that indexes 0 to 5
        /// match Operations.
        /// </summary>
        private static readonly string[] _ops = {">", "<", ">=", "<=", "==", "!=", "cr-a", "cr-b"};

        /// <summary>
        /// The comparison of each of the first six symbols.
        /// </summary>
        private static readonly ScanOperation[] Operations =
        {
            ScanOperation.Great, ScanOperation.Less, ScanOperation.GreatEqual, ScanOperation.LessEqual, ScanOperation.Equal, ScanOperation.NotEqual
        };

        public IEnumerable<string> GetOperationsNames()
        {
            return _ops;
        }

        public string GetDefaultOperationName()
        {
            return _ops[0];
        }

        public string GetOperationNameFromLexem(ScanLexem lexem)
        {
            var operation = lexem as ScanLexemOperation;
            // The lexem's comparison is looked up in Operations, and the symbol at the same index
            // is returned. For example LessEqual is at index 3, which gives "<=".
            if (operation != null)
                return _ops[Array.IndexOf(Operations, operation.Operation)];
            var cross = lexem as ScanLexemCrossOperation;
            // A cross maps to its name by direction; any other lexem gives null.
            return cross == null ? null : (cross.Operation == ScanCrossOperation.CrossAbove ? "cr-a" : "cr-b");
        }

        /// <summary>
        /// Only a cross carries a count: the bars it may lie back.
        /// </summary>
        public bool IsLexemProvideCount(ScanLexem lexem)
        {
            return lexem is ScanLexemCrossOperation;
        }

        public int GetCountFromLexem(ScanLexem lexem)
        {
            var cross = lexem as ScanLexemCrossOperation;
            // Lexems that are not crosses report 0.
            return cross == null ? 0 : cross.Period;
        }

        public ScanLexem CreateLexem(string opName, int count)
        {
            switch (opName)
            {
                case "cr-a": return new ScanLexemCrossOperation(ScanCrossOperation.CrossAbove, count);
                case "cr-b": return new ScanLexemCrossOperation(ScanCrossOperation.CrossBelow, count);
            }
            // Crosses are caught above, so any index found here is 0 to 5. For example ">=" is
            // index 2 and gives GreatEqual, while an unknown name gives -1 and then null.
            var index = Array.IndexOf(_ops, opName);
            return index < 0 ? null : new ScanLexemOperation(Operations[index]);
        }

        /// <summary>
        /// The crosses ("cr-a", "cr-b") take a count; the plain comparisons hold on the bar itself.
        /// </summary>
        public bool IsOperationHaveCount(string opName)
        {
            return opName == "cr-a" || opName == "cr-b";
        }

        ScanToolsView IOperationsProvider.ScanToolsView { get; set; }

        string IOperationsProvider.GetButtonText()
        {
            return "<>";
        }

        System.Windows.Forms.ToolStripItem[] IOperationsProvider.GetMenuItems()
        {
            return this.GetOperationMenuItems();
        }
    }
}
