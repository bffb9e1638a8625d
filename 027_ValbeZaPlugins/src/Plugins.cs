using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Plugins
{
    #region ChartTradingPadRegistrationParameters

    /// <summary>
    /// Instances of these objects are created within <see cref="IChartTradingPadProvider.Init"/> method and
    /// they must be passed to <see cref="IChartTradingPadProvider.RegisterTradingPad"/> method.
    /// </summary>
    public class ChartTradingPadRegistrationParameters
    {
        /// <summary>
        /// The provider, subId and name are fixed at construction. Only the display options below
        /// can be changed afterwards.
        /// </summary>
        private readonly IChartTradingPadProvider provider;
        private readonly Guid subId;
        private readonly string name;
        private Image icon;
        private string description;
        private bool registerHotKey;
        private int order;
        private string featureName;

        /// <summary>
        /// Creates new instance of ChartTradingPadRegistrationParameters class. Caller must specify <see cref="IChartTradingPadProvider"/> interface
        /// that corresponds to the plugin instance that instantiates <see cref="ChartTradingPadRegistrationParameters"/> class. Caller may
        /// also specify plugin's sub-id and a name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartTradingPadRegistrationParameters(IChartTradingPadProvider provider, Guid subId, string name)
        {
            this.provider = provider;
            this.subId = subId;
            this.name = name;
            // By default a trading pad gets a hotkey and has an order value of 0, so pads keep the
            // default order value until Order is changed.
            registerHotKey = true;
            order = 0;
        }

        /// <summary>
        /// See comments in constructor. <see cref="Provider"/> is the interface that you passed to constructor.
        /// </summary>
        public IChartTradingPadProvider Provider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return provider; }
        }

        /// <summary>
        /// See comments in constructor. <see cref="SubId"/> is the subId that you passed to constructor.
        /// </summary>
        public Guid SubId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return subId; }
        }

        /// <summary>
        /// See comments in constructor. <see cref="Name"/> is the name that you passed to constructor.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
        }

        /// <summary>
        /// Optional instance of <see cref="Icon"/>.
        /// </summary>
        public Image Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return icon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { icon = value; }
        }

        /// <summary>
        /// Optional description.
        /// </summary>
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return description; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { description = value; }
        }

        /// <summary>
        /// If the value of this property is true, the user will be able to switch to the given
        /// trading pad by pressing the associated hotkey. Default value of this property is true.
        /// </summary>
        public bool RegisterHotKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return registerHotKey; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { registerHotKey = value; }
        }

        /// <summary>
        /// Display the trading pad in the graphical user interface ordered by this property's
        /// value, starting with the lowest value at the left position and ending with the highest
        /// value at the right position. Multiple trading pades with an equal order value
        /// are ordered by their name.
        /// </summary>
        public int Order
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return order; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { order = value; }
        }

        /// <summary>
        /// Gets or sets the feature name. The value of this property can be the name
        /// of any ValbeZa feature, such as <c>AlertManager</c>, <c>ChartWindow</c>,
        /// <c>DepositoryBrowser</c> etc. You can use <see cref="ValbeZaHelper.GetFeaturesName"/>
        /// method to get the list of all supported feature names. Pass <c>"ChartWindow"</c>
        /// to this property to limit the appearance of the trading pad to the chart
        /// window. Pass <c>"DepositoryBrowser"</c> to limit the appearance of the trading
        /// pad to the depository browser. Pass a null or empty string to enable
        /// the trading pad in all features that are registered for
        /// <see cref="IChartTradingPad"/>.
        /// </summary>
        public string FeatureName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return featureName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { featureName = value; }
        }
    }

    #endregion

    /// <summary>
    /// Holds the toolbar items to show. EnabledItems is null until it is set.
    /// </summary>
    public class ChartToolBarSettings
    {
        private IList<ChartToolBarItem> enabledItems;

        /// <summary>
        /// List of items to be shown in the toolbar
        /// </summary>
        public IList<ChartToolBarItem> EnabledItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return enabledItems; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { enabledItems = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartToolBarSettings()
        {
        }
    }
    /// <summary>
    /// Provides <see cref="Contains"/> method to <see cref="ChartTraderBarTypeViewModes"/> class.
    /// </summary>
    public static class ChartTraderBarTypeViewModeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Contains(this ChartTraderBarTypeViewModes t, ChartTraderBarTypeViewModes flag)
        {
            // All matches every flag, even one whose bits are not set in the All value. A flag of
            // zero always matches, because t & 0 equals 0.
            if (t == ChartTraderBarTypeViewModes.All)
                return true;
            else
                return ((t & flag) == flag);
        }
    }
    /// <summary>
    /// Passed by <see cref="IStrategyWindow.TradingPadChanged"/> event.
    /// </summary>
    public class TradingPadChangedEventArgs : EventArgs
    {
        private readonly IChartTradingPad prevTradingPad;
        private readonly IChartTradingPad activeTradingPad;

        /// <summary>
        /// Returns the old (inactive) trading pad or null if the pad changed from
        /// no pad to a pad.
        /// </summary>
        public IChartTradingPad PrevTradingPad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return prevTradingPad; }
        }

        /// <summary>
        /// Returns the new (active) trading pad.
        /// </summary>
        public IChartTradingPad ActiveTradingPad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return activeTradingPad; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingPadChangedEventArgs(IChartTradingPad prevTradingPad, IChartTradingPad activeTradingPad)
        {
            this.prevTradingPad = prevTradingPad;
            this.activeTradingPad = activeTradingPad;
        }
    }
    /// <summary>
    /// Represents an event args that allow to pass <see cref="IStrategy"/> instance as a parameter
    /// to event handlers that handle <seealso cref="IStrategy.StrategyChanged"/> event.
    /// </summary>
    /// <seealso cref="IStrategy"/>
    /// <seealso cref="AbstractStrategy"/>
    public class StrategyChangedEventArgs : EventArgs
    {
        private readonly IStrategy strategy;

        /// <summary>
        /// Returns the strategy that was changed.
        /// </summary>
        public IStrategy Strategy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strategy; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StrategyChangedEventArgs(IStrategy strategy)
        {
            this.strategy = strategy;
        }
    }
    /// <summary>
    /// Carries an indicator together with a numeric id. Both values are stored exactly as they were
    /// passed in.
    /// </summary>
    public class ChartIndicatorEventArgs : EventArgs
    {
        private readonly long id;
        private readonly IIndicator indicator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartIndicatorEventArgs(long id, IIndicator indicator)
        {
            this.id = id;
            this.indicator = indicator;
        }

        public long Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return id; }
        }

        public IIndicator Indicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return indicator; }
        }
    }
    /// <summary>
    /// Returned by <see cref="IChartWindow.HistoryRequestChanged"/> event.
    /// </summary>
    public class HistoryRequestChangedEventArgs : EventArgs
    {
        private readonly DatafeedHistoryRequest oldRequest;
        private readonly DatafeedHistoryRequest newRequest;

        /// <summary>
        /// Returns the old variant of <see cref="DatafeedHistoryRequest"/>.
        /// </summary>
        public DatafeedHistoryRequest OldRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oldRequest; }
        }

        /// <summary>
        /// Returns the new variant of <see cref="DatafeedHistoryRequest"/>.
        /// </summary>
        public DatafeedHistoryRequest NewRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return newRequest; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryRequestChangedEventArgs(DatafeedHistoryRequest oldRequest, DatafeedHistoryRequest newRequest)
        {
            this.oldRequest = oldRequest;
            this.newRequest = newRequest;
        }
    }
    // Provides abstract base class for cancelable event argument
    // classes. Inherits from EventArgs.
    public abstract class CancelableEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as false, so the action goes ahead unless a handler sets Cancel to true.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Provides possibility to cancel the action of the corresponding event
        /// by setting this property to true.
        /// </summary>
        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cancel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { cancel = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CancelableEventArgs()
        {
        }
    }
    /// <summary>
    /// Provides information for <seealso cref="ITradingPad.OrderPlacing"/> event
    /// and gives opportunity to cancel the event.
    /// </summary>
    public class TradingPadOrderPlacingEventArgs : CancelableEventArgs
    {
        private readonly Order4Place order4Place;

        /// <summary>
        /// Risk and offset aspects of the placing order
        /// </summary>
        public Order4Place Order4Place
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return order4Place; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingPadOrderPlacingEventArgs(Order4Place order4Place)
        {
            this.order4Place = order4Place;
        }
    }
    /// <summary>
    /// Provides information for <seealso cref="ITradingPad.OrderReplacing"/> event
    /// and gives opportunity to cancel the event.
    /// </summary>
    public class TradingPadOrderReplacingEventArgs : CancelableEventArgs
    {
        private readonly ITradingOrder order;
        private readonly Order4Place order4Place;

        /// <summary>
        /// The order to replace
        /// </summary>
        public ITradingOrder Order
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return order; }
        }

        /// <summary>
        /// Risk and offset aspects of the placing order
        /// </summary>
        public Order4Place Order4Place
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return order4Place; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingPadOrderReplacingEventArgs(ITradingOrder order, Order4Place order4Place)
        {
            this.order = order;
            this.order4Place = order4Place;
        }
    }
    /// <summary>
    /// Provides information for <seealso cref="ITradingPad.OrderCanceling"/> event
    /// and gives opportunity to cancel the event.
    /// </summary>
    public class TradingPadOrderCancelingEventArgs : CancelableEventArgs
    {
        private readonly ITradingOrder order;

        /// <summary>
        /// The order to cancel
        /// </summary>
        public ITradingOrder Order
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return order; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingPadOrderCancelingEventArgs(ITradingOrder order)
        {
            this.order = order;
        }
    }
    /// <summary>
    /// Provides information for <seealso cref="ITradingPad.TradeFlattering"/> event
    /// and gives opportunity to cancel the event.
    /// </summary>
    public class TradingPadTradeFlatteringEventArgs : CancelableEventArgs
    {
        private readonly ITradingTrade trade;
        /// <summary>
        /// The sequence is stored exactly as passed in, without being copied or enumerated. A lazy
        /// sequence is therefore evaluated each time it is read.
        /// </summary>
        private readonly IEnumerable<ITradingOrder> orders2Cancel;

        /// <summary>
        /// The trade to flatten
        /// </summary>
        public ITradingTrade Trade
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return trade; }
        }

        /// <summary>
        /// The active orders bound to the trade, that expected to cancel
        /// </summary>
        public IEnumerable<ITradingOrder> Orders2Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return orders2Cancel; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingPadTradeFlatteringEventArgs(ITradingTrade trade, IEnumerable<ITradingOrder> orders2Cancel)
        {
            this.trade = trade;
            this.orders2Cancel = orders2Cancel;
        }
    }
    /// <summary>
    /// Settings used to render the description text of executions on the chart.
    /// </summary>
    [Serializable]
    public class TextRenderSettings
    {
        private Color executionFontColor;
        private Font executionFont;

        /// <summary>
        /// Font color for execution description text.
        /// </summary>
        [XmlElement(Type = typeof(XmlColor))]
        public Color ExecutionFontColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return executionFontColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { executionFontColor = value; }
        }

        /// <summary>
        /// Font used to write the description of an overfilled execution
        /// on the chart.
        /// </summary>
        [XmlIgnore]
        public Font ExecutionFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return executionFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { executionFont = value; }
        }

        [XmlAttribute("ExecutionFont")]
        public string XmlExecutionFont
        {
            // The Font itself cannot be written by XmlSerializer, so it is marked XmlIgnore and
            // persisted through this string attribute instead.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when there is no font, so no ExecutionFont attribute is written.
                if (ExecutionFont == null)
                    return null;
                else
                    return ExecutionFont.FontFamily.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null attribute clears the font instead of creating a default one. This keeps a
                // missing font missing after a round trip.
                if (value != null)
                    ExecutionFont = new Font(value, 8,
                        GraphicsUnit.Pixel);
                else
                    ExecutionFont = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextRenderSettings()
        {
            // An alpha of 100 out of 255 gives a partly transparent black. XmlColor handles the
            // color when it is written to XML.
            ExecutionFontColor = Color.FromArgb(100, 0, 0, 0);
            // The default is 8 pixels in Tahoma, the same size the XML setter uses. A loaded font
            // and a default font therefore differ only by family.
            executionFont = new Font("Tahoma", 8,
                GraphicsUnit.Pixel);
        }
    }
    /// <summary>
    /// Indicates that the chart window was not able to create the chart because
    /// the maximum supported number of charts has been reached.
    /// </summary>
    [Serializable]
    public class TooManyChartsException : Exception
    {
        private readonly int actualCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with the default error message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooManyChartsException()
            : base()
        {
        }

        /// <overloads>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooManyChartsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with the specified actual number of charts.
        /// </summary>
        /// <param name="actualCount">The actual number of charts in the
        /// chart window instance. See <see cref="ActualCount"/>.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooManyChartsException(int actualCount)
            : this(actualCount, TooManyChartsException.FormatMessage(actualCount))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with the specified actual number of charts and an error message.
        /// </summary>
        /// <param name="actualCount">The actual number of charts in the
        /// chart window instance. See <see cref="ActualCount"/>.</param>
        /// <param name="message">The message that describes the error.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooManyChartsException(int actualCount, string message)
            : base(message)
        {
            // This is the only constructor that sets the count. All the other constructors leave
            // ActualCount at 0.
            this.actualCount = actualCount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with a specified error message and a reference to the inner exception that
        /// is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current
        /// exception. If the inner parameter is not a null reference, the current
        /// exception is raised in a catch block that handles the inner exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooManyChartsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TooManyChartsException"/> class
        /// with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/>
        /// that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/>
        /// that contains contextual information about the source or destination.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TooManyChartsException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the actual number of charts in the chart window instance.
        /// </summary>
        public int ActualCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return actualCount; }
        }
        /// <summary>
        /// Builds the message for the count-only constructor. It is static because it runs before
        /// the base constructor has finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatMessage(int actualCount)
        {
            // Each text is looked up by its key and falls back to the English text given here.
            // Changing a key changes which translation is used.
            string tooManyText =
              LanguageManager.TranslateExt("0FC", "Too many charts");
            string maxChartsText = ValbeZaHelper.GetChartWindowMaxChartsPerInstance().ToString();
            // The limit is read a second time here rather than reusing maxChartsText. A limit of
            // exactly 1 takes the singular wording and any other value the plural.
            string allowedText = ValbeZaHelper.GetChartWindowMaxChartsPerInstance() == 1 ?
                LanguageManager.TranslateExt("CEC", "is allowed.") :
                LanguageManager.TranslateExt("6CA", "are allowed.");
            // With the untranslated texts, an actualCount of 5 and a limit of 4, this gives "Too
            // many charts 5. 4 are allowed."
            string message = string.Concat(tooManyText, " ", actualCount, ". ", maxChartsText, " ", allowedText);
            return message;
        }
    }
    /// <summary>
    /// Identifies a drawing type together with the preset used to create it. Value equality allows
    /// it to serve as a key or to be compared in lists.
    /// </summary>
    [Serializable]
    public class ActionBarChartDrawingDesc : ICloneable<ActionBarChartDrawingDesc>, System.ICloneable
    {
        private ChartDrawingObjectType type;
        private string preset;

        /// <summary>
        /// See <see cref="IDrawing.Type"/> property.
        /// </summary>
        [XmlIgnore]
        public ChartDrawingObjectType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { type = value; }
        }

        /// <summary>
        /// For internal use only. Use <see cref="Type"/> instead.
        /// </summary>
        [XmlAttribute("Type")]
        public int XmlType
        {
            // The enum is stored as its number, so renumbering ChartDrawingObjectType changes how
            // saved presets load. The setter casts the value without checking that it is a defined
            // member.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int)Type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Type = (ChartDrawingObjectType)value; }
        }

        /// <summary>
        /// The preset string that was used to initialize the drawing object
        /// for this bar chart drawing description item.
        /// </summary>
        [XmlAttribute]
        public string Preset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return preset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { preset = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionBarChartDrawingDesc()
            : this(ChartDrawingObjectType.Unknown, string.Empty)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionBarChartDrawingDesc(ChartDrawingObjectType type, string preset)
        {
            this.Type = type;
            this.Preset = preset;
        }

        /// <summary>
        /// Creates a copy of this object that refers to the same
        /// <see cref="Preset"/> string as this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionBarChartDrawingDesc Clone()
        {
            // A shallow copy is enough here, because the only fields are an enum and an immutable
            // string.
            return new ActionBarChartDrawingDesc(Type, Preset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object System.ICloneable.Clone()
        {
            return Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // This uses the same two fields as Equals, so equal descriptions always give equal
            // hashes. A null Preset adds 0, and the type number is XORed in directly.
            return (int)Type ^ (Preset == null ? 0 : Preset.GetHashCode());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            ActionBarChartDrawingDesc other =
                obj as ActionBarChartDrawingDesc;
            // Presets are compared as string values. A null Preset equals only another null
            // Preset, not an empty string.
            if (other == null || Type != other.Type ||
                Preset != other.Preset)
                return false;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // For example, a None type with an empty preset prints as "None,".
            return Type.ToString() + "," + Preset;
        }
    }
    // Provides base class for ValbeZa user controls.
    public class BaseUserControl : UserControl
    {
        private CancellationTokenSource cancellationTokenSource;
        private bool isFirstTimeShow;

        /// <summary>
        /// Override this property to implement a validating logic.
        /// The accept/cancel buttons of the dialog window should
        /// be disabled, when the control is invalid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsControlValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Logical inversion of IsControlValid property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsControlInvalid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return !IsControlValid; }
        }

        /// <summary>
        /// A cancelation token source object that the hoster may use to
        /// cancel asynchronous operations being executed from the user control
        /// code before the user control is disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CancellationTokenSource CancellationTokenSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cancellationTokenSource; }
        }

        /// <summary>
        /// Returns the cancelation token for the asynchronous operation
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CancellationToken CancellationToken
        {
            // Reading this after the control is disposed throws ObjectDisposedException, because
            // the token source has been disposed by then.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cancellationTokenSource.Token; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Managed resources are released only on an explicit Dispose. The finally block
                // makes sure base.Dispose runs even if DisposeControl throws.
                if (disposing)
                    DisposeControl(disposing);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Overrides of this method should call the base method so that the token source is still
        /// disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisposeControl(bool disposing)
        {
            // This guard keeps the token source from being disposed again when Dispose runs more
            // than once.
            if (!IsDisposed)
                cancellationTokenSource.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            try
            {
                if (Visible)
                    HandleShown();
                else
                    HandleHidden();
            }
            finally
            {
                // request to close and cancel asynchronous actions if it was started
                var tokenSource = cancellationTokenSource;
                if (!Visible && tokenSource != null)
                    tokenSource.Cancel();
                else if (Visible && tokenSource != null && tokenSource.IsCancellationRequested)
                    cancellationTokenSource = new CancellationTokenSource();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleShown()
        {
            // The flag is cleared before the callback runs, so OnFirstTimeShow is raised at most
            // once, even if the control is shown again or the callback throws.
            if (isFirstTimeShow)
            {
                isFirstTimeShow = false;
                OnFirstTimeShow(EventArgs.Empty);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleHidden()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFirstTimeShow(EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void CancelCancellationTokenSource()
        {
            // The null check allows this call even when no token source exists. Cancel may be
            // called more than once without harm.
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseUserControl()
        {
            // The token source is created here and is owned by the control. DisposeControl
            // disposes it, and callers must not dispose it themselves.
            cancellationTokenSource = new CancellationTokenSource();
            // this flag will be used to detect the time when
            // the window is shown for the first time
            isFirstTimeShow = true;
        }
    }
}
