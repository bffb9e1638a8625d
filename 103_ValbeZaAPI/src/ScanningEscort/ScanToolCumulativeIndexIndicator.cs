/*
 * A ScanToolIndicator that always wraps a new CumulativeIndexIndicator and shows under the
 * cumulative indexes' label in the tool tree. Its label is set once, in the constructor, and the
 * indicator's behavior comes from the base class.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.API.Properties;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.API;
using System.Runtime.CompilerServices;

namespace ValbeZa.API.ScanningEscort
{
    [DefaultProperty("Name")]
    internal partial class ScanToolCumulativeIndexIndicator : ScanToolIndicator
    {
        /// <summary>
        /// The tool of a cumulative index indicator, under the cumulative indexes' label.
        /// </summary>
        public ScanToolCumulativeIndexIndicator()
            : base(new CumulativeIndexIndicator())
        {
            // The tree label is a get-only property, so this constructor is the only place it is
            // set.
            TreeNodeText = Resources.Str_CumulativeIndexesIndicators;
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
