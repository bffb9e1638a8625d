/*
 * Turns a scan's per-bar true/false outcome into a numeric data series and declares attributes
 * that describe scan classes. ScanBase owns a BoolSeries created in its constructor. LastOutput
 * and LastOutputInt read and write its newest entry. Count, the indexer, GetByIndex and the
 * enumerators show the same entries as 1 or 0 doubles, so a scan can be used wherever an
 * ISeries<double> is expected. The display properties carry localized property-grid metadata and
 * are kept out of XML serialization, and the attribute classes at the end are placed on scan
 * classes and read through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    public abstract class ScanBase : ApiDataCombineBase, IScann, IDataSeries, ISeries<double>
    {
        #region CTOR

        /// <summary>
        /// The series is created here and held in a readonly field, so every member that delegates
        /// to _outSeries can rely on it being non-null for the object's whole lifetime.
        /// </summary>
        protected ScanBase()
        {
            _outSeries = new BoolSeries(this);
        }
        #endregion

        #region PUBLIC EVENTS
        public event EventHandler ValueChanged;
        #endregion

        #region PUBLIC PROPERTIES

        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public ConditionPriority Priority
        {
            get { return _priority; }
            set { }
        }

        [DisplayNameLocalized("Str_ScanBase_ScanType_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public ScanType ScanType
        {
            get { return _scanType; }
            protected set { }
        }

        [DisplayNameLocalized("Str_ScanBase_IsEntry_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public bool IsEntry
        {
            get { return true; }
            protected set { }
        }
               
        [DisplayNameLocalized("Str_ScanBase_IsStop_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public bool IsStop
        {
            get { return true; }
            protected set { }
        }
               
        [DisplayNameLocalized("Str_ScanBase_IsTarget_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public bool IsTarget
        {
            get { return true; }
            protected set { }
        }

        /// <summary>
        /// Nullable so that null means no color was assigned; derived scans set it through the
        /// protected setter, and GetSignalColor returns it unless overridden.
        /// </summary>
        [DisplayNameLocalized("Str_ScanBase_TextColor_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanBase_TextColor_Description", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public Color? TextColor { get; protected set; }

        [DisplayNameLocalized("Str_ScanBase_ArrowColor_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanBase_ArrowColor_Description", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public Color? ArrowColor { get; protected set; }

        [Browsable(true)]
        [DisplayNameLocalized("Str_ScanBase_ArrowSize_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanBase_ArrowSize_Description", typeof(Resources))]
        [CategoryGeneral]
        [XmlIgnore]
        public double? ArrowSize { get; protected set; }

        [Browsable(true)]
        [DisplayNameLocalized("Str_ScanBase_BarHighlightColor_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanBase_BarHighlightColor_Description", typeof(Resources))]
        [CategoryGeneral]
        [XmlIgnore]
        public Color? BarHighlightColor { get; protected set; }

        [DisplayNameLocalized("Str_ScanBase_ScanColor_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_ScanBase_ScanColor_Description", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [XmlIgnore]
        public Color? ScanColor { get; protected set; }

        /// <summary>
        /// Hidden from the property grid but, unlike the neighbouring properties, not marked
        /// XmlIgnore, so the XML serializer writes it as an element named Instrument.
        /// </summary>
        [XmlElement("Instrument")]
        [Browsable(false)]
        [Clonable(AllowAutoClone = false)]
        public InstrumentState XmlInstrument
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        [XmlIgnore]
        public BoolSeries OutSeries
        {
            // Exposes the underlying series itself, so anything a caller writes through it also
            // changes what the double view below reports.
            get { return _outSeries; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool LastOutput
        {
            // Index 0 is the newest entry; the Count check makes an empty series read as false
            // instead of indexing into nothing, so before the first bar LastOutput is false and
            // LastOutputInt is 0.
            get { return _outSeries.Count > 0 && _outSeries[0]; }
            set { _outSeries.Set(value); }
        }

        [Browsable(false)]
        [XmlIgnore]
        public int LastOutputInt
        {
            get { return LastOutput ? 1 : 0; }
            // Any nonzero value counts as true, so assigning -3 stores true and reads back as 1.
            set { LastOutput = value != 0; }
        }

        #endregion

        #region PUBLIC METHODS

        #region ISeries<double> Members

        [Browsable(false)]
        [XmlIgnore]
        public int Count
        {
            // Taken straight from the bool series, so the double view and the bool view always
            // report the same length.
            get { return _outSeries.Count; }
        }

        /// <summary>
        /// 1 where the condition held on that bar, else 0.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public double this[int barsAgo]
        {
            get
            {
                // Same mapping as LastOutputInt: with a non-empty series, this[0] equals
                // LastOutputInt because both read _outSeries[0]; a bar where the condition held
                // gives 1d, any other gives 0d.
                return _outSeries[barsAgo] ? 1d : 0d;
            }
        }

        /// <summary>
        /// Applies the same 1/0 mapping, but through the series' GetByIndex, which addresses
        /// entries differently from the indexer's barsAgo argument.
        /// </summary>
        public double GetByIndex(int index)
        {
            return _outSeries.GetByIndex(index) ? 1d : 0d;
        }

        /// <summary>
        /// Lazy iterator: nothing is read until the caller enumerates. Values come in whatever
        /// order the BoolSeries enumerates them, with true yielded as 1d and false as 0d.
        /// </summary>
        public IEnumerator<double> GetEnumerator()
        {
            foreach (var occurred in _outSeries)
                yield return occurred ? 1d : 0d;
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic iterator, so both interfaces yield
        /// the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ADO.NET.Object overrides

        public override bool IsEditorAvailable
        {
            get { return true; }
        }

        protected override void ShowEditorCore(IWin32Window parent)
        {
        }

        #endregion

        /// <summary>
        /// Virtual hook whose base version returns TextColor, so a subclass that neither sets
        /// TextColor nor overrides this method yields null.
        /// </summary>
        public virtual Color? GetSignalColor()
        {
            return TextColor;
        }
        #endregion

        #region PRIVATE MEMBERS

        private readonly BoolSeries _outSeries;
        private ConditionPriority _priority;
        private ScanType _scanType;

        #endregion

        #region INNER CLASSES
        #endregion
    }
    #region ATTRIBUTES

    /// <summary>
    /// Allowed once per class, because AllowMultiple is left at its default of false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TimeFrameRequirementsAttribute : Attribute
    {
        private readonly List<string> _timeFrames;

        public IEnumerable<string> TimeFrames
        {
            get { return _timeFrames; }
        }

        public TimeFrameRequirementsAttribute(params string[] timeFrames)
        {
        }
    }

    /// <summary>
    /// AllowMultiple = true lets one scan class carry several bar requirements, for example one per
    /// symbol and time-frame pair, and a reflection lookup then returns every instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class BarsRequirementAttribute : Attribute
    {
        private string _symbol;
        private string _timeFrame;

        public BarsRequirementAttribute()
        {
        }

        public BarsRequirementAttribute(string symbol, string timeFrame)
        {
        }

        public string Symbol
        {
            get { return null; }
            set { }
        }

        public string TimeFrame
        {
            get { return null; }
            set { }
        }

        public ITimeFrame GetTimeFrame(IApiDataCombine dataCombine)
        {
            return null;
        }

        public IInstrument GetInstrument(IApiDataCombine dataCombine)
        {
            return null;
        }

        public BarsSeriesInfo GetBarsSeriesInfo(IApiDataCombine dataCombine)
        {
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UsedScansAttribute : Attribute
    {
        private readonly List<Type> _usedScans;

        public IEnumerable<Type> UsedScans
        {
            get { return _usedScans; }
        }

        /// <summary>
        /// The params array lets the attribute be written with any number of types, as in
        /// UsedScans(typeof(A), typeof(B)), or with none.
        /// </summary>
        public UsedScansAttribute(params Type[] usedScans)
        {
        }
    }



    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UsedCalculationUnitAttribute : Attribute
    {
        private readonly List<Type> _units;

        public IEnumerable<Type> Units
        {
            get { return _units; }
        }

        public UsedCalculationUnitAttribute(params Type[] units)
        {
        }
    }

    /// <summary>
    /// Inherited = false means a reflection lookup on a subclass does not return an instance
    /// declared on its base class, so each scan class has to declare its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ScanTypeAttribute : Attribute
    {
        private readonly ScanType _scanType;


        public ScanType ScanType
        {
            get { return _scanType; }
        }

        public ScanTypeAttribute(ScanType scanType)
        {
        }
    }

    /// <summary>
    /// Also not inherited, like ScanTypeAttribute, so a subclass does not pick it up from its base
    /// class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IsEntryAttribute : Attribute
    {
        private readonly bool isEntry;

        public bool IsEntry
        {
            get { return true; }
        }

        public IsEntryAttribute(bool isEntry)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IsStopAttribute : Attribute
    {
        private readonly bool isStop;

        public bool IsEntry
        {
            get { return true; }
        }

        public IsStopAttribute(bool isStop)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IsTargetAttribute : Attribute
    {
        private readonly bool isTarget;

        public bool IsStop
        {
            get { return true; }
        }

        public IsTargetAttribute(bool isStop)
        {
        }
    }

    /// <summary>
    /// Restricted to classes and not inherited; the two constructors let it be applied bare or with
    /// an explicit bool argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IsTradingSignalAttribute : Attribute
    {
        private readonly bool _isTradingSignal;

        public bool IsTradingSignal
        {
            get { return true; }
        }

        public IsTradingSignalAttribute(bool isTradingSignal)
        {
        }

        public IsTradingSignalAttribute()
        {
        }
    }

    #endregion
}
