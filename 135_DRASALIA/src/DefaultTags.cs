namespace DRASALIA
{
    /// <summary>
    /// The keys of the values every drawing carries (Taggable.Get/Set): its id, pen, fill, font and visibility,
    /// kept in the drawing's properties tag, and the id of the drawing in the workspace.
    /// </summary>
    public static class DefaultTags
    {
        public const string Id = "Id";
        public const string DrawingId = "DrawingId";
        public const string BackColor = "BackColor";
        public const string PenColor = "PenColor";
        public const string PenStyle = "PenStyle";
        public const string PenWidth = "PenWidth";
        public const string Visible = "Visible";
        public const string Font = "Font";
    }
}
