namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// The kind of a tool, which picks its editor in the advanced tools view: a simple calculation (Constants), a
    /// simple comparison (RelationalExpression) or an advanced calculation (ArithmeticOperation); the others have none.
    /// </summary>
    internal enum ScanToolType
    {
        None,
        Constants,
        RelationalExpression,
        ArithmeticOperation
    }
}
