/*
 * An editable arithmetic expression built from a list of lexems (operands, operators, brackets)
 * that the scan treats as one operand. GetLexem wraps copies of the list in one
 * ScanLexemCalculation, and FromLexem on such a lexem rebuilds this tool. GetComplexLexem instead
 * exposes each lexem on its own, with a text and a tool, and ToolString joins those texts.
 * SetToolFromString parses that text back into lexems, replacing the list only when every part
 * parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API.ScanningEscort
{
    internal sealed partial class ScanToolAdvCalculation : ScanTool
    {
        /// <summary>
        /// The list is readonly but not fixed: Lexems hands out the live list, and
        /// SetToolFromString refills it in place.
        /// </summary>
        private readonly List<ScanLexem> _lexems;
        private bool _roundToTickSize;

        public ScanToolAdvCalculation()
        {
            _lexems = new List<ScanLexem>();
        }

        public ScanToolAdvCalculation(IEnumerable<ScanLexem> lexems)
        {
            _lexems = new List<ScanLexem>(lexems);
        }

        /// <summary>
        /// The calculation's lexems (operands, arithmetic and brackets), as one expression.
        /// </summary>
        [Browsable(false)]
        public List<ScanLexem> Lexems
        {
            get { return _lexems; }
        }

        [CategoryGeneral]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToString(); }
        }

        [CategoryGeneral]
        [DescriptionLocalized("Str_ScanTool_RoundToTickSize_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_ScanTool_RoundToTickSize_DisplayName", typeof(Resources))]
        public bool RoundToTickSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _roundToTickSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _roundToTickSize = value; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resources.Str_ScanTool_AdvancedCalculation ?? "Advanced calculation"; }
        }

        /// <summary>
        /// The calculation's lexems in one lexem, which the scan reads as one operand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            // Wraps copies of the lexems, so later edits to the tool do not change a lexem already
            // handed out.
            return new ScanLexemCalculation(GetInnerLexems()) { IsAdvanced = true, RoundToTickSize = RoundToTickSize };
        }

        /// <summary>
        /// Copies of the calculation's lexems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ScanLexem> GetInnerLexems()
        {
            // Each lexem is cloned, so callers that set texts or SideTools on the result leave
            // _lexems untouched.
            return _lexems.Select(l => (ScanLexem)l.Clone()).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // The lexems, the rounding flag and the grid are copied. Uplink is not set on the
            // clone.
            return new ScanToolAdvCalculation(GetInnerLexems()) { _roundToTickSize = _roundToTickSize, PropertyGrid = PropertyGrid };
        }

        /// <summary>
        /// For example "[Close - Open]".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Each lexem is described through the tool FromLexem makes of it, built without a
            // grid, or through the lexem itself when there is no tool. The parts are joined by
            // spaces inside square brackets.
            return "[" + string.Join(" ", _lexems.Select(l => ScanningEscortControl.Describe(FromLexem(null, l) ?? (object)l))) + "]";
        }

        [Browsable(false)]
        public override ScanToolType Type
        {
            get { return ScanToolType.ArithmeticOperation; }
        }

        /// <summary>
        /// Copies of the calculation's lexems, each with its text and its tool.
        /// </summary>
        public override List<ScanLexem> GetComplexLexem()
        {
            return GetInnerLexems().Select(l =>
            {
                // Unlike ToString, these tools get this tool's grid, so a part picked through
                // SideTools edits in the same grid.
                var tool = FromLexem(PropertyGrid, l);
                l.StringRepresentation = ScanningEscortControl.Describe(tool ?? (object)l);
                if (tool != null)
                    l.SideTools.Add(tool);
                return l;
            }).ToList();
        }

        /// <summary>
        /// Reads the lexems from their texts (as GetComplexLexem writes them, one space apart): series, numbers in
        /// quotes, arithmetic and brackets.
        /// </summary>
        public override bool SetToolFromString(string text)
        {
            var lexems = new List<ScanLexem>();
            // The split runs on every space and drops empty entries, so a null or blank text gives
            // no parts. A part's text must hold no space of its own to come back as one lexem.
            foreach (var part in (text ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Brackets are checked first, then arithmetic operators, and last operands through
                // ScanToolSimpleCalculation.Operand.
                var lexem = part == "(" ? new ScanLexemOpenBracket() : part == ")" ? new ScanLexemCloseBracket()
                    : Arithmetic.CreateLexem(part, 0) ?? ScanToolSimpleCalculation.Operand(part)?.GetLexem();
                // Returns before _lexems is touched, so a text with any unknown part leaves the
                // calculation unchanged.
                if (lexem == null)
                    return false;
                lexems.Add(lexem);
            }
            // Replaced only after every part has parsed. An empty text clears the calculation and
            // returns true.
            _lexems.Clear();
            _lexems.AddRange(lexems);
            return true;
        }

        /// <summary>
        /// A single provider is shared by every instance, and it is used only to turn operator text
        /// into lexems.
        /// </summary>
        private static readonly ArifmeticOperationsProvider Arithmetic = new ArifmeticOperationsProvider();

        /// <summary>
        /// Its editor lists the calculation's lexems in the advanced tools view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanToolPopupView CreatePopupView(ICore core)
        {
            return new ScanToolAdvCalculationView(this, PropertyGrid, core);
        }
    }
}
