/*
 * Maps the five arithmetic symbols to ScanArifmeticOperation values and back, and turns a chosen
 * symbol into a ScanArifmeticOperation lexem. Name lookups and lexem building both go through the
 * one _ops table, so its order sets both the menu order and the default. No arithmetic operation
 * takes a bar count.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.API.ScanningEscort.Operations
{
    public class ArifmeticOperationsProvider : IOperationsProvider
    {
        /// <summary>
        /// An ordered array rather than a dictionary: lookups in both directions are linear scans,
        /// and the first pair ("+") is the default.
        /// </summary>
        private static readonly KeyValuePair<string, ScanArifmeticOperation>[] _ops = new KeyValuePair<string, ScanArifmeticOperation>[]
        {
            new KeyValuePair<string, ScanArifmeticOperation>("+", ScanArifmeticOperation.Plus),
            new KeyValuePair<string, ScanArifmeticOperation>("-", ScanArifmeticOperation.Minus),
            new KeyValuePair<string, ScanArifmeticOperation>("*", ScanArifmeticOperation.Multiple),
            new KeyValuePair<string, ScanArifmeticOperation>("/", ScanArifmeticOperation.Div),
            new KeyValuePair<string, ScanArifmeticOperation>("%", ScanArifmeticOperation.Mod)
        };

        public IEnumerable<string> GetOperationsNames()
        {
            return _ops.Select(op => op.Key);
        }

        public string GetDefaultOperationName()
        {
            return _ops[0].Key;
        }

        public string GetOperationNameFromLexem(ScanLexem lexem)
        {
            var operation = lexem as ScanLexemArifmeticOperation;
            // Any other kind of lexem, or null, yields null rather than a name.
            return operation == null ? null : GetOperationName(operation.Operation);
        }

        public string GetOperationName(ScanArifmeticOperation operation)
        {
            // First throws if the operation has no pair in the table.
            return _ops.First(op => op.Value == operation).Key;
        }

        public ScanArifmeticOperation? GetOperationFromName(string name)
        {
            foreach (var op in _ops)
                if (op.Key == name)
                    return op.Value;
            // An unknown or null name gives null, which CreateLexem passes on as no lexem.
            return null;
        }

        public bool IsLexemProvideCount(ScanLexem lexem)
        {
            return false;
        }

        public int GetCountFromLexem(ScanLexem lexem)
        {
            return 0;
        }

        /// <summary>
        /// The count is ignored. For example "*" gives a lexem for Multiple, while "^" gives null.
        /// </summary>
        public ScanLexem CreateLexem(string opName, int count)
        {
            var operation = GetOperationFromName(opName);
            return operation == null ? null : new ScanLexemArifmeticOperation(operation.Value);
        }

        public bool IsOperationHaveCount(string opName)
        {
            return false;
        }

        ScanToolsView IOperationsProvider.ScanToolsView { get; set; }

        string IOperationsProvider.GetButtonText()
        {
            return "+-";
        }

        System.Windows.Forms.ToolStripItem[] IOperationsProvider.GetMenuItems()
        {
            return this.GetOperationMenuItems();
        }
    }
}
