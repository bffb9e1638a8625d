/*
 * Builds the property grid's descriptors for a BacktestingSettingsWrapper. The settings' browsable
 * properties come first, then those of the wrapped strategy. Each descriptor wraps a reflected
 * property of its source object, so an edit in the grid writes to the settings or the strategy
 * itself. The grid's attribute filter is then applied to that combined list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;
using ValbeZa.API.Backtesting;
namespace ValbeZa.API.Backtesting.Controls
{
    internal sealed class BacktestingSettingsPropertyProvider : CustomPropertyProvider<BacktestingSettingsWrapper>
    {
        public BacktestingSettingsPropertyProvider(BacktestingSettingsWrapper wrapper)
            : base(wrapper)
        {
        }

        #region Properties

        /// <summary>
        /// This is the wrapper passed to the constructor, which the base class holds as Object.
        /// </summary>
        private BacktestingSettingsWrapper UpdateContainer
        {
            get { return Object; }
        }

        public IStrategy Strategy
        {
            get { return UpdateContainer.Strategy; }
        }
        #endregion

        /// <summary>
        /// The settings' properties, then the strategy's parameters (its browsable properties that can be set).
        /// </summary>
        protected override void AddCustomProperties(List<PropertyDescriptor> newProps, Attribute[] attributes)
        {
            AddProperties(newProps, attributes, UpdateContainer.Settings);
            // Without a strategy, the grid shows only the settings.
            if (Strategy != null)
                AddProperties(newProps, attributes, Strategy);
        }

        private void AddProperties<TOther>(List<PropertyDescriptor> newProps, Attribute[] attributes, TOther obj)
        {
            // Only properties marked browsable are read through TypeDescriptor.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes }))
            {
                // A read-only property is skipped unless its converter exposes sub-properties, so
                // expandable read-only values still appear.
                if (property.IsReadOnly && !property.Converter.GetPropertiesSupported())
                    continue;
                // The descriptor's own category, names and converter (a converter may need the property's type).
                var propertyObject = new CustomPropertyObject<TOther>(obj, obj.GetType().GetProperties().First(p => p.Name == property.Name),
                    property.Category, property.DisplayName, property.Description, property.IsReadOnly, property.Converter);
                // Copies the property's attributes onto the descriptor so the attribute filter in
                // GetProperties can match them.
                newProps.Add(new CustomPropertyObjectDescriptor<TOther>(this, propertyObject, property.Attributes.Cast<Attribute>().ToArray()));
            }
        }

        /// <summary>
        /// The grid asks with its filter (browsable ones): the custom properties that match it.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Starts from the full custom list built by AddCustomProperties.
            var properties = GetProperties().Cast<PropertyDescriptor>();
            if (attributes != null)
                properties = properties.Where(p => attributes.All(a => p.Attributes.Contains(a)));
            // The second argument makes the returned collection read-only.
            return new PropertyDescriptorCollection(properties.ToArray(), true);
        }

        private void OnCustomPropertyValueChanged(object sender, EventArgs<PropertyDescriptor> e){}
    }
}
