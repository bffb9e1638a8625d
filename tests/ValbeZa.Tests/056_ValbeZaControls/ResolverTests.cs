using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class ResolverTests
    {
        private static Instrument Future(string name, DateTime expiry, string account = null, int open = 0) =>
            new Instrument(null) { Name = name, Symbol = name, Exchange = Exchanges.Globex, Expiry = expiry, Account = account, OpenQuantity = open };

        [Fact]
        public void OrdersOnTheSameContractMatchOnlyWhenTheirResolvedInstrumentsAgree()
        {
            var march = new DateTime(2025, 3, 21);
            var a = new ResolveOrderInstrumentItem("ES", new RecoveredOrder(), new IInstrument[0]) { Exchange = "CME", ResolvedInstrument = Future("ES", march) };
            var b = new ResolveOrderInstrumentItem("ES", new RecoveredOrder(), new IInstrument[0]) { Exchange = "CME", ResolvedInstrument = Future("ES", march) };
            Assert.True(a.HasSameContract(b));

            b.ResolvedInstrument = Future("ES", march.AddMonths(3));
            Assert.False(a.HasSameContract(b));
            b.ResolvedInstrument = null;
            Assert.False(a.HasSameContract(b));
            b.Exchange = "CBOT";
            a.ResolvedInstrument = null;
            Assert.False(a.HasSameContract(b));
        }

        [Fact]
        public void AutomatedSelectionPrefersTheAccountsCandidateElseTheClosestOpenQuantity()
        {
            var expiry = new DateTime(2025, 3, 21);
            var onAccount = new ResolvePositionInstrumentItem { Account = "U2", Quantity = 10, InstrumentCandidates = new List<IInstrument> { Future("ES1", expiry, "U1", 10), Future("ES2", expiry, "U2", 1) } };
            var byQuantity = new ResolvePositionInstrumentItem { Quantity = 10, InstrumentCandidates = new List<IInstrument> { Future("NQ1", expiry, null, 7), Future("NQ2", expiry, null, 12), Future("NQ3", expiry, null, 20) } };
            using (var form = new Form())
            {
                var resolver = new CtrResolvePositionInstruments(null, new[] { onAccount, byQuantity });
                form.Controls.Add(resolver);
                form.Show();

                ((NButton)resolver.Controls.Find("btnAutomatedSelection", true).Single()).PerformClick();

                Assert.Equal("ES2", onAccount.ResolvedInstrument.Name);
                Assert.Equal("NQ2", byQuantity.ResolvedInstrument.Name);
            }
        }
    }
}
