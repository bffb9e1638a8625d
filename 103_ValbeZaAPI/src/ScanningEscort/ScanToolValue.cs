/*
 * A generic value tool that holds one typed value and shows it as the only browsable property in
 * the property grid. It reports its value type through IScanToolValue and renders text for tree
 * nodes and for ToString. It turns into a ScanLexemValue and clones by copying the value.
 * ToolProperty is a plain holder that pairs an object with one of its properties plus display
 * metadata.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API.ScanningEscort
{
    internal sealed class ScanToolValue<T> : ScanToolValue, IScanToolValue
    {
        private T _value;

        [DisplayNameLocalized("Str_ScanToolValue_Value_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [CategoryGeneral]
        [System.ComponentModel.Browsable(true)]
        public T Value { get => _value; set => _value = value; }

        [System.ComponentModel.Browsable(false)]
        public Type ValueType => typeof(T);

        /// <summary>
        /// A null value shows as empty text and a DateTime as its short date in the current
        /// culture; any other value shows its own ToString.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string TreeNodeText => _value == null ? string.Empty : (_value is DateTime) ? ((DateTime)Convert.ChangeType(_value, typeof(DateTime))).ToShortDateString() : _value.ToString();

        /// <summary>
        /// The value is wrapped in single quotes, so 42 becomes '42'; a null value gives empty
        /// text.
        /// </summary>
        public override string ToString() => _value == null ? string.Empty : ($"'{_value.ToString()}'");

        public override ScanLexem GetLexem() => new ScanLexemValue(_value);

        /// <summary>
        /// Only Value is copied, so for a reference type T the clone holds the same instance.
        /// </summary>
        public override object Clone() => new ScanToolValue<T> { Value = Value };
    }

    internal abstract class ScanToolValue : ScanTool
    {
    }

    /// <summary>
    /// A value tool: the type of its value.
    /// </summary>
    internal interface IScanToolValue
    {
        Type ValueType { get; }
    }

    internal class ToolProperty
    {
        public string Category;
        public string Description;
        public string DisplayName;
        public object Editor;
        public object Object;

        public PropertyInfo PropertyInfo;

        public bool ReadOnly = false;
        public TypeConverter TypeConverter;

        public ToolProperty(object obj, PropertyInfo propertyInfo)
        {
            Object = obj;
            PropertyInfo = propertyInfo;
            // The converter starts null and ReadOnly starts false until a caller sets them.
            TypeConverter = default(TypeConverter);
        }
    }
}
