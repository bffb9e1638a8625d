namespace ValbeZa.Controls
{
    /// <summary>
    /// The kinds of instrument an instrument input offers (CtlInstrumentInput.InstrumentType).
    /// </summary>
    public enum InstumentInputType
    {
        All
    }
}
