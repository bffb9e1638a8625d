using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;
using ValbeZa.API.Backtesting;
namespace ValbeZa.API.Backtesting.Controls
{
    /// <summary>
    /// Supplies the property-grid view of the backtest settings wrapper and exposes the strategy
    /// being configured.
    /// </summary>
    internal sealed class BacktestingSettingsPropertyProvider : CustomPropertyProvider<BacktestingSettingsWrapper>
    {
        #region Properties

        public IStrategy Strategy
        {
            // Read from UpdateContainer each time, so it follows whichever strategy the wrapper
            // holds now.
            get { return UpdateContainer.Strategy; }
        }
        #endregion

        /// <summary>
        /// No custom descriptors are added, so the grid shows only the wrapper's own properties.
        /// </summary>
        protected override void AddCustomProperties(List<PropertyDescriptor> newProps, Attribute[] attributes)
        {
        }
        private void OnCustomPropertyValueChanged(object sender, EventArgs<PropertyDescriptor> e){}
    }
}
