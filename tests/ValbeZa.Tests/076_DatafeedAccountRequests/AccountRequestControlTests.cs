using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DatafeedAccountRequests;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.DatafeedAccountRequests
{
    public class AccountRequestControlTests
    {
        private static T Field<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The account request form offers the machine's countries, shows its texts, takes the given account
        /// fields, and asks for no account while none is stored.
        /// </summary>
        [Fact]
        public void FormShowsCountriesTextsAndTheGivenFieldsAndRequestsNoAccountWithoutStoredOne()
        {
            var core = new ACore();
            var root = Path.Combine(Path.GetTempPath(), "valbeza-accreq-" + System.Guid.NewGuid().ToString("N"));
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            using (var form = new AccountRequestControl(core))
            {
                var countries = Field<ComboBox>(form, "countryComboBox");
                Assert.Contains(countries.Items.Cast<object>(), c => c.ToString() == "Germany");
                Assert.Equal(0, countries.SelectedIndex);
                Assert.Equal("Password", Field<Label>(form, "passwordLabel").Text);

                form.FillData(new Dictionary<ExternalAccountRequestField, string> { { ExternalAccountRequestField.Zip, "10115" }, { ExternalAccountRequestField.Address, "Main St 1" }, { ExternalAccountRequestField.Country, "XX" } });
                Assert.Equal("10115", Field<Control>(form, "postCodeTextBox").Text);
                Assert.Equal("Main St 1", Field<Control>(form, "streetTextBox").Text);

                Assert.Null(form.RequestAccountAsync(default(System.Threading.CancellationToken)).Result);
            }
        }
    }
}
