namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// One filter of the FinViz-style screener: its choices (Values), the choice it starts with
    /// (DefaultValue, none for "any"), its caption, and the query code of the choice set now (Value), which goes
    /// into the export request as FilterAbbr.
    /// </summary>
    internal abstract class FilterParameter : System.IDisposable
    {
        private string value;

        public abstract FilterParameterValue[] Values { get; }

        public virtual FilterParameterValue DefaultValue => Values[0];

        public virtual string DisplayName => Name;

        /// <summary>
        /// Saved screens and groups find a parameter by this name.
        /// </summary>
        public virtual string Name => GetType().Name;

        public string Value
        {
            get { return value ?? DefaultValue?.Value ?? string.Empty; }
            set { this.value = value; }
        }

        public string FilterAbbr => Value;

        /// <summary>
        /// The choices as a table, one row a choice, for the filter's grid cell.
        /// </summary>
        public DataType.ValueTable ValueTable => new DataType.ValueTable(Values);

        /// <summary>
        /// Raised when a choice leaves the parameter; the cell that shows it then lists the rest.
        /// </summary>
        public event System.EventHandler ValueRemoved;

        /// <summary>
        /// Lets go of the cell that listened for removed choices.
        /// </summary>
        public void Dispose()
        {
            ValueRemoved = null;
        }
    }
}
