using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class SavedStateTests
    {
        /// <summary>
        /// The price type chosen for an indicator is kept in its saved state (a chart template) and comes back with it.
        /// </summary>
        [Fact]
        public void AnIndicatorsPriceTypeComesBackFromItsSavedState()
        {
            var serializator = new TASerializator(null);
            var state = serializator.Save(new SMA { Period = 5, InputPriceType = PriceType.Median });

            var restored = (SMA)serializator.Restore(state);

            Assert.Equal(PriceType.Median, restored.InputPriceType);
            Assert.Equal(5, restored.Period);
        }

        /// <summary>
        /// A colour chosen for an indicator is kept in its saved state as text and comes back from the workspace's XML.
        /// </summary>
        [Fact]
        public void AnIndicatorsColourComesBackFromItsSavedXml()
        {
            var serializator = new TASerializator(null);
            var xml = new XmlSerializer(typeof(TAState));
            var text = new StringWriter();
            xml.Serialize(text, serializator.Save(new SessionBreakLines { LineColor = Color.FromArgb(255, 200, 30, 40) }));

            var restored = (SessionBreakLines)serializator.Restore((TAState)xml.Deserialize(new StringReader(text.ToString())));

            Assert.Equal(Color.FromArgb(255, 200, 30, 40).ToArgb(), restored.LineColor.ToArgb());
        }

        /// <summary>
        /// A font chosen for an indicator comes back from the chart's saved XML (as its serialized text).
        /// </summary>
        [Fact]
        public void AnIndicatorsFontComesBackFromItsSavedXml()
        {
            var serializator = new TASerializator(null);
            var xml = new XmlSerializer(typeof(TAState));
            var text = new StringWriter();
            xml.Serialize(text, serializator.Save(new TickCounter { TextFont = new Font(FontFamily.GenericSerif, 9.5f, FontStyle.Italic) }));

            var restored = (TickCounter)serializator.Restore((TAState)xml.Deserialize(new StringReader(text.ToString())));

            Assert.Equal(FontFamily.GenericSerif.Name, restored.TextFont.Name);
            Assert.Equal(9.5f, restored.TextFont.Size);
            Assert.Equal(FontStyle.Italic, restored.TextFont.Style);
        }
    }
}
