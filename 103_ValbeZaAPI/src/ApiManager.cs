using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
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

        public IApiManagerGuiHandler GuiHandler => guiHandler;

        /// <summary>
        /// The property name is spelled SciptManager because it must match the IApiManager member
        /// it implements. Renaming it here alone breaks the interface contract.
        /// </summary>
        public IScriptManager SciptManager => scriptManager;

        public ITASerializator TASerializator { get; private set; }

        public override Guid Id => PluginId;
        public override string Name => "API Manager";
        public override string Description { get; }
        public override void Init(ICore core) 
        {
            base.Init(core);
            scriptManager = new ScriptManager(core);
            guiHandler = new GUIHandler(this);
            TASerializator = taSerializator = new TASerializator(core);
            ValbeZa.UserCode.Providers.Core = core;
        }
        /// <summary>
        /// User code is the scripting feature.
        /// </summary>
        public override IFeature[] GetRequiredFeatures() 
        {
            return new IFeature[] { new ScriptingFeature() };
        }

        /// <summary>
        /// Lists the program's own user-object types and those of the last user build, and loads
        /// each new build of the user project.
        /// </summary>
        public override void Load()
        {
            var errors = new List<string>();
            LoadHandlerTypes();
            var project = scriptManager.UserProject;
            project.Init();
            project.Builded += (s, e) => LoadCustomDll(_customDll, project.LastSuccessBuildDllPath);
            if (project.LastSuccessBuildDllPath != null)
                LoadTypes(project.LastSuccessBuildDllPath, errors);
            foreach (var error in errors)
                PrintOutputMessage(error);
        }

        /// <summary>
        /// The dll of the user build whose types are listed, and its assembly.
        /// </summary>
        private string _customDll;
        private Assembly _customAssembly;

        /// <summary>
        /// Lets go of the output window; the next message opens a new one.
        /// </summary>
        public override void Unload()
        {
            trace = null;
        }

        /// <summary>
        /// The output window kept with the workspace comes back (empty); it then takes the scripts' messages.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var output = state as OutputWorkspaceStateItem;
            if (output == null)
                return null;
            return trace = new CtlOutput(output);
        }

        /// <summary>
        /// Remove a Indicator, Script(strategy) or Column form the IApiManager
        /// </summary>
        /// <param name="type">Object type</param>
        /// <param name="name">Object name</param>
        public void Remove(APIType type, string name)
        {
            var dict = GetDictionary(type);
            if (dict != null)
                dict.Remove(name);
            _all.Remove(name);
            _allTypes.Remove(name);
        }

        private SortedDictionary<string, Type> GetDictionary(APIType type)
        {
            switch (type)
            {
                case APIType.Indicator: return _indicators;
                case APIType.Strategy: return _strategies;
                case APIType.Column: return _columns;
                case APIType.Scann: return _conditions;
                case APIType.ScriptedCondition: return _scriptedConditions;
                case APIType.AlertHandler: return _alerts;
                default: return null;
            }
        }

        private void TraceDoubleClicked(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Shows the message in the output window, which opens with the first one.
        /// </summary>
        public void PrintOutputMessage(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
            OpenOutput();
            trace?.AddMessage(message);
        }

        public void ClearTraceWindow()
        {
            trace?.ClearTraceWindow();
        }

        public IEnumerable<Type> Indicator => _indicators.Values;
        public IEnumerable<Type> NonTargetStopIndicators => _nonTargetStopIndicators.Values;
        public IEnumerable<Type> Strategies => _strategies.Values;
        public IEnumerable<Type> Columns => _columns.Values;
        public IEnumerable<Type> Conditions => _conditions.Values;
        public IEnumerable<Type> ScriptedConditions => _scriptedConditions.Values;
        public IEnumerable<Type> AlertHandlers => _alerts.Values;
        public IEnumerable<Type> AllTypes => _allTypes.Values;

        public ChartQuickIndicator SerializeIndicator(IIndicator indicator)
        {
            return null;
        }

        public IIndicator RestoreIndicator(ChartQuickIndicator indicator)
        {
            return null;
        }

        public bool IsIndicatorBase(IIndicator indicator)
        {
            return indicator is IndicatorBase;
        }

        public string ValmeTorStrategyName => "ValmeTorStrategy";

        public Type GetValmeTorStrategy()
        {
            return Get(_strategies, ValmeTorStrategyName);
        }

        public IStrategy CreateValmeTorStrategy()
        {
            return (IStrategy)Create(GetValmeTorStrategy());
        }

        public bool IsValmeTorStrategy(IStrategy strategy)
        {
            var strategyBase = strategy as StrategyBase;
            return strategyBase != null && strategyBase.IsValmeTor;
        }

        public bool IsAnalyzerEscortColumn(Type type)
        {
            return typeof(IAnalyzerEscortColumn).IsAssignableFrom(type);
        }

        public bool IsAnalyzerEscortColumn(IColumn column)
        {
            return column is IAnalyzerEscortColumn;
        }
        /// <summary>
        /// Every Create method below returns null for a name it doesn't list.
        /// </summary>
        public IIndicator CreateIndicator(string indicatorName)
        {
            return (IIndicator)Create(Get(_indicators, indicatorName));
        }

        /// <summary>
        /// The names of the user-object types of a kind, sorted.
        /// </summary>
        internal IEnumerable<string> GetNames(APIType type)
        {
            return GetDictionary(type).Keys.ToList();
        }

        public IStrategy CreateStrategy(string strategyName)
        {
            return (IStrategy)Create(Get(_strategies, strategyName));
        }

        public IColumn CreateColumn(string columnName)
        {
            return (IColumn)Create(Get(_columns, columnName));
        }

        public IScann CreateScan(string scannName)
        {
            return (IScann)Create(GetScanType(scannName));
        }

        public Type GetScanType(string condtName)
        {
            return Get(_conditions, condtName);
        }

        public IScriptedCondition CreateScriptedCondition(string conditionName)
        {
            return (IScriptedCondition)Create(GetScriptedConditionType(conditionName));
        }

        public Type GetScriptedConditionType(string conditionName)
        {
            return Get(_scriptedConditions, conditionName);
        }

        private static object Create(Type type)
        {
            return type == null ? null : Activator.CreateInstance(type);
        }

        /// <summary>
        /// Shared lookup helper for the category maps; null for a name the map doesn't hold.
        /// </summary>
        private static Type Get(SortedDictionary<string, Type> dict, string name)
        {
            Type type;
            return name != null && dict.TryGetValue(name, out type) ? type : null;
        }

        public IAlertHandler CreateAlertHandler(string name)
        {
            return (IAlertHandler)Create(Get(_alerts, name));
        }

        /// <summary>
        /// A serializer that knows the API base types and every listed user-object type.
        /// </summary>
        public XmlSerializer CreateApiXmlSerializer(Type mainType)
        {
            return new XmlSerializer(mainType, ApiTypes.Concat(_allTypes.Values).ToArray());
        }

        /// <summary>
        /// Drops the types of the old user build and lists those of the new one.
        /// </summary>
        public void LoadCustomDll(string oldVersionDll, string newVersionDll)
        {
            if (_customAssembly != null)
            {
                foreach (var dict in new[] { _indicators, _nonTargetStopIndicators, _strategies, _columns, _conditions, _scriptedConditions, _alerts, _all, _allTypes })
                    foreach (var key in dict.Where(p => p.Value.Assembly == _customAssembly).Select(p => p.Key).ToList())
                        dict.Remove(key);
                _customAssembly = null;
            }
            var errors = new List<string>();
            LoadTypes(newVersionDll, errors);
            foreach (var error in errors)
                PrintOutputMessage(error);
        }

        #endregion

        internal IEnumerable<EmptyIndicatorInfo> EmptyIndicators => _emptyIndicator;

        /// <summary>
        /// preferenceType defaults to Indicators: the type named as the file is, looked up first
        /// among the preferred kind.
        /// </summary>
        public Type GetType(string fileName, APIType preferenceType = APIType.Indicator)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            var dict = GetDictionary(preferenceType);
            return (dict == null ? null : Get(dict, name)) ?? Get(_all, name);
        }

        /// <summary>
        /// The program's own user-object types, from the custom-code dll, the order-stream dll, the escort dlls and the
        /// ValmeTor strategy and analyzer-escort column add-ons beside this one.
        /// </summary>
        private void LoadHandlerTypes()
        {
            var errors = new List<string>();
            foreach (var name in new[] { "ValbeZa.Custom.dll", "ValbeZa.OrderStream.dll", "ValmeTor.EntryEscorts.dll", "ValmeTor.StopEscorts.dll", "ValmeTor.TargetEscorts.dll", "ValmeTor.Silver.dll", "ValmeTor.Gold.dll" })
            {
                var custom = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (File.Exists(custom))
                    LoadTypes(custom, errors);
            }
            foreach (var error in errors)
                PrintOutputMessage(error);
        }

        private void LoadTypes(string packagePath, List<string> errors)
        {
            Assembly assembly;
            Type[] types;
            var isUserBuild = packagePath == scriptManager.UserProject.LastSuccessBuildDllPath;
            try
            {
                // A user build is read from its bytes, so the next build can replace the file.
                assembly = isUserBuild ? Assembly.Load(File.ReadAllBytes(packagePath)) : Assembly.LoadFrom(packagePath);
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                errors.AddRange(e.LoaderExceptions.Where(l => l != null).Select(l => l.Message).Distinct());
                types = e.Types.Where(t => t != null).ToArray();
                assembly = types.Length > 0 ? types[0].Assembly : null;
            }
            catch (Exception e)
            {
                errors.Add(packagePath + ": " + e.Message);
                return;
            }
            if (isUserBuild)
            {
                _customDll = packagePath;
                _customAssembly = assembly;
            }
            foreach (var type in types.Where(IsApiType))
            {
                var dict = GetDictionary(GetFirstPreferenceType(type));
                if (dict == null)
                    continue;
                dict[type.Name] = type;
                if (dict == _indicators && !IsIndicatorStopAttributed(type, false))
                    _nonTargetStopIndicators[type.Name] = type;
                _all[type.Name] = type;
                _allTypes[type.FullName] = type;
            }
        }

        private static bool DerivedIndicatorFilter(Type type)
        {
            return typeof(IndicatorBase).IsAssignableFrom(type) && !typeof(ScriptedConditionBase).IsAssignableFrom(type);
        }

        /// <summary>
        /// True for an indicator marked as a stop or a target (the escorts' kind).
        /// </summary>
        private bool IsIndicatorStopAttributed(Type type, bool includeStopless)
        {
            return type.IsDefined(typeof(IsStopAttribute), false) || type.IsDefined(typeof(IsTargetAttribute), false);
        }

        private static APIType GetFirstPreferenceType(Type type)
        {
            if (typeof(ScriptedConditionBase).IsAssignableFrom(type)) return APIType.ScriptedCondition;
            if (DerivedIndicatorFilter(type)) return APIType.Indicator;
            if (typeof(StrategyBase).IsAssignableFrom(type)) return APIType.Strategy;
            if (typeof(ScanBase).IsAssignableFrom(type)) return APIType.Scann;
            if (typeof(ColumnBase).IsAssignableFrom(type)) return APIType.Column;
            if (typeof(AlertHandler).IsAssignableFrom(type)) return APIType.AlertHandler;
            return APIType.None;
        }

        private static bool IsScriptExpertEscortColumn(Type type)
        {
            return true;
        }

        internal bool IsEmptyIndicator(Type type)
        {
            return _emptyIndicator.Any(e => e.Type == type);
        }

        private static bool indicatorNameFilter(Type type)
        {
            return true;
        }

        #region ScriptExpert

        /// <summary>
        /// Opens the output window when none is open (a closed one is opened anew), on the main window's thread.
        /// </summary>
        internal void OpenOutput()
        {
            if (trace != null && !trace.IsDisposed)
                return;
            trace = new CtlOutput();
            var gui = Core == null ? null : Core.GuiManager;
            if (gui == null)
                return;
            if (gui.MainWindow != null)
                gui.MainWindow.InvokeSafe(() => DoOpenOutput(trace, EventArgs.Empty));
            else
                DoOpenOutput(trace, EventArgs.Empty);
        }

        private void DoOpenOutput(object sender, EventArgs e)
        {
            var output = (CtlOutput)sender;
            var window = Core.GuiManager.CreateWindow(output, output.DefaultCaption, new CreateWindowSettings());
            if (window == null)
                return;
            window.Closed += (s, args) => { if (trace == output) trace = null; };
            window.Show();
        }
        #endregion

        public ApiManager()
        {
        }

        /// <summary>
        /// A public, creatable class of one of the user-object kinds.
        /// </summary>
        private bool IsApiType(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsPublic && type.GetConstructor(Type.EmptyTypes) != null && GetFirstPreferenceType(type) != APIType.None;
        }
    }
}
