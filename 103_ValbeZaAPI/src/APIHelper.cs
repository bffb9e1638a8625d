using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValbeZa.API
{
    public static class APIHelper
    {
        /// <summary>
        /// The property-name constants are matched by string against reflected member names, so
        /// renaming a script property without updating its constant here breaks the lookup
        /// silently.
        /// </summary>
        public const string PropertyTimeFrame = "TimeFrame";

        /// <summary>
        /// Same rule as PropertyTimeFrame: this must equal the script property's declared name
        /// exactly, case included.
        /// </summary>
        public const string PropertyInstrument = "Instrument";

        /// <summary>
        /// Same rule as PropertyTimeFrame: this must equal the script property's declared name
        /// exactly.
        /// </summary>
        public const string PropertyInputPriceType = "InputPriceType";

        /// <summary>
        /// Same rule as PropertyTimeFrame: this must equal the script property's declared name
        /// exactly.
        /// </summary>
        public const string PropertyCaption = "Caption";

        /// <summary>
        /// Same rule as PropertyTimeFrame: this must equal the script property's declared name
        /// exactly.
        /// </summary>
        public const string PropertySession = "Session";

        /// <summary>
        /// The category constants are compared as plain strings with the category text on script
        /// properties, so any spelling or spacing change splits one group into two.
        /// </summary>
        public const string InputParametersCategory = "Input Parameters";

        public const string ParametersCategory = "Parameters";

        public const string GeneralCategory = "General";

        public const string BaseCategory = "Base";

        /// <summary>
        /// The parentheses and plus signs are part of the category text and must match the
        /// attribute values exactly.
        /// </summary>
        public const string ParametersAtPlusPlusCategory = "Parameters (AT++)";

        public const string BacktestParametersCategory = "Backtest Parameters";

        /// <summary>
        /// The backtick and digit follow the CLR naming of a generic type with one type parameter,
        /// so this string matches the open generic ISeries&lt;T&gt; when compared against
        /// Type.Name, not against the C# spelling.
        /// </summary>
        public const string SeriesInterfaceName = "ISeries`1";

        /// <summary>
        /// Determines whether the given property is an input attribute.
        /// </summary>
        /// <param name="propDesc">The property desc.</param>
        /// <returns>
        ///   <c>true</c> if [is input parameter] true; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInputParameter(PropertyDescriptor propDesc)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the given property is an input attribute.
        /// </summary>
        /// <param name="info">The property info.</param>
        /// <param name="type">The type, which define property</param>
        /// <returns>
        ///   <c>true</c> if [is input parameter] true; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInputParameter(MemberInfo info, Type type)
        {
            return true;
        }

        /// <summary>
        /// Determines the scan-type by the given .NET type
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScanType GetConditionType(Type type)
        {
            return default(ScanType);
        }

        /// <summary>
        /// Determines the scan-type by the given the Condition instance
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScanType GetConditionType(ScanBase scan)
        {
            // The scan instance carries its own type, so no reflection over the class is needed
            // here. A null scan throws NullReferenceException instead of returning a default
            // value.
            return scan.ScanType;
        }

        /// <summary>
        /// Determines in what package the given condition is stored
        /// </summary>
        /// <param name="core">The core.</param>
        /// <param name="escortBase">The escort base - instance of Condition or CatScan</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPackageNameFromCondition(ICore core, IEscortBase escortBase)
        {
            return null;
        }

        /// <summary>
        /// Gets the name of the packages from the strategies names.
        /// </summary>
        /// <param name="core">The core.</param>
        /// <param name="strategiesNames">The strategies names collection.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetPackagesNamesFromConditions(ICore core, IList<string> strategiesNames)
        {
            return null;
        }

        /// <summary>
        /// Determines whether the specified type is user code.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        ///   <c>true</c> if the specified type is user code; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUserCode(Type type)
        {
            return true;
        }

        /// <summary>
        ///Determines whether the given type is a local (runtime generated type)
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        ///   <c>true</c>, if it's a local (runtime generated one); otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUserCodeLocal(Type type)
        {
            return true;
        }

        /// <summary>
        /// Gets a list of unique Time Series declared by the given Script tree.
        /// </summary>
        /// <param name="root">The root script.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<BarsSeriesInfo> GetRequiredTimeFrames(IApiDataCombine root)
        {
            return null;
        }

        /// <summary>
        /// Builds a list of time frames (for each currently selected instrument), for which 
        /// it will be required to load history at coursed for the Virtual instruments
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<BarsSeriesCountInfo> GetAdditionalTimeFrames(IApiDataCombine root)
        {
            return null;
        }

        /// <summary>
        /// Writes into the caller's set, so duplicate time frames found at different depths of the
        /// tree collapse into one entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectAdditionalTimeFrames(ApiDataCombineBase item, HashSet<BarsSeriesCountInfo> result)
        {
        }

        /// <summary>
        /// The checked-types set keeps a script type from being expanded twice. The queue holds
        /// scripts still waiting to be visited, so a deep tree is walked breadth-first without
        /// recursion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectRequiredTimeFrames(ApiDataCombineBase target, HashSet<BarsSeriesInfo> timeFrames, HashSet<Type> checkedTypes, Queue<object> scripts)
        {
        }

        /// <summary>
        /// Generates the indicator call statement
        /// </summary>
        /// <param name="ind">The ind.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateIndicatorCallStatement(IndicatorBase ind)
        {
            return null;
        }

        /// <summary>
        /// Generates the caption.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        /// <param name="chart">The chart.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateIndicatorCaption(IIndicator indicator, IChart chart)
        {
            return null;
        }

        /// <summary>
        ///Checks whether the given indicator will always use the same instrument
        /// </summary>
        /// <param name="indicator">The indicator</param>
        /// <param name="hr">The ht.</param>
        /// <returns>
        ///   <c>true</c> if [is fixed] [the specified ind]; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIndicatorFixedInstrument(IIndicator indicator, DatafeedHistoryRequest hr)
        {
            return true;
        }

        /// <summary>
        ///Checks whether the given indicator will always use the same time frame
        /// </summary>
        /// <param name="indicator">The indicator</param>
        /// <param name="hr">The ht.</param>
        /// <returns>
        ///   <c>true</c> if [is fixed] [the specified ind]; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsIndicatorFixedTimeFrame(IIndicator indicator, DatafeedHistoryRequest hr)
        {
            return true;
        }

        /// <summary>
        /// Gets all Data Instrument's upper tree.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ApiDataCombineBase> GetDataCombainChain(ApiDataCombineBase item)
        {
            return null;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="apiBase">The API base.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDescription(ApiBase apiBase)
        {
            return null;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="type">The type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDescription(Type type)
        {
            return null;
        }

        /// <summary>
        /// Calls .Setup(..) method of the given object. All processing of it's Data Combine Objects (it's dependent time series) will happen after call this method.
        /// </summary>
        /// <param name="dataCombine4Setup">The data combine</param>
        /// <param name="source">The initializing object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupFromAnother(ApiDataCombineBase dataCombine4Setup, ApiDataCombineBase source)
        {
        }

        /// <summary>
        /// Gets the Trading Session name, which owns the given ScanBase or IndicatorBase instance.
        /// </summary>
        /// <param name="item">The API base.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSession(IApiBase item)
        {
            return null;
        }

        /// <summary>
        /// Sets the trading session name.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="session">The session.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSession(IApiBase item, string session)
        {
        }

        /// <summary>
        /// Shared by GetSession and SetSession so that both resolve the same session property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyInfo GetSessionProperty(IApiBase templateItem)
        {
            return null;
        }

        /// <summary>
        /// Sets the analyser for the given column. All analyzers of this column will be removed and reset with the given analyser.
        /// </summary>
        /// <param name="clm">The clm.</param>
        /// <param name="analyser">The analyser.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAnalyser(ColumnBase clm, IWatchComponent analyser)
        {
        }

        /// <summary>
        /// Gets the category for the given type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCategory(Type type)
        {
            return null;
        }

        /// <summary>
        /// Fills given tree nodes collection with types.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="types">The types.</param>
        /// <param name="context">A value, indicating whether all types applicable foo all user categories are allowed in the treeControl</param>
        /// <param name="rootNodeGroupper">A callback that is used to get root node (group) for a given type</param>
        /// <param name="instantiator">A callback, which instantiates an object of the given type</param>
        /// <param name="sorter">The sorter callback</param>
        /// <param name="setupNode">Last chance callback to setup newly create parameter node</param>
        /// <param name="tagCreator">Function, which returns tag for the given type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillTreeNodeWithApiTypes(IChart chart, NTreeListColumnCollection columns, NTreeNodeCollection rootNodesCollection, IEnumerable<Type> types, TABrowsableContext context, Func<Type, IApiDataCombine, NTreeListNode> rootNodeGroupper, Func<Type, int, IApiDataCombine> instantiator, Comparison<Type> sorter, Action<Type, IApiDataCombine, NTreeListNode> setupNode, Func<IApiDataCombine, object> tagCreator, Func<IApiDataCombine, bool> filter)
        {
        }

        /// <summary>
        /// Fills given tree nodes collection with types.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="types">The types.</param>
        /// <param name="context">A value, indicating whether all types applicable foo all user categories are allowed in the treeControl</param>
        /// <param name="rootNodeGroupper">A callback that is used to get root node (group) for a given type</param>
        /// <param name="instantiator">A callback, which instantiates an object of the given type</param>
        /// <param name="sorter">The sorter callback</param>
        /// <param name="setupNode">Last chance callback to setup newly create parameter node</param>
        /// <param name="tagCreator">Function, which returns tag for the given type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillTreeNodeWithApiTypes(IChart chart, TreeView treeControl, IEnumerable<Type> types, TABrowsableContext context, Func<Type, IApiDataCombine, TreeNode> rootNodeGroupper, Func<Type, int, IApiDataCombine> instantiator, Comparison<Type> sorter, Action<Type, IApiDataCombine, TreeNode> setupNode, Func<IApiDataCombine, object> tagCreator, Func<IApiDataCombine, bool> filter)
        {
        }

        /// <summary>
        /// Fills given tree nodes collection with types.
        /// </summary>
        /// <param name="treeControl">The tree control.</param>
        /// <param name="types">The types.</param>
        /// <param name="context">A value, indicating whether all types applicable foo all user categories are allowed in the treeControl</param>
        /// <param name="rootNodeGroupper">A callback that is used to get root node (group) for a given type</param>
        /// <param name="instantiator">A callback, which instantiates an object of the given type</param>
        /// <param name="sorter">The sorter callback</param>
        /// <param name="setupNode">Last chance callback to setup newly create parameter node</param>
        /// <param name="tagCreator">Function, which returns tag for the given type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillTreeNodeWithApiTypes(IChart chart, NTreeViewEx treeControl, IEnumerable<Type> types, TABrowsableContext context, Func<Type, IApiDataCombine, NTreeNode> rootNodeGroupper, Func<Type, int, IApiDataCombine> instantiator, Comparison<Type> sorter, Action<Type, IApiDataCombine, NTreeNode> setupNode, Func<IApiDataCombine, object> tagCreator, Func<IApiDataCombine, bool> filter)
        {
        }

        /// <summary>
        /// Called for each candidate type before a node is created, so types hidden in the given
        /// context never get a node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsBrowsable(Type t, TABrowsableContext context)
        {
            return true;
        }

        /// <summary>
        /// Maps an internal category name to the text shown in the tree. Grouping still uses the
        /// internal name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCategoryDisplayName(string categoryName)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupTreeListNode(NTreeListColumnCollection columns, NTreeListNode node, Type t, IApiBase templateItem)
        {
        }

        /// <summary>
        ///Builds a string with concatenation of a display name (made by GetDisplayName() method), a Scrip name and assembly name
        /// </summary>
        /// <param name="displayName">Display name of the item</param>
        /// <param name="type">The type of the item</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayNameWithAssembly(string displayName, Type type)
        {
            return null;
        }

        /// <summary>
        ///Gets the name of the assembly declaring the given type, but if it's on of AT default types, it returns ValbeZa (default)
        /// </summary>
        /// <param name="type">The type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAssemblyDisplayName(Type type)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupTreeNode(TreeNode node, Type t, IApiBase tempInstance)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupNTreeNode(NTreeNode node, Type t, IApiBase tempInstance)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeItem(IApiDataCombine item, IChart chart)
        {
        }

        /// <summary>
        /// Returns a display name for the type (<see cref="IndicatorBase"/> or <see cref="ScanBase"/>).
        /// In fact, it just reads the <see cref="IndicatorAttribute"/>.<see cref="IndicatorAttribute.Name"/>.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName(Type type)
        {
            return null;
        }

        /// <summary>
        /// Determines whether the given property of an indicator instance uses Series for indicator calculatiosn.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>
        ///   <c>true</c> if the specified property is a series property; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPropertySeries(PropertyInfo property)
        {
            return true;
        }

        /// <summary>
        /// Check the property type ans determine it's series generic type
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetSeriesBaseType(PropertyInfo property)
        {
            return null;
        }

        /// <summary>
        /// Starts the ValbeZa++ activity
        /// </summary>
        /// <param name="instrument">The selected instrument.</param>
        /// <param name="timeFrame">The selected time frame.</param>
        /// <param name="session">The selected session.</param>
        /// <param name="signal">The info line.</param>
        /// <param name="action">A <see cref="ChartBuySellAction" /> option (EnterLong, ExitShort, etc).</param>
        /// <param name="chartGroup">The chart group.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool StartValbeZaPlusPlus(IInstrument instrument, ITimeFrame timeFrame, string session, string signal, ChartBuySellAction action, IMultipleChartGroup chartGroup = null)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool StartTacticalStrategy(IStrategy tacticalStrategy, ChartBuySellEntrySignalDesc desc, ChartBuySellAction action, IMultipleChartGroup chartGroup = null)
        {
            return true;
        }

        /// <summary>
        /// The class constraint allows null to be returned when the created object is not a T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static T CreateInstance<T>(Type type) where T : class
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type type)
        {
            return null;
        }

        /// <summary>
        /// Creates a clone of the given item with replaced instrument / time frame.
        /// </summary>
        /// <typeparam name="T"><c>Generic</c> based on ApiDataCombinebase</typeparam>
        /// <param name="item">The original item.</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="timeFrame">The time frame.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Clone<T>(T item, IInstrument instrument = null, ITimeFrame timeFrame = null) where T : ApiDataCombineBase
        {
            return null;
        }

        /// <summary>
        /// Gets the analyzer escort disabled message.
        /// </summary>
        /// <value>
        /// The analyzer escort disabled message.
        /// </value>
        public static string AnalyzerEscortDisabledMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the color of the analyzer escort disabled.
        /// </summary>
        /// <value>
        /// The color of the analyzer escort disabled.
        /// </value>
        public static Color AnalyzerEscortDisabledColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A fixed system color, so every read yields the same value and the getter has no
                // dependency on theme or state.
                return Color.LightGray;
            }
        }
    }
}
