using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Compares two operands (a series or a number each): one when the comparison holds on the bar, else zero.
    /// </summary>
    internal sealed class ScanToolSimpleCondition : ScanTool
    {
        private static readonly CompareOperationsProvider Compare = new CompareOperationsProvider();

        [Category("Structure")]
        [ReadOnly(true)]
        public ScanTool LeftOperand { get; set; }

        /// <summary>
        /// The comparison's lexem (a comparison or a cross).
        /// </summary>
        [Browsable(false)]
        public ScanLexem Operation { get; set; } = Compare.CreateLexem(Compare.GetDefaultOperationName(), 1);

        [Category("Structure")]
        [ReadOnly(true)]
        public ScanTool RightOperand { get; set; }

        [Browsable(false)]
        public override ScanToolType Type
        {
            get { return ScanToolType.RelationalExpression; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            get { return "Simple comparison"; }
        }

        /// <summary>
        /// The comparison as a calculation of its own.
        /// </summary>
        public override ScanLexem GetLexem()
        {
            return new ScanLexemCalculation(GetComplexLexem());
        }

        /// <summary>
        /// Left operand, comparison, right operand; a missing operand reads "?".
        /// </summary>
        public override List<ScanLexem> GetComplexLexem()
        {
            return new List<ScanLexem> { OperandLexem(LeftOperand), Part((ScanLexem)Operation.Clone(), Compare.GetOperationNameFromLexem(Operation)), OperandLexem(RightOperand) };
        }

        private static ScanLexem OperandLexem(ScanTool operand)
        {
            return Part(operand?.GetLexem() ?? new ScanLexemValue(), operand?.ToString() ?? "?");
        }

        private static ScanLexem Part(ScanLexem lexem, string text)
        {
            lexem.StringRepresentation = text;
            return lexem;
        }

        /// <summary>
        /// Reads "left comparison right" (as ToolString writes it) of series and numbers.
        /// </summary>
        public override bool SetToolFromString(string text)
        {
            foreach (var name in Compare.GetOperationsNames())
            {
                var parts = text.Split(new[] { " " + name + " " }, 2, StringSplitOptions.None);
                var left = parts.Length == 2 ? ScanToolSimpleCalculation.Operand(parts[0]) : null;
                var right = parts.Length == 2 ? ScanToolSimpleCalculation.Operand(parts[1]) : null;
                if (left == null || right == null)
                    continue;
                LeftOperand = left;
                Operation = Compare.CreateLexem(name, Compare.GetCountFromLexem(Operation) is int count && count > 0 ? count : 1);
                RightOperand = right;
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            return new ScanToolSimpleCondition { LeftOperand = LeftOperand?.Clone() as ScanTool, Operation = (ScanLexem)Operation.Clone(), RightOperand = RightOperand?.Clone() as ScanTool, PropertyGrid = PropertyGrid };
        }

        public override string ToString()
        {
            return ToolString;
        }

        public override ScanToolPopupView CreatePopupView(ICore core)
        {
            return new ScanToolSimpleConditionView(this, PropertyGrid);
        }
    }
}
