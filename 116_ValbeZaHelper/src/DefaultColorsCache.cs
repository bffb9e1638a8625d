namespace ValbeZa.Helper
{
    using System.Drawing;

    /// <summary>
    /// Defines a collections of default colors.
    /// </summary>
    public static class DefaultColorsCache
    {
        /// <summary>
        /// Gets a default growing dark <see cref="Color"/>.
        /// </summary>
        public static readonly Color GrowingDarkColor = Color.LawnGreen;

        /// <summary>
        /// Gets a default falling dark <see cref="Color"/>.
        /// </summary>
        public static readonly Color FallingDarkColor = Color.LightCoral;

        /// <summary>
        /// Gets a default growing <see cref="Color"/>.
        /// </summary>
        public static readonly Color GrowingColor = Color.Green;

        /// <summary>
        /// Gets a default falling <see cref="Color"/>.
        /// </summary>
        public static readonly Color FallingColor = Color.Red;

        /// <summary>
        /// Gets a growing highlight <see cref="Color"/>.
        /// </summary>
        public static readonly Color GrowingHighlightColor = Color.FromArgb(0, 35, 0);

        /// <summary>
        /// Gets a falling highlight <see cref="Color"/>.
        /// </summary>
        public static readonly Color FallingHighlightColor = Color.FromArgb(35, 0, 0);

        /// <summary>
        /// Gets the default buy or sell colours.
        /// </summary>
        ///
        /// <param name="isBuy">
        /// if set to <c>true</c> is buy.
        /// </param>
        /// <returns>
        /// The default buy or sell <see cref="Color"/>.
        /// </returns>
        public static Color GetDefaultBuyOrSellColors(bool isBuy)
        {
            // Buy maps to the growing dark colour and sell to the falling dark colour, so the buy
            // and sell colours follow the growing and falling palette.
            return isBuy ? GrowingDarkColor : FallingDarkColor;
        }
    }
}
