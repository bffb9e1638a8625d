using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class LicensedIndicatorTests
    {
        /// <summary>
        /// With no licence validator loaded a licensed indicator is not released, and the indicator
        /// shortcut refuses to set it up; the same shortcut gives a basic indicator (SMA).
        /// </summary>
        [Fact]
        public void LicensedIndicatorRefusesWithoutALicence()
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < 5; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 10 + i, 11 + i, 9 + i, 10 + i, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();

            Assert.False(new InsideBarsMT().IsReleased());
            Assert.Throws<NoLicenseException>(() => lead.InsideBarsMT());
            Assert.Equal(5, lead.SMA(2).Count);
        }
    }
}
