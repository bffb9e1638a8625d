using System;
using System.Collections.Generic;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Provides instances for supported time frame types.
    /// </summary>
    public sealed class TimeFrameFactory : PluginBaseImpl, ITimeFrameFactory
    {
        /// <summary>
        /// Descriptors keyed by string. The default comparer is ordinal and case-sensitive, so keys
        /// that differ only in case are separate entries.
        /// </summary>
        private readonly Dictionary<string, IBarTypeDescriptor> _descriptors
            = new Dictionary<string, IBarTypeDescriptor>();

        private IEnumerable<IBarTypeDescriptor> Descriptors
        {
            get 
            {
                lock (_descriptors)
                    return new List<IBarTypeDescriptor>(_descriptors.Values);
            }
        }

        #region Plugin Properties

        /// <summary>
        /// Fixed plugin identity. Changing it makes the host treat this as a different plugin.
        /// </summary>
        public override Guid Id => Guid.Parse("7F71C9BB-D9BE-49DF-9BB2-8D81A05CD42D");

        public override string Name => "Time Frame Factory";

        public override string Description => "Creates and parses the time frames of the registered bar types.";
        #endregion


        #region Plugin Methods

        public override void Init(ICore core)
        {
            base.Init(core);
            Register(nameof(RenkoTimeFrameParameters), new RenkoBarTypeDescriptor());
            Register(nameof(KagiTimeFrameParameters), new KagiBarTypeDescriptor());
            Register(nameof(LineBreakTimeFrameParameters), new LineBreakBarTypeDescriptor());
            Register(nameof(PointAndFigureTimeFrameParameters), new PointAndFigureBarTypeDescriptor());
            Register(nameof(HeikinAshiTimeFrameParameters), new HeikinAshiBarTypeDescriptor());
            // Last, so that the names of the other bar types are read by their own descriptors first.
            Register(KeyString(DatafeedHistoryPeriodicity.Minute, null), CreateRegularBarTypeDescriptor());
        }
        #endregion

        #region ITimeFrameFactory Members
        #region Descriptors

        public void Register(string key, IBarTypeDescriptor descriptor)
        {
            lock (_descriptors)
                _descriptors[key] = descriptor;
        }
        #endregion

        #region ITimeFrame

        /// <summary>
        /// The format specifier defaults to "@", and a null culture is accepted. The first
        /// registered bar type that reads the value gives the time frame.
        /// </summary>
        public ITimeFrame Parse(string value,
            CultureInfo culture = null,
            string formatSpecifier = "@")
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException(Properties.Resources.Str_TimeFrameFactory_TimeFrame_Empty, nameof(value));

            foreach (var descriptor in Descriptors)
                if (descriptor.TryParse(value, formatSpecifier, culture ?? CultureInfo.InvariantCulture, out var tf))
                    return tf;

            throw new FormatException(string.Format(Properties.Resources.Str_TimeFrameFactory_TimeFrame_Empty2, value));
        }

        public DatafeedHistoryPeriodicity ParsePeriodicity(string value)
        {
            foreach (var descriptor in Descriptors)
                if (descriptor.TryParsePeriodicity(value, out var periodicity))
                    return periodicity;

            throw new FormatException(string.Format(Properties.Resources.Str_TimeFrameFactory_TimeFrame_Empty2, value));
        }

        /// <summary>
        /// Regular bars are described by the time frame's own default descriptor.
        /// </summary>
        public IBarTypeDescriptor CreateRegularBarTypeDescriptor()
        {
            return TimeFrame.Minute1.BarTypeDescriptor;
        }

        /// <summary>
        /// Creates time frame instance.
        /// </summary>
        /// <param name="periodicity">Date/time period of time frame to create.</param>
        /// <param name="periodicityValue">Value of time frame to create.</param>
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, int periodicityValue)
        {
            return new TimeFrame(periodicity, periodicityValue);
        }

        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        {
            var descriptor = FindDescriptor(periodicity, parameters);
            return descriptor == null ? new TimeFrame(periodicity, parameters, null) : descriptor.Create(periodicity, parameters);
        }
        #endregion
        #endregion

        /// <summary>
        /// Bar types with parameters are keyed by their parameters' type, regular ones by
        /// "Regular".
        /// </summary>
        private static string KeyString(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters)
        {
            return parameters == null || parameters.GetType().IsNested ? "Regular" : parameters.GetType().Name;
        }

        private IBarTypeDescriptor FindDescriptor(DatafeedHistoryPeriodicity periodicity,
            ITimeFrameParameters parameters)
        {
            lock (_descriptors)
                return _descriptors.TryGetValue(KeyString(periodicity, parameters), out var descriptor) ? descriptor : null;
        }
    }
}
