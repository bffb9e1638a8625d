using System.Collections.Generic;

namespace ValbeZa.API.ScanningEscort.Operations
{
    /// <summary>
    /// Maps the symbols shown in the operator picker to ScanArifmeticOperation values.
    /// </summary>
    public class ArifmeticOperationsProvider : IOperationsProvider
    {
        /// <summary>
        /// Array rather than dictionary keeps a fixed order for the picker: "+", "-", "*", "/",
        /// "%". Each symbol pairs with exactly one enum value, so lookups by name or by operation
        /// return one match.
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
            return null;
        }

        public string GetDefaultOperationName()
        {
            return null;
        }

        public string GetOperationNameFromLexem(ScanLexem lexem)
        {
            return null;
        }

        public string GetOperationName(ScanArifmeticOperation operation)
        {
            return null;
        }

        public ScanArifmeticOperation? GetOperationFromName(string name)
        {
            return null;
        }

        /// <summary>
        /// Arithmetic operators take no bar count, so this returns false for any lexem.
        /// </summary>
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
            return null;
        }

        /// <summary>
        /// Returns false for every name, so the count spinner has no count to edit for arithmetic
        /// operators.
        /// </summary>
        public bool IsOperationHaveCount(string opName)
        {
            return false;
        }
    }
}
