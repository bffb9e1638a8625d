using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.GUI.IndicatorWizard;

namespace ValbeZa.API.GUI.StrategyWizard
{
    /// <summary>
    /// The step's wizard state and its hosting form: OK and Cancel close the form that shows the step.
    /// </summary>
    public partial class GeneralControl
    {
        private readonly IWizardParameters Parameters = new StrategyParameters { InputParameters = new List<InputParameter>() };

        internal string StrategyName
        {
            set { txtName.Text = value; }
        }

        /// <summary>
        /// The strategy's file that OK wrote into the project.
        /// </summary>
        internal string StrategyFile { get; private set; }

        private DialogResult DialogResult
        {
            set
            {
                if (ParentForm != null)
                    ParentForm.DialogResult = value;
            }
        }

        private void Close()
        {
            ParentForm?.Close();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            btnCancel.Click -= OnCancel;
            btnCancel.Click += OnCancel;
            var binding = dgvParams.DataBindings["DataSource"];
            binding.Format -= ToAddableList;
            binding.Format += ToAddableList;
            binding.Parse -= FromAddableList;
            binding.Parse += FromAddableList;
            binding.ReadValue();
        }

        /// <summary>
        /// The grid adds rows to the inputs through a binding list over them: a plain list takes none.
        /// </summary>
        private void ToAddableList(object sender, ConvertEventArgs e)
        {
            if (e.Value is List<InputParameter> list)
                e.Value = new AddableInputs(list);
        }

        /// <summary>
        /// The inputs as the grid edits them: the Name that the indicator wizard's property grid shows read-only is
        /// typed here, so the grid is given it writable.
        /// </summary>
        private sealed class AddableInputs : BindingList<InputParameter>, ITypedList
        {
            public AddableInputs(IList<InputParameter> list) : base(list)
            {
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(typeof(InputParameter)).Cast<PropertyDescriptor>()
                    .Select(p => p.Name == "Name" ? TypeDescriptor.CreateProperty(typeof(InputParameter), p, ReadOnlyAttribute.No) : p).ToArray());
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return typeof(InputParameter).Name;
            }
        }

        private void FromAddableList(object sender, ConvertEventArgs e)
        {
            if (!(e.Value is List<InputParameter>))
                e.Value = ((StrategyParameters)Parameters).InputParameters;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
