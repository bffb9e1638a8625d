using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Links one entry strategy to its technical entry, initial, hard and soft stop, target and
    /// stop-target-stop strategy names, plus a setup type.
    /// </summary>
    public class StrategyConfiguration : ICloneable<StrategyConfiguration>, ICloneable
    {
        #region Private Fields
        /// <summary>
        /// All names start as empty strings rather than null, but the setters accept null.
        /// </summary>
        private string m_entryEscort = string.Empty;
        private string m_techEntryEscort = string.Empty;
        private string m_initialStopEscort = string.Empty;
        private string m_hardStopEscort = string.Empty;
        private string m_softStopEscort = string.Empty;
        private string m_targetEscort = string.Empty;
        private string m_stopTargetStopEscort = string.Empty;
        private bool m_found;
		private SetupType m_setupType = SetupType.Manual;
        #endregion

        #region Properties

        /// <summary>Gets or sets the name of the entry escort.</summary>
        public string EntryEscort
        {
            get => m_entryEscort;
            set => m_entryEscort = value;
        }

        /// <summary>Gets or sets the name of the technical entry escort.</summary>
        public string TechEntryEscort
        {
            get => m_techEntryEscort;
            set => m_techEntryEscort = value;
        }

        /// <summary>Gets or sets the name of the initial stop escort.</summary>
        public string InitialStopEscort
        {
            get => m_initialStopEscort;
            set => m_initialStopEscort = value;
        }

        /// <summary>Gets or sets the name of the hard stop escort.</summary>
        public string HardStopEscort
        {
            get => m_hardStopEscort;
            set => m_hardStopEscort = value;
        }

        /// <summary>Gets or sets the name of the soft stop escort.</summary>
        public string SoftStopEscort
        {
            get => m_softStopEscort;
            set => m_softStopEscort = value;
        }

        /// <summary>Gets or sets the name of the target escort.</summary>
        public string TargetEscort
        {
            get => m_targetEscort;
            set => m_targetEscort = value;
        }

        /// <summary>Gets or sets the name of the stop target stop escort.</summary>
        public string StopTargetStopEscort
        {
            get => m_stopTargetStopEscort;
            set => m_stopTargetStopEscort = value;
        }

        /// <summary>Gets or sets a value indicating whether the strategy configuration was found.</summary>
        public bool IsFound
        {
            get => m_found;
            set => m_found = value;
        }

        /// <summary>Gets or sets the setup type.</summary>
        public SetupType SetupType
        {
            get => m_setupType;
            set => m_setupType = value;
        }

        /// <summary>
        /// IsCopy has no setter and no assignment in the shown code, so it is always false,
        /// including on clones.
        /// </summary>
        public bool IsCopy { get; }

        #endregion

        #region Constructors

        public StrategyConfiguration()
        {
            // Default: standard setup.
        }

        public StrategyConfiguration(SetupType type)
        {
            m_setupType = type;
        }

        #endregion

        #region ICloneable<StrategyConfiguration>

        /// <summary>
        /// Copies every settable field. Strings are immutable, so this copy is independent of the
        /// source. IsCopy is not set on the result.
        /// </summary>
        public StrategyConfiguration Clone()
        {
            return new StrategyConfiguration
            {
                EntryEscort = EntryEscort,
                TechEntryEscort = TechEntryEscort,
                InitialStopEscort = InitialStopEscort,
                HardStopEscort = HardStopEscort,
                SoftStopEscort = SoftStopEscort,
                TargetEscort = TargetEscort,
                StopTargetStopEscort = StopTargetStopEscort,
                IsFound = IsFound,
                SetupType = SetupType
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
