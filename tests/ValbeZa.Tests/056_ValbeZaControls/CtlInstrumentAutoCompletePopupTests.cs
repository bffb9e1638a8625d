using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlInstrumentAutoCompletePopupTests
    {
        /// <summary>
        /// Typed text is searched in the checked field and the instruments found are listed by symbol; with no
        /// field checked, symbol, name and ISIN are searched together.
        /// </summary>
        [Fact]
        public void TypedTextListsTheInstrumentsFoundInTheCheckedFieldOrInAllFields()
        {
            var found = new List<IInstrument> { new Instrument(null) { Symbol = "ESZ" }, new Instrument(null) { Symbol = "ES" } };
            var manager = new Mock<IInstrumentManager>();
            manager.Setup(m => m.SearchInstrumentsAsync("ES", InstrumentsSearchField.Symbol, It.IsAny<int>(), It.IsAny<Action<string, InstrumentsSearchField, List<IInstrument>>>()))
                .Callback<string, InstrumentsSearchField, int, Action<string, InstrumentsSearchField, List<IInstrument>>>((p, f, n, callback) => callback(p, f, found));
            IEnumerable<Pair<string, InstrumentsSearchField>> allFields = null;
            manager.Setup(m => m.SearchInstrumentsAsync(It.IsAny<IEnumerable<Pair<string, InstrumentsSearchField>>>(), It.IsAny<int>(), It.IsAny<Action<IEnumerable<Pair<string, InstrumentsSearchField>>, List<IInstrument>>>()))
                .Callback<IEnumerable<Pair<string, InstrumentsSearchField>>, int, Action<IEnumerable<Pair<string, InstrumentsSearchField>>, List<IInstrument>>>((p, n, callback) => allFields = p);
            var core = new Mock<ICore>();
            core.Setup(c => c.InstrumentManager).Returns(manager.Object);

            using (var popup = new CtlInstrumentAutoCompletePopup(core.Object))
            {
                popup.SetText2Search("ES");
                var list = popup.Controls.OfType<ListBox>().Single();
                Assert.Equal(new[] { "ES", "ESZ" }, list.Items.Cast<object>().Select(i => i.ToString()).ToArray());

                foreach (var radio in popup.Controls.OfType<Panel>().Single().Controls.OfType<RadioButton>())
                    radio.Checked = false;
                popup.SetText2Search("GC");
                Assert.Equal(new[] { InstrumentsSearchField.Symbol, InstrumentsSearchField.Name, InstrumentsSearchField.Isin },
                    allFields.Where(p => p.First == "GC").Select(p => p.Second).ToArray());
            }
        }

        /// <summary>
        /// Checking another search field searches the entered text in that field.
        /// </summary>
        [Fact]
        public void CheckingAnotherFieldSearchesTheEnteredTextInIt()
        {
            var fields = new List<InstrumentsSearchField>();
            var manager = new Mock<IInstrumentManager>();
            manager.Setup(m => m.SearchInstrumentsAsync(It.IsAny<string>(), It.IsAny<InstrumentsSearchField>(), It.IsAny<int>(), It.IsAny<Action<string, InstrumentsSearchField, List<IInstrument>>>()))
                .Callback<string, InstrumentsSearchField, int, Action<string, InstrumentsSearchField, List<IInstrument>>>((p, f, n, callback) => fields.Add(f));
            var core = new Mock<ICore>();
            core.Setup(c => c.InstrumentManager).Returns(manager.Object);

            using (var popup = new CtlInstrumentAutoCompletePopup(core.Object))
            {
                popup.SetText2Search("Apple");
                popup.Controls.OfType<Panel>().Single().Controls.OfType<RadioButton>().Single(r => r.Name == "rbName").Checked = true;

                Assert.Equal(new[] { InstrumentsSearchField.Symbol, InstrumentsSearchField.Name }, fields.Distinct().ToArray());
                Assert.Equal(InstrumentsSearchField.Name, fields.Last());
            }
        }
    }
}
