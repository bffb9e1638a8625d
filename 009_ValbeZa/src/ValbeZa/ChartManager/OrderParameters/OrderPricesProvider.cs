namespace ValbeZa.ChartManager.OrderParameters
{
    /// <summary>
    /// Gives the stop price and the limit price's text of the order type chosen in
    /// <see cref="CtlOrderTypeParameters"/>.
    /// </summary>
    public delegate void OrderPricesProvider(out double stopPrice, out string limitPrice);
}
