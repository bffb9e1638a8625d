using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using System.Xml.Schema;

namespace ValbeZa.API
{
    public class ApiManager : PluginBaseImpl, IApiManager
    {
        internal static Guid PluginId = new Guid("3399877A-A389-4095-BBB3-9179C12A3B4B");

        /// <summary>
        /// The calculation manager the API objects hand their update requests to; set by the host
        /// that calculates them.
        /// </summary>
        public IApiCalculationManager CalculationManager { get; set; }
        /// <summary>
        /// Types listed here are treated as API base types. The array is static and read-only, so
        /// every instance shares the same set. TagInfo[] is listed as an array type, not as its
        /// element type.
        /// </summary>
        private static readonly Type[] ApiTypes = new[] { typeof(Condition), typeof(IndicatorBase), typeof(StrategyBase), typeof(TagInfo[]) };
        private IScriptManager scriptManager;
        private AlertHandlersManager alertHandlersManager;
        private CtlOutput trace;
        private GUIHandler guiHandler;
        private TASerializator taSerializator;
        /// <summary>
        /// Each category map is keyed by name and kept in ordinal key order by SortedDictionary. A
        /// duplicate key passed to Add throws, so a name can appear only once per map.
        /// </summary>
        private readonly SortedDictionary<string, Type> _indicators = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _nonTargetStopIndicators = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _strategies = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _columns = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _conditions = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _scriptedConditions = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _alerts = new SortedDictionary<string, Type>();
        /// <summary>
        /// Name-to-type maps that span the separate category maps above.
        /// </summary>
        private readonly SortedDictionary<string, Type> _all = new SortedDictionary<string, Type>();
        private readonly SortedDictionary<string, Type> _allTypes = new SortedDictionary<string, Type>();
        /// <summary>
        /// EmptyIndicatorInfo overrides Equals and GetHashCode, so membership here follows those
        /// overrides rather than reference identity.
        /// </summary>
        private readonly HashSet<EmptyIndicatorInfo> _emptyIndicator = new HashSet<EmptyIndicatorInfo>();

        /// <summary>
        /// The counter starts at zero. Nothing in this class changes it.
        /// </summary>
        private int _referenceCounter = 0;

        #region IApiManager

        public IApiManagerGuiHandler GuiHandler { get; }

        /// <summary>
        /// The property name is spelled SciptManager because it must match the IApiManager member
        /// it implements. Renaming it here alone breaks the interface contract.
        /// </summary>
        public IScriptManager SciptManager { get; }

        public ITASerializator TASerializator { get; private set; }

        public override Guid Id => PluginId;
        public override string Name { get; }
        public override string Description { get; }
        public override void Init(ICore core) 
        {
            base.Init(core);
        }
        /// <summary>
        /// Returns null rather than an empty array, so callers must check for null before
        /// enumerating.
        /// </summary>
        public override IFeature[] GetRequiredFeatures() 
        {
            return null;
        }

        public override void Load()
        {
        }

        public override void Unload()
        {
        }

        /// <summary>
        /// Always returns null, so no workspace item is rebuilt from the given state.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return null;
        }

        /// <summary>
        /// Remove a Indicator, Script(strategy) or Column form the IApiManager
        /// </summary>
        /// <param name="type">Object type</param>
        /// <param name="name">Object name</param>
        public void Remove(APIType type, string name)
        {
           
        }

        private void TraceDoubleClicked(object sender, EventArgs args)
        {
        }

        public void PrintOutputMessage(string message)
        {
            
        }

        public void ClearTraceWindow()
        {
            
        }

        /// <summary>
        /// Every type list below returns null, not an empty sequence. Enumerating one without a
        /// null check throws.
        /// </summary>
        public IEnumerable<Type> Indicator => null;
        public IEnumerable<Type> NonTargetStopIndicators => null;
        public IEnumerable<Type> Strategies => null;
        public IEnumerable<Type> Columns => null;
        public IEnumerable<Type> Conditions => null;
        public IEnumerable<Type> ScriptedConditions => null;
        public IEnumerable<Type> AlertHandlers => null;
        public IEnumerable<Type> AllTypes => null;

        public ChartQuickIndicator SerializeIndicator(IIndicator indicator)
        {
            return null;
        }

        public IIndicator RestoreIndicator(ChartQuickIndicator indicator)
        {
            return null;
        }

        /// <summary>
        /// Always returns true, whatever indicator is passed, including null.
        /// </summary>
        public bool IsIndicatorBase(IIndicator indicator)
        {
            return true;
        }

        public string ValmeTorStrategyName => null;

        public Type GetValmeTorStrategy()
        {
            return null;
        }

        public IStrategy CreateValmeTorStrategy()
        {
            return null;
        }

        /// <summary>
        /// Always returns true for any strategy.
        /// </summary>
        public bool IsValmeTorStrategy(IStrategy strategy)
        {
            return true;
        }

        /// <summary>
        /// Both overloads always return true, for a Type and for an IColumn alike.
        /// </summary>
        public bool IsAnalyzerEscortColumn(Type type)
        {
            return true;
        }

        public bool IsAnalyzerEscortColumn(IColumn column)
        {
            return true;
        }
        /// <summary>
        /// Every Create method below returns null for any name. Callers must handle a null result.
        /// </summary>
        public IIndicator CreateIndicator(string indicatorName)
        {
            return null;
        }

        public IStrategy CreateStrategy(string strategyName)
        {
            return null;
        }

        public IColumn CreateColumn(string columnName)
        {
            return null;
        }

        public IScann CreateScan(string scannName)
        {
            return null;
        }

        public Type GetScanType(string condtName)
        {
            return null;
        }

        public IScriptedCondition CreateScriptedCondition(string conditionName)
        {
            return null;
        }

        public Type GetScriptedConditionType(string conditionName)
        {
            return null;
        }

        /// <summary>
        /// Shared lookup helper for the category maps. It returns null whatever the map or name.
        /// </summary>
        private static Type Get(SortedDictionary<string, Type> dict, string name)
        {
            return null;
        }

        public IAlertHandler CreateAlertHandler(string name)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any mainType, so callers get no serializer to use.
        /// </summary>
        public XmlSerializer CreateApiXmlSerializer(Type mainType)
        {
            return null;
        }

        public void LoadCustomDll(string oldVersionDll, string newVersionDll)
        {
           
        }

        #endregion

        internal IEnumerable<EmptyIndicatorInfo> EmptyIndicators => null;

        /// <summary>
        /// preferenceType defaults to Indicators. The method returns null for any input.
        /// </summary>
        public Type GetType(string fileName, APIType preferenceType = APIType.Indicator)
        {
            return null;
        }

        private void LoadHandlerTypes()
        {
            
            
        }
        private void LoadTypes(string packagePath, List<string> errors)
        {

        }
        /// <summary>
        /// Type filters below return constants: true from the boolean ones, and Indicators from
        /// GetFirstPreferenceType.
        /// </summary>
        private static bool DerivedIndicatorFilter(Type type)
        {
            return true;
        }

        private bool IsIndicatorStopAttributed(Type type, bool includeStopless)
        {
            return true;
        }
        private static APIType GetFirstPreferenceType(Type type)
        {
            return APIType.Indicator;
        }

        private static bool IsScriptExpertEscortColumn(Type type)
        {
            return true;
        }

        /// <summary>
        /// Always returns true, so every type counts as empty here.
        /// </summary>
        internal bool IsEmptyIndicator(Type type)
        {
            return true;
        }

        private static bool indicatorNameFilter(Type type)
        {
            return true;
        }

        #region ScriptExpert

        internal void OpenOutput()
        {
            
        }

        private void DoOpenOutput(object sender, EventArgs e)
        {
            
        }
        #endregion

        public ApiManager()
        {
        }

        /// <summary>
        /// Always returns true, so every type is accepted as an API type.
        /// </summary>
        private bool IsApiType(Type type)
        {
            return true;
        }
    }
}
