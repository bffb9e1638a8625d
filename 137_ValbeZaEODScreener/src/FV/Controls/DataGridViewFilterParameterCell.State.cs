namespace ValbeZa.EODScreener.FV.Controls
{
    internal sealed partial class DataGridViewFilterParameterCell
    {
        /// <summary>
        /// Raised while the cell makes itself current, so that the combo events of that change are not
        /// taken for the user's choice.
        /// </summary>
        private bool _SuppressingComboEvents;
    }
}
