/*
 * A filter rule held as data: an option chain column, a scan operation and a double value, each a
 * plain read/write property over its own field. As a FilterState it can sit in a FilterStates list
 * beside ConditionState.
 */
using System.Xml.Serialization;
using ValbeZa.API.ScanningEscort;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.Options.States
{
    [System.Serializable]
    public class FilterExpressionState : FilterState
    {
        /// <summary>
        /// Column is typed as the enum itself here, while OptionChainColumnState stores its column
        /// as an int.
        /// </summary>
        public ValbeZa.Plugins.OptionChainColumn Column
        {
            get
            {
                return this._column;
            }
            set
            {
                this._column = value;
            }
        }

        public ValbeZa.API.ScanningEscort.ScanOperation Operation
        {
            get
            {
                return this._operation;
            }
            set
            {
                this._operation = value;
            }
        }

        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        private ValbeZa.Plugins.OptionChainColumn _column;

        private ValbeZa.API.ScanningEscort.ScanOperation _operation;

        private double _value;
    }
}
