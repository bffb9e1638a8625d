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

        /// <summary>
        /// Yields null, not an empty sequence, so callers must not enumerate it without a check.
        /// </summary>
        private IEnumerable<IBarTypeDescriptor> Descriptors
        {
            get 
            {
                return null;
            }
        }

        #region Plugin Properties

        /// <summary>
        /// Fixed plugin identity. Changing it makes the host treat this as a different plugin.
        /// </summary>
        public override Guid Id => Guid.Parse("7F71C9BB-D9BE-49DF-9BB2-8D81A05CD42D");

        public override string Name => null;

        public override string Description => null;
        #endregion


        #region Plugin Methods

        public override void Init(ICore core)
        {
        }
        #endregion

        #region ITimeFrameFactory Members
        #region Descriptors

        /// <summary>
        /// Leaves the dictionary untouched, so registered descriptors are not kept.
        /// </summary>
        public void Register(string key, IBarTypeDescriptor descriptor)
        {
        }
        #endregion

        #region ITimeFrame

        /// <summary>
        /// The format specifier defaults to "@", and a null culture is accepted. The result is null
        /// for any input.
        /// </summary>
        public ITimeFrame Parse(string value,
            CultureInfo culture = null,
            string formatSpecifier = "@")
        {
            return null;
        }

        public IBarTypeDescriptor CreateRegularBarTypeDescriptor()
        {
            return null;
        }

        /// <summary>
        /// Creates time frame instance.
        /// </summary>
        /// <param name="periodicity">Date/time period of time frame to create.</param>
        /// <param name="periodicityValue">Value of time frame to create.</param>
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, int periodicityValue)
        {
            return null;
        }

        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        {
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns null for every periodicity and parameter set.
        /// </summary>
        private static string KeyString(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters)
        {
            return null;
        }

        /// <summary>
        /// Finds no descriptor for any input, so the result is always null.
        /// </summary>
        private IBarTypeDescriptor FindDescriptor(DatafeedHistoryPeriodicity periodicity,
            ITimeFrameParameters parameters)
        {
            return null;
        }
    }
}
