/*
 * An empty base type that ConditionState and FilterExpressionState derive from, so FilterStates
 * can list both kinds.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ExpandableObjectConverter = System.ComponentModel.ExpandableObjectConverter;

namespace ValbeZa.ChartManager.Options.States
{
    public class FilterState
    {
    }
}
