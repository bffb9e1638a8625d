using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion	

    /// <summary>
    /// A column offering a set of choices, such as a drop-down.
    /// </summary>
    public interface IColumnMultiValueProvider : IColumn
    {
        /// <summary>
        /// The available choices. CurrentValue below is the one selected now.
        /// </summary>
        IEnumerable<object> Values { get; }
        object CurrentValue { get; }
        /// <summary>Gets a value indicating whether items should be sorted by string length, so that a drop-down list
        /// width can be calculated by sum of length of widest few items. </summary>
        bool AutoAdjustDropDownWidth { get; }

        /// <summary>
        /// Called with the value the user picked. It may be any one of Values.
        /// </summary>
        void HandleSelectedValueChanged(object selectedValue);
    }
}
