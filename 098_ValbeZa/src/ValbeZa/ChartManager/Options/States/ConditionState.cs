/*
 * A filter that holds one scan condition in a private field behind the Condition property; as a
 * FilterState it can sit in a FilterStates list.
 */
using System.Xml.Serialization;
using ValbeZa.API.ScanningEscort;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.Options.States
{
    [System.Serializable]
    public class ConditionState : FilterState
    {
        public ValbeZa.API.ScanningEscort.ScanCondition Condition
        {
            get
            {
                return this._condition;
            }
            set
            {
                this._condition = value;
            }
        }

        private ValbeZa.API.ScanningEscort.ScanCondition _condition;
    }
}
