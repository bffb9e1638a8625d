/*
 * Represents an arithmetic calculation of two scan tools, a left operand, an operation and a right
 * operand, as a node in a scan tool tree. Assigning an operand through its property points that
 * operand's Uplink at this node and clears it on the one replaced. Clone deep-copies both operands
 * and points their Uplink at the clone. GetComplexLexem splits the calculation into three lexems
 * for editing, and each operand lexem carries the candidates it may be swapped for. ToString
 * writes "left operation right", and SetToolFromString reads that form back through Operand for
 * quoted numbers and for series without an instrument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API.ScanningEscort
{
    internal sealed class ScanToolSimpleCalculation : ScanTool
    {
        #region Variables

        /// <summary>
        /// The operand fields are written directly only in Clone; elsewhere use LeftOperand and
        /// RightOperand so that Uplink stays consistent.
        /// </summary>
        private ScanTool _leftArgument;
        private ScanArifmeticOperation? _operation;
        private ScanTool _rightArgument;
        private bool _roundToTickSize = true;
        #endregion

        #region Properties
        [Category("Structure")]
        [DisplayName("Left Operand")]
        [ReadOnly(true)]
        [Browsable(true)]
        public ScanTool LeftOperand
        {
            get { return _leftArgument; }
            set
            {
                // The replaced operand is detached first so it no longer points at this node.
                if (_leftArgument != null) _leftArgument.Uplink = null;
                _leftArgument = value;
                if (_leftArgument != null) _leftArgument.Uplink = this;
            }

        }

        [Category("Structure")]
        [ReadOnly(true)]
        [Browsable(true)]
        [DisplayName("Operation")]
        public ScanArifmeticOperation? Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        [ReadOnly(true)]
        [Category("Structure")]
        [Browsable(true)]
        [DisplayName("Right Operand")]
        public ScanTool RightOperand
        {
            get { return _rightArgument; }
            set
            {
                if (_rightArgument != null) _rightArgument.Uplink = null;
                _rightArgument = value;
                if (_rightArgument != null) _rightArgument.Uplink = this;
            }
        }

        [CategoryGeneral]
        public string Name
        {
            get
            {
                return (_operation != null) ? _operation.ToString() : "";
            }
        }

        [CategoryGeneral]
        [DescriptionLocalized("Str_ScanTool_RoundToTickSize_Description", typeof(ValbeZa.API.Properties.Resources))]
        [DisplayNameLocalized("Str_ScanTool_RoundToTickSize_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        public bool RoundToTickSize
        {
            get
            {
                return _roundToTickSize;
            }
            set { _roundToTickSize = value; }
        }

        [Browsable(false)]
        public override ValbeZa.API.ScanningEscort.Popups.ScanToolType Type
        {
            get { return ValbeZa.API.ScanningEscort.Popups.ScanToolType.Constants; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            get
            {
                // A missing operand on either side gives the error text. A missing operation only
                // leaves a double space between the two texts.
                if (_leftArgument == null || _rightArgument == null) return "ERROR: ???";

                return _leftArgument.TreeNodeText + " " + _operation + " " + _rightArgument.TreeNodeText;
            }
        }
        #endregion

        public override ScanLexem GetLexem()
        {
            if (_leftArgument != null) _leftArgument.GetLexem();
            if (_rightArgument != null) _rightArgument.GetLexem();

            // A missing operation becomes None, and a missing operand is replaced by the other:
            // left null and right R passes R for both sides.
            return new ScanLexemSimpleCalculation(this, _operation ?? ScanArifmeticOperation.None, _leftArgument ?? _rightArgument, _rightArgument ?? _leftArgument);
        }

        public override object Clone()
        {
            ScanToolSimpleCalculation clone = new ScanToolSimpleCalculation();
            if (_leftArgument != null)
            {
                // Operands are cloned, not shared, and written to the fields directly, so the
                // originals keep this node as their Uplink.
                clone._leftArgument = _leftArgument.Clone() as ScanTool;
                clone._leftArgument.Uplink = clone;
            }
            clone._operation = _operation;
            clone._roundToTickSize = _roundToTickSize;
            clone.PropertyGrid = PropertyGrid;
            if (_rightArgument != null)
            {
                clone._rightArgument = _rightArgument.Clone() as ScanTool;
                clone._rightArgument.Uplink = clone;
            }

            return clone;
        }

        /// <summary>
        /// The calculation's parts: left operand, operation, right operand.
        /// </summary>
        [Browsable(false)]
        public List<ScanLexem> Lexems
        {
            get { return GetComplexLexem(); }
        }

        /// <summary>
        /// Each operand's lexem offers the operands a calculation can take (each series, a number) beside its own.
        /// </summary>
        public override List<ScanLexem> GetComplexLexem()
        {
            // With no operation set, StringRepresentation is empty, because Convert.ToString of a
            // null boxed nullable returns an empty string.
            var operation = new ScanLexemArifmeticOperation(_operation ?? ScanArifmeticOperation.None) { StringRepresentation = Convert.ToString(_operation) };
            return new List<ScanLexem> { OperandLexem(_leftArgument), operation, OperandLexem(_rightArgument) };
        }

        /// <summary>
        /// Builds one side: the operand's own lexem, or a ScanLexemValue for an empty side,
        /// labelled with the operand's text or "?".
        /// </summary>
        private static ScanLexem OperandLexem(ScanTool operand)
        {
            var lexem = operand?.GetLexem() ?? new ScanLexemValue();
            var builder = new StringBuilder();
            ToStringHelper(operand, builder);
            lexem.StringRepresentation = builder.ToString();
            // The candidate whose text equals the label is swapped for the operand itself, so the
            // current choice is the real object. For example, a series of type T with no
            // instrument is labelled with T's name and takes the place of the fresh T candidate.
            // If nothing matches, as for a series with an instrument, the operand is appended at
            // the end.
            lexem.SideTools.AddRange(OperandTools().Select(t => t.ToString() == lexem.StringRepresentation ? operand : t));
            if (operand != null && !lexem.SideTools.Contains(operand))
                lexem.SideTools.Add(operand);
            return lexem;
        }

        /// <summary>
        /// Yields fresh objects on each call: one series with no instrument or time frame per
        /// ScanSerieType, then one double value. Operand and OperandLexem compare against their
        /// ToString texts.
        /// </summary>
        private static IEnumerable<ScanTool> OperandTools()
        {
            foreach (ScanSerieType type in Enum.GetValues(typeof(ScanSerieType)))
                yield return new ScanToolSeries(null, null, type);
            yield return new ScanToolValue<double>();
        }

        /// <summary>
        /// Reads "left operation right" (as ToString writes it) of series and numbers.
        /// </summary>
        public override bool SetToolFromString(string text)
        {
            // Operations are tried in enum order, and the first whose split gives two readable
            // operands wins. If none does, the tool is left unchanged and false is returned.
            foreach (ScanArifmeticOperation operation in Enum.GetValues(typeof(ScanArifmeticOperation)))
            {
                // Splitting into at most two parts cuts at the first occurrence: for an operation
                // named Op, "A Op '2.5'" gives "A" and "'2.5'", and the right side becomes a value
                // tool holding 2.5.
                var parts = text.Split(new[] { " " + operation + " " }, 2, StringSplitOptions.None);
                var left = parts.Length == 2 ? Operand(parts[0]) : null;
                var right = parts.Length == 2 ? Operand(parts[1]) : null;
                if (left == null || right == null)
                    continue;
                // Properties are used rather than fields so that the new operands get this node as
                // their Uplink.
                LeftOperand = left;
                _operation = operation;
                RightOperand = right;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The series or number (in quotes) the text names; null for none.
        /// </summary>
        internal static ScanTool Operand(string text)
        {
            double value;
            // A number needs quotes at both ends and at least two characters. "''" leaves an empty
            // string that does not parse and falls through to the name match. Parsing uses the
            // current culture.
            if (text.Length > 1 && text[0] == '\'' && text[text.Length - 1] == '\'' && double.TryParse(text.Substring(1, text.Length - 2), out value))
                return new ScanToolValue<double> { Value = value };
            // Otherwise the text must exactly equal a candidate's ToString, which for a series is
            // the bare type name.
            return OperandTools().FirstOrDefault(t => t.ToString() == text);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            ToStringHelper(_leftArgument, sb);
            sb.Append(" ");
            // A null operation appends nothing, leaving two spaces between the operands.
            sb.Append(_operation);
            sb.Append(" ");
            ToStringHelper(_rightArgument, sb);

            return sb.ToString();
        }

        private static void ToStringHelper(ScanTool tool, StringBuilder strBuilder)
        {
            if (tool == null) strBuilder.Append("?");
            else strBuilder.Append(tool.ToString());
        }

        #region CreateCorrespondedViews
        public override ValbeZa.API.ScanningEscort.Popups.ScanToolPopupView CreatePopupView(ValbeZa.Plugins.ICore core)
        {
            // The view gets this tool and its PropertyGrid, which Clone also copies to the clone.
            return new ValbeZa.API.ScanningEscort.Popups.ScanToolSimpleCalculationView(this, PropertyGrid);
        }
        #endregion
    }
}
