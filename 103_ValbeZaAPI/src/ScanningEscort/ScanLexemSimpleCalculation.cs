using System;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// A simple calculation's lexem: its two operands' lexems and the arithmetic operation between them (None gives
    /// the left operand).
    /// </summary>
    [Serializable]
    public sealed class ScanLexemSimpleCalculation : ScanLexem
    {
        public ScanLexemSimpleCalculation()
        {
        }

        internal ScanLexemSimpleCalculation(ScanToolSimpleCalculation tool, ScanArifmeticOperation operation, ScanTool left, ScanTool right)
        {
            Operation = operation;
            Left = left?.GetLexem();
            Right = right?.GetLexem();
            RoundToTickSize = tool.RoundToTickSize;
        }

        public ScanArifmeticOperation Operation { get; set; }

        public ScanLexem Left { get; set; }

        public ScanLexem Right { get; set; }

        public bool RoundToTickSize { get; set; }

        public override object Clone()
        {
            return new ScanLexemSimpleCalculation { Operation = Operation, Left = (ScanLexem)Left?.Clone(), Right = (ScanLexem)Right?.Clone(), RoundToTickSize = RoundToTickSize };
        }

        public override void Verify()
        {
            if (Left == null || Right == null)
                throw new ApplicationException("A simple calculation has no operand.");
            Left.Verify();
            Right.Verify();
        }
    }
}
