using System.Collections.Generic;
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
    }
}
