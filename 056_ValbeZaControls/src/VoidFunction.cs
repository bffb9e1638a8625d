namespace ValbeZa.Controls
{
    /// <summary>
    /// A call without arguments or result, handed to a control's thread.
    /// </summary>
    public delegate void VoidFunction();
}
