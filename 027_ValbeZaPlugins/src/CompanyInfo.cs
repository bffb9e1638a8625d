namespace ValbeZa.Plugins
{
    /// <summary>
    /// The figures an instrument gives its price formatter (<see cref="IInstrument.DefaultCompanyInfo"/>):
    /// the number of decimal digits its prices show.
    /// </summary>
    public sealed class CompanyInfo
    {
        public CompanyInfo(int digits)
        {
            Digits = digits;
        }

        public int Digits { get; }
    }
}
