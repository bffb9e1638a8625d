namespace ValbeZa.Controls
{
    /// <summary>
    /// What the Down key does in an AlroniaRichTextBox. Disabled, the only mode its callers set, leaves the key to
    /// the text box itself.
    /// </summary>
    public enum DownBehaviorModes
    {
        Disabled
    }
}
