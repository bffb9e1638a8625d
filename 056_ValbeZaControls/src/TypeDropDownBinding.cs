namespace ValbeZa.Controls
{
    /// <summary>
    /// A fixed entry of a drop-down (not a file or item of its own), shown and compared by its text.
    /// </summary>
    public sealed class TypeDropDownBinding
    {
        public TypeDropDownBinding(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
