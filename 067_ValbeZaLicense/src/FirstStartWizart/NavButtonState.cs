namespace ValbeZa.License.FirstStartWizart
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Description of the navigation button state
    /// Can have Text, column index and enabled, visibility settings
    /// </summary>
    public class NavButtonState
    {
        /// <summary>
        /// Flag if active
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Gets or sets a value indicating whether Enabled
        /// </summary>
        public bool Enabled
        {
            // NoInlining keeps each accessor a separate method that the JIT does not fold into its
            // callers, so it still appears as its own frame in stack traces.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { enabled = value; }
        }

        /// <summary>
        /// flag for visibility
        /// </summary>
        private readonly bool visible;

        /// <summary>
        /// Gets a value indicating whether Visible
        /// </summary>
        public bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return visible; }
        }

        /// <summary>
        /// text
        /// </summary>
        private readonly string text;

        /// <summary>
        /// Gets the Text
        /// </summary>
        public string Text
        {
            // Text has a readonly backing field, so a caption is fixed at construction; a new
            // caption needs a new NavButtonState.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text; }
        }

        /// <summary>
        /// Backing field for the column index in the panel
        /// </summary>
        private int columnIndex;

        /// <summary>
        /// Gets or sets the column index
        /// </summary>
        public int ColumnIndex
        {
            // Column index places the button in a column of the navigation panel. Unlike Text and
            // Visible it is settable, so a button can be moved without building a new state.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return columnIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { columnIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavButtonState"/> class.
        /// </summary>
        /// <param name="text">Text for the button</param>
        /// <param name="enabled">Is Button enabled or not</param>
        /// <param name="visible">Is the Button Visible or not</param>
        /// <param name="columnIndex">Placement on Panel column index</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavButtonState(string text, bool enabled, bool visible, int columnIndex)
        {
            this.text = text;
            this.enabled = enabled;
            this.visible = visible;
            this.columnIndex = columnIndex;
        }

        /// <summary>
        /// ToString override for logging
        /// </summary>
        /// <returns>string representation</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Used for logging, so it should describe all four settings on one line.
            return string.Format("{0} (enabled: {1}, visible: {2}, column: {3})", text, enabled, visible, columnIndex);
        }
    }
}
