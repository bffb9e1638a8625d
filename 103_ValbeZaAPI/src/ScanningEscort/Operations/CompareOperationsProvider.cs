using System.Collections.Generic;
using ValbeZa.Helper;

namespace ValbeZa.API.ScanningEscort.Operations
{
    public class CompareOperationsProvider : IOperationsProvider
    {
        /// <summary>
        /// Comparison symbols in picker order; "cr-a" and "cr-b" are listed beside the plain
        /// comparisons.
        /// </summary>
        private static readonly string[] _ops = {">", "<", ">=", "<=", "==", "!=", "cr-a", "cr-b"};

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

        /// <summary>
        /// Returns true for any lexem, so every comparison lexem is read as carrying a count.
        /// </summary>
        public bool IsLexemProvideCount(ScanLexem lexem)
        {
            return true;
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
        /// Every comparison name takes a count, so the count spinner applies to all of them.
        /// </summary>
        public bool IsOperationHaveCount(string opName)
        {
            return true;
        }
    }
}
