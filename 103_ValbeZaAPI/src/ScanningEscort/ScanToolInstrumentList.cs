/*
 * A scan block that stands for an instrument list. Its lexem, its clone and FromLexem all pass the
 * same list object along, and its tree label and text are the list's name.
 */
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
        private readonly IInstrumentsList _instrumentList;

        public ScanToolInstrumentList(IInstrumentsList instrumentList)
        {
            _instrumentList = instrumentList;
        }

        [System.ComponentModel.Browsable(false)]
        public IInstrumentsList InstrumentList
        {
            get { return _instrumentList; }
        }

        public override string TreeNodeText
        {
            // The tree label is the same as ToString, so it is empty when there is no list.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToString(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // The clone refers to the same list object, and keeps the grid.
            return new ScanToolInstrumentList(_instrumentList) { PropertyGrid = PropertyGrid };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            return new ScanLexemInstrumentList(_instrumentList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Empty when no list is set, so the label never becomes null.
            return _instrumentList == null ? string.Empty : _instrumentList.Name;
        }
    }
}
