namespace ValmeTor
{
    /// <summary>
    /// What the ValmeTor dialog's stop protection applies to: all elements, or only open orders and positions; None
    /// is no stored choice (read as Positions). Another enum than 027's chart-group ValmeTorActivationMode.
    /// </summary>
    internal enum ValmeTorActivationMode
    {
        None,
        All,
        Positions,
    }
}
