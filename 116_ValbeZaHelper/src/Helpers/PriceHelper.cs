namespace ValbeZa.Helper.Helpers
{
    public static class PriceHelper
    {
        /// <summary>
        /// The value as a percentage of the base: 250 of 10000 is 2.5; 0 for a zero base.
        /// </summary>
        public static double CalcChangeInPercent(double value, double baseValue)
        {
            return baseValue == 0 ? 0 : value / baseValue * 100.0;
        }
    }
}
