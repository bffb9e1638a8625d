namespace ValbeZa.CorrelationMatrix
{
    /// <summary>
    /// How the correlation window shows the instruments: as the matrix of each pair's coefficient, or
    /// as each instrument's coefficient with the secondary instrument.
    /// </summary>
    public enum CorrelationView
    {
        Matrix,
        Secondary
    }
}
