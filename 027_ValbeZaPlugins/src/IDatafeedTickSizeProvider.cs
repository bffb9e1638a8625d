namespace ValbeZa.Plugins
{
    /// <summary>
    /// isStable reports whether the returned tick size is constant, that is, independent of price.
    /// </summary>
    public interface IDatafeedTickSizeProvider
    {
        /// <summary>
        /// Gets the tick size.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="isStable">
        /// Представляет ли возвращаемое значение константный минимальный шаг цены, не зависящий от цены
        /// </param>
        /// <returns></returns>
        double GetTickSize(IInstrument instrument, out bool isStable);
    }
}
