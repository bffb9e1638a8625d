namespace ValbeZa.Controls
{
    /// <summary>
    /// The parts of the instrument input (CtlInstrumentInput.ActiveControl).
    /// </summary>
    public enum InstrumentInputControl
    {
        InstrumentId
    }
}
