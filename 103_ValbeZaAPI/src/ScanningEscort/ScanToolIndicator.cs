using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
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
    internal partial class ScanToolIndicator : ScanTool
    {
        /// <summary>
        /// The indicator whose outputs this block lets the user choose.
        /// </summary>
        private IndicatorBase _indicator;
        /// <summary>
        /// One entry per output of the indicator. InUse marks the outputs that take part in the
        /// scan.
        /// </summary>
        private List<ScanToolIndicator.OutputValue> _outputValues;
        /// <summary>
        /// Null means no bars-ago offset. It is only meaningful when IsBarsAgoAllowed is true.
        /// </summary>
        private int? _barsAgo;
        private bool _roundToTickSize;

        public List<ScanToolIndicator.OutputValue> OutputValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IndicatorBase Indicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int? BarsAgo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Its getter always returns true and its setter drops the value.
        /// </summary>
        public bool RoundToTickSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Always true here, so the bars-ago setting is never disabled.
        /// </summary>
        public bool IsBarsAgoAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Fills _outputValues from the indicator. It does nothing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOutputValues()
        {
        }

        /// <summary>
        /// Returns null here, so the grid receives no property list from this block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return null;
        }

        /// <summary>
        /// Does nothing here, so grid edits cause no follow-up changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ValueChanged(object changedObject, PropertyInfo property, object value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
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
        /// Always valid with a null message here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsValid(out string message)
        {
            message = (string)null;
            return true;
        }

        /// <summary>
        /// One selectable output of an indicator.
        /// </summary>
        public class OutputValue : ICloneable
        {
            /// <summary>
            /// The name of the InUse property as a constant, for code that looks the property up by
            /// name.
            /// </summary>
            public const string InUsePropertyName = "InUse";

            private OutputValueDescriptor _descriptor;
            private bool _inUse;

            public OutputValueDescriptor Descriptor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return null; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { }
            }

            /// <summary>
            /// Its getter always returns true and its setter drops the value, so every output
            /// counts as in use.
            /// </summary>
            public bool InUse
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return true; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public object Clone()
            {
                return null;
            }
        }
    }
}
