using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.zalveTro.Controls;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.zalveTro
{
    public class ShopTests
    {
        /// <summary>
        /// The shop plug-in that the core creates loads the shop stand-in's catalogue (its server location set
        /// with -p zalveTro=...): every product unpaid, no feature subscribed, and the sign-in refused. A
        /// product the user has bought gives its features.
        /// </summary>
        [Fact]
        public void ShopListsTheCatalogueAsUnpaid()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-shop-" + Guid.NewGuid().ToString("N"));
            using (var shop = new ShopServer.ShopServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShopServer.catalogue.json")))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "zalveTro=" + shop.Address });
                var manager = core.zalveTroManager;
                Task.Run(() => manager.LogoutAsync()).Wait();

                Assert.Equal(new[] { "Order Flow", "Trade Escorts", "Basic Charts" }, manager.ProductSubscriptions.Select(s => s.Name));
                Assert.All(manager.ProductSubscriptions, s => Assert.False(s.IsAvailable));
                Assert.Equal(new[] { false, false, true }, manager.ProductSubscriptions.Select(s => s.IsFree));
                Assert.Equal(new[] { "Indicators" }, manager.Categories.Single(c => c.Name == "Charting").SubCategories.Select(c => c.Name));
                Assert.False(manager.IsFeatureSubscribed("OrderStream"));
                Assert.False(Task.Run(() => manager.ValidateUser("user@example.com", "secret")).Result.Success);
                Assert.Null(manager.GetLoggedInUserKey());

                shop.SetPaid("Order Flow");
                Task.Run(() => manager.LogoutAsync()).Wait();
                Assert.True(manager.IsFeatureSubscribed("OrderStream"));
                Assert.False(manager.IsPackageSubscribed("Trade Escorts"));
            }
        }

        /// <summary>
        /// A shop tab opened with Trader's Yard > Shop is written to the workspace file, and reading the workspace
        /// back opens a shop tab again, captioned as the menu captions it.
        /// </summary>
        [Fact]
        public void OpenShopTabIsKeptWithTheWorkspace()
        {
            string[] before = null, after = null;
            using (var shop = new ShopServer.ShopServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShopServer.catalogue.json")))
                RunProgram(core =>
                {
                    var main = (Form)core.GuiManager.MainWindow;
                    var yard = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.DropDownItems.ContainsKey(MainMenuItems.Shop.ToString()));
                    yard.DropDownItems[MainMenuItems.Shop.ToString()].PerformClick();
                    before = Descendants(main).OfType<CtlShop>().Select(c => c.ControlHost.Text).ToArray();
                    foreach (var step in new[] { "SaveWorkspace", "RestoreWorkspace" })
                        main.GetType().GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, null);
                    after = Descendants(main).OfType<CtlShop>().Select(c => c.ControlHost.Text).ToArray();
                }, "-p", "zalveTro=" + shop.Address);

            Assert.Equal(new[] { "Shop" }, before);
            Assert.Equal(new[] { "Shop", "Shop" }, after);
        }
    }
}
