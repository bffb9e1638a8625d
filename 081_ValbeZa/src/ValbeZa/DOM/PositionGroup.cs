namespace ValbeZa.DOM
{
    /// <summary>
    /// The working orders at one price of the ladder, counted by side.
    /// </summary>
    internal sealed class PositionGroup
    {
        public int BuyOrderCount;
        public int SellOrderCount;
    }
}
