using ValbeZa.Helper.PriceDisplayStyles;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class PriceDisplayStyleTests
    {
        /// <summary>
        /// An indicator's values shown "Truncate with Suffix": a single value of 1234.25 at five
        /// digits takes the shortened form, whose first part has no decimals.
        /// </summary>
        [Fact]
        public void SuffixedStyleShortensASingleValue()
        {
            Assert.Equal("1,234...1,234.2500", PriceDisplayStyle.Suffixed.FormatPrice(1234.25, 0.00001, 5));
        }
    }
}
