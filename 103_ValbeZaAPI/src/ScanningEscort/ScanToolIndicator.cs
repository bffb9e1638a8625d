/*
 * Wraps an indicator as a scan block. The property grid shows three kinds of property together:
 * the block's own settings, the indicator's input parameters, and one check box per output series.
 * GetProperties builds that combined list, and GetPropertyOwner tells the grid which object each
 * entry writes to. GetLexem saves the indicator with the output in use, BarsAgo and rounding, and
 * FromLexem restores those flags. Clone deep-copies the indicator through TASerializator, so the
 * copy's inputs can change on their own.
 */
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
using System.Linq;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API.ScanningEscort
{
    [DefaultProperty("Name")]
    internal partial class ScanToolIndicator : ScanTool
    {
        private IndicatorBase _indicator;
        /// <summary>
        /// One entry per output series of the indicator. The InUse flags choose the series the
        /// lexem reads.
        /// </summary>
        private List<ScanToolIndicator.OutputValue> _outputValues;
        private int? _barsAgo;
        private bool _roundToTickSize;

        public ScanToolIndicator(IndicatorBase indicator)
        {
            _indicator = indicator;
            InitOutputValues();
        }

        [Browsable(false)]
        public List<ScanToolIndicator.OutputValue> OutputValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _outputValues; }
        }

        [Browsable(false)]
        public IndicatorBase Indicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _indicator; }
        }

        [DisplayNameLocalized("Str_ScanToolIndicator_IndicatorName_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanToolIndicator_IndicatorName_Description", typeof(Resources))]
        [CategoryGeneral]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _indicator.Name; }
        }

        [DisplayNameLocalized("Str_ScanTool_BarsAgo_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanTool_BarsAgo_Description", typeof(Resources))]
        [CategoryGeneral]
        public int? BarsAgo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _barsAgo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barsAgo = value; }
        }

        [DisplayNameLocalized("Str_ScanTool_RoundToTickSize_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanTool_RoundToTickSize_Description", typeof(Resources))]
        [CategoryGeneral]
        public bool RoundToTickSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _roundToTickSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _roundToTickSize = value; }
        }

        [Browsable(false)]
        public bool IsBarsAgoAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _indicator.Name; }
        }

        /// <summary>
        /// Fills _outputValues from the indicator's series; the first is in use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOutputValues()
        {
            // Only the output at index 0 starts in use. An indicator with no outputs gives an
            // empty list, which IsValid reports.
            _outputValues = _indicator.GetOutputValuesInformation(true)
                .Select((d, i) => new OutputValue { Descriptor = d, InUse = i == 0 }).ToList();
        }

        /// <summary>
        /// The block's own settings, then the indicator's inputs (which the grid writes to the indicator), then
        /// one check box per output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attributes filter applies only to the block's own properties. Inputs are always
            // filtered by InputParameterAttribute, and outputs are always added.
            var properties = TypeDescriptor.GetProperties(this, attributes, true).Cast<PropertyDescriptor>().ToList();
            properties.AddRange(TypeDescriptor.GetProperties(_indicator, new Attribute[] { new InputParameterAttribute() }).Cast<PropertyDescriptor>());
            properties.AddRange(_outputValues.Select(o => (PropertyDescriptor)new OutputValueInUse(o)));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            // An output check box writes to its OutputValue. A descriptor whose component type
            // this tool fits writes to the tool, and any other descriptor, such as an indicator
            // input, writes to the indicator.
            if (pd is OutputValueInUse inUse)
                return inUse.Output;
            return pd.ComponentType.IsInstanceOfType(this) ? this : (object)_indicator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ValueChanged(object changedObject, PropertyInfo property, object value)
        {
        }

        /// <summary>
        /// The indicator's output in use; its first output when none is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            // If several outputs are in use, the first one wins. The result is null only when the
            // indicator has no outputs.
            var output = _outputValues.FirstOrDefault(o => o.InUse) ?? _outputValues.FirstOrDefault();
            // The last argument is true when there is no output or when the chosen output is a
            // floating-point series.
            return new ScanLexemIndicator(_indicator, _barsAgo, _roundToTickSize, output?.Descriptor.Property.Name, output == null || output.Descriptor.IsFloatPoint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            var serializator = new TASerializator(null);
            // Save and Restore give an independent copy of the indicator with the same inputs. If
            // the restore yields no IndicatorBase, the clone shares the original indicator.
            var indicator = serializator.Restore(serializator.Save(_indicator)) as IndicatorBase ?? _indicator;
            var clone = new ScanToolIndicator(indicator) { _barsAgo = _barsAgo, _roundToTickSize = _roundToTickSize, PropertyGrid = PropertyGrid };
            // The clone's constructor marks only its first output. This loop then copies the flags
            // by index, up to the shorter list. For example, three outputs with only the second in
            // use give false, true, false.
            for (int i = 0; i < clone._outputValues.Count && i < _outputValues.Count; i++)
                clone._outputValues[i].InUse = _outputValues[i].InUse;
            return clone;
        }

        /// <summary>
        /// For example "RSI(14, 3).Avg: 2 bars ago".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var inputs = TypeDescriptor.GetProperties(_indicator, new Attribute[] { new InputParameterAttribute() }).Cast<PropertyDescriptor>()
                .Select(p => Convert.ToString(p.GetValue(_indicator)));
            var output = _outputValues.FirstOrDefault(o => o.InUse);
            // Without an output in use, the output part is left out. With BarsAgo null, "RSI(14,
            // 3)" has no suffix.
            return _indicator.Name + "(" + string.Join(", ", inputs) + ")" + (output != null ? "." + output.Descriptor.DisplayName : "")
                + (_barsAgo != null ? ": " + _barsAgo + " bars ago" : "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsValid(out string message)
        {
            message = null;
            // A lifted comparison with null is false, so a null BarsAgo passes. A value of -1
            // fails with the BarsAgo message, which is checked before the outputs.
            if (_barsAgo < 0)
                message = Resources.ScanToolIndicator_BarsAgo_should_be_greater_or_equal_0 ?? "Bars ago should be 0 or more.";
            else if (_outputValues.Count == 0)
                message = Resources.Str_ScanToolIndicator_NotValidNoOutputSeries ?? "The indicator has no output series.";
            return message == null;
        }

        /// <summary>
        /// An output's InUse as a check box of the block.
        /// </summary>
        private sealed class OutputValueInUse : PropertyDescriptor
        {
            /// <summary>
            /// The descriptor takes the output's property name and is grouped under "Outputs", with
            /// the output's display name.
            /// </summary>
            public OutputValueInUse(OutputValue output)
                : base(output.Descriptor.Property.Name, new Attribute[] { new CategoryAttribute("Outputs"), new DisplayNameAttribute(output.Descriptor.DisplayName) })
            {
                Output = output;
            }

            public OutputValue Output { get; }

            public override Type ComponentType => typeof(OutputValue);

            public override bool IsReadOnly => false;

            public override Type PropertyType => typeof(bool);

            public override bool CanResetValue(object component) => false;

            /// <summary>
            /// The component argument is ignored. Reads and writes always go to the OutputValue
            /// this descriptor holds.
            /// </summary>
            public override object GetValue(object component) => Output.InUse;

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value) => Output.InUse = (bool)value;

            /// <summary>
            /// Returning false means the grid never treats the check box as changed from a default.
            /// </summary>
            public override bool ShouldSerializeValue(object component) => false;
        }

        public class OutputValue : ICloneable
        {
            public const string InUsePropertyName = "InUse";

            private OutputValueDescriptor _descriptor;
            private bool _inUse;

            public OutputValueDescriptor Descriptor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _descriptor; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { _descriptor = value; }
            }

            public bool InUse
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _inUse; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { _inUse = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public object Clone()
            {
                // The descriptor is shared, not copied, and only the InUse flag is independent.
                return new OutputValue { _descriptor = _descriptor, _inUse = _inUse };
            }
        }
    }
}
