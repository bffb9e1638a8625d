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
        /// typed here, so the grid is given it writable. A row the grid adds is one of the wizard's inputs once a value
        /// is typed into it: Mono's grid binds an item of the list to its empty last row too, and commits it, so an
        /// added item that nothing was typed into, as its new row's under .NET, is no input.
        /// </summary>
        private sealed class AddableInputs : BindingList<InputParameter>, ITypedList
        {
            private readonly IList<InputParameter> _inputs;
            private readonly PropertyDescriptorCollection _properties;

            public AddableInputs(IList<InputParameter> list) : base(new List<InputParameter>(list))
            {
                _inputs = list;
                _properties = new PropertyDescriptorCollection(TypeDescriptor.GetProperties(typeof(InputParameter)).Cast<PropertyDescriptor>()
                    .Select(p => new TypedProperty(p.Name == "Name" ? TypeDescriptor.CreateProperty(typeof(InputParameter), p, ReadOnlyAttribute.No) : p, Typed)).ToArray());
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return _properties;
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return typeof(InputParameter).Name;
            }

            private void Typed(InputParameter input)
            {
                if (!_inputs.Contains(input))
                    _inputs.Insert(this.TakeWhile(i => i != input).Count(_inputs.Contains), input);
            }

            protected override void RemoveItem(int index)
            {
                _inputs.Remove(this[index]);
                base.RemoveItem(index);
            }
        }

        /// <summary>
        /// An input's property as the grid reads and writes it; a written value marks the input typed.
        /// </summary>
        private sealed class TypedProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor _property;
            private readonly Action<InputParameter> _typed;

            public TypedProperty(PropertyDescriptor property, Action<InputParameter> typed) : base(property)
            {
                _property = property;
                _typed = typed;
            }

            public override Type ComponentType => _property.ComponentType;

            public override bool IsReadOnly => _property.IsReadOnly;

            public override Type PropertyType => _property.PropertyType;

            public override object GetValue(object component) => _property.GetValue(component);

            public override void SetValue(object component, object value)
            {
                _property.SetValue(component, value);
                _typed((InputParameter)component);
            }

            public override bool CanResetValue(object component) => _property.CanResetValue(component);

            public override void ResetValue(object component) => _property.ResetValue(component);

            public override bool ShouldSerializeValue(object component) => _property.ShouldSerializeValue(component);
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
