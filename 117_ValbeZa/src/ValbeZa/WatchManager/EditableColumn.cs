namespace ValbeZa.WatchManager
{
    /// <summary>
    /// One column of the watch as the column editor lists it: its field, caption and whether it is
    /// shown.
    /// </summary>
    public sealed class EditableColumn
    {
        public WatchField Field { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
    }
}
