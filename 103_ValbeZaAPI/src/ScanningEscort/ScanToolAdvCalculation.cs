using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API.ScanningEscort
{
    internal sealed partial class ScanToolAdvCalculation : ScanTool
    {
        /// <summary>
        /// Set once and never replaced. It holds the calculation as a sequence of lexems.
        /// </summary>
        private readonly List<ScanLexem> _lexems;
        private bool _roundToTickSize;

        [CategoryGeneral]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Its getter always returns true and its setter drops the value, so the grid can never
        /// turn it off.
        /// </summary>
        [CategoryGeneral]
        [DescriptionLocalized("Str_ScanTool_RoundToTickSize_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_ScanTool_RoundToTickSize_DisplayName", typeof(Resources))]
        public bool RoundToTickSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Kept out of the grid because it is only the tree label.
        /// </summary>
        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Returns null here, so the calculation is never written to the expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            return null;
        }

        /// <summary>
        /// Returns null here. Callers must handle null instead of an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ScanLexem> GetInnerLexems()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// Returns null here, so no popup opens for a calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanToolPopupView CreatePopupView(ICore core)
        {
            return null;
        }
    }
}
