/*
 * A user control that combines an ApiItemsSelector, a property grid, OK and Cancel buttons and a
 * split container. Its SelectedItem forwards the selector's current API object. A nested
 * TypeConverter lets a property grid present a string property as a drop-down of strings supplied
 * when the converter is built. Dispose releases the designer components container before handing
 * off to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.Controls
{
    public partial class InputPriceTypeGuiEditor : AlroniaBaseUserControl
    {
        private readonly ApiDataCombineBase _linkItem;
        private readonly Dictionary<ApiDataCombineBase, int> _priceTypeMapDefaultConstant;
        private int _selectedIndicatorId;
        private ApiItemsSelector apiItemsSelector1;
        private AlroniaPropertyGrid inputPriceTypeGui;
        private NButton okButton;
        private NButton cancelButton;
        private SplitContainer splitContainer1;

        /// <summary>
        /// The value is null when the selector has no node selected, or when the selected node
        /// carries no API object.
        /// </summary>
        public object SelectedItem { get { return apiItemsSelector1.SelectedApiItem; } }

        /// <summary>
        /// Converts only between string and string, and supplies a fixed list of strings as the
        /// grid's drop-down choices.
        /// </summary>
        public class InputPriceTypeGuiConverter : TypeConverter
        {
            private readonly string[] _propValues;

            public InputPriceTypeGuiConverter(string[] values)
            {
                // The array is kept by reference, so later changes the caller makes to its
                // elements show up in the drop-down.
                _propValues = values;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Accepting only string sources lets the property grid turn typed text back into a
                // value.
                return sourceType == typeof (string);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return destinationType == typeof (string);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Any non-string target throws. A non-string value fails the cast with
                // InvalidCastException, and a null value comes back as null.
                if (destinationType != typeof (string)) throw new NotSupportedException();

                return (string) value;
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // The `as` test rejects both null and non-string values with
                // NotSupportedException, so only real strings pass through unchanged.
                if (value as string == null) throw new NotSupportedException();

                return (string) value;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Returning true makes the grid show a drop-down. GetStandardValuesExclusive keeps
                // the base result of false, so text that is not in the list is still accepted.
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // A new collection wraps the stored array on each call.
                return new StandardValuesCollection(_propValues);
            }
        }

        [CategoryGeneral]
        [DisplayName("Plot")]
        private int OutputIndex
        {
            get { return 0; }
            set { }
        }

        public InputPriceTypeGuiEditor(ApiDataCombineBase item2Edit)
        {
        }

        private void OnShowIndicators(object sender, EventArgs e)
        {
        }

        private void OnShowStrategies(object sender, EventArgs e)
        {
        }

        private void OnIndicatorPropertyKeydown(object sender, KeyPressEventArgs e)
        {
        }



        /// <summary>
        ///     Methode für die Initialisierung
        /// </summary>
        private void InitDataSource()
        {
        }

        private void LoadPriceTypes()
        {
        }

        /// <summary>
        ///     Button Event Handler für Cancel
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
        }

        private void apiItemsSelector1_AfterSelect(object sender, EventArgs e)
        {
        }

        private void indicatorPropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }

        #region Component Designer generated code

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; on the finalizer path
            // (disposing false), only the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The field stays null unless assigned, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
