/*
 * Lists the logical joins between conditions and converts between those names and
 * ScanLexemCondition through the names of the ScanCondition enum. An empty name comes first and is
 * the default, meaning no join.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.API.ScanningEscort.Operations
{
    internal class LogicalOperationsProvider : IOperationsProvider
    {
        private static readonly string[] _ops = { "", "OR", "AND", "XOR" };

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
            var condition = lexem as ScanLexemCondition;
            // Any lexem that is not a condition, or null, shows as the empty default. A condition
            // shows as its enum name in upper case.
            return condition == null ? _ops[0] : condition.Condition.ToString().ToUpperInvariant();
        }

        public bool IsLexemProvideCount(ScanLexem lexem)
        {
            return false;
        }

        public int GetCountFromLexem(ScanLexem lexem)
        {
            return 0;
        }

        public ScanLexem CreateLexem(string opName, int count)
        {
            ScanCondition condition;
            // Parsing ignores case, so "AND" matches the enum name whatever its casing. The empty
            // name and null fail to parse and give no lexem.
            return Enum.TryParse(opName, true, out condition) ? new ScanLexemCondition(condition) : null;
        }

        public bool IsOperationHaveCount(string opName)
        {
            return false;
        }

        ScanToolsView IOperationsProvider.ScanToolsView { get; set; }

        string IOperationsProvider.GetButtonText()
        {
            return "&|";
        }

        System.Windows.Forms.ToolStripItem[] IOperationsProvider.GetMenuItems()
        {
            return this.GetOperationMenuItems();
        }
    }
}
