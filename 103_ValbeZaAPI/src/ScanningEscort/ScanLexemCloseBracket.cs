using System;
using ValbeZa.API;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Represents a close bracket in the statements sequence.
    /// </summary>
    [Serializable]
    public sealed class ScanLexemCloseBracket : ScanLexem
    {
        /// <summary>
        /// Has no state, so a new instance is a full copy.
        /// </summary>
        public override object Clone()
        {
            return new ScanLexemCloseBracket();
        }
    }
}
