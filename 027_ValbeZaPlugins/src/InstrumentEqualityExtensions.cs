namespace ValbeZa.Plugins
{
    public static class InstrumentEqualityExtensions
    {
        /// <summary>
        /// Whether both stand for the same instrument (see Instrument.Equals); two unknown (null) ones are equal.
        /// </summary>
        public static bool IsEqual(this IInstrument instrument, IInstrument other)
        {
            return instrument == null ? other == null : instrument.Equals(other);
        }
    }
}
