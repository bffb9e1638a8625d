using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    internal partial class ScanToolInstrumentList : ScanTool
    {
        /// <summary>
        /// Set once and never replaced, so every clone and lexem made from this block refers to the
        /// same list.
        /// </summary>
        private readonly IInstrumentsList _instrumentList;

        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Returns null here. Callers that copy a block must handle a null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Returns null here, so an expression built from this block gets no token for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
