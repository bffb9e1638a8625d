using System.IO;
using System.Windows.Forms;
using ValbeZa.Configurator;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Configurator
{
    public class ConfiguratorTests
    {
        [Fact]
        public void ChangingProfilePathCarriesExportFilesAndStoresNewPath()
        {
            var stored = Globals.SafeGetFromRegistry(Globals.REGKEY_PATH);
            var oldRoot = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var newRoot = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(oldRoot, Globals.PROF_IND_EXPORT_FILE), "indicators");
            try
            {
                Globals.SafeSetInRegistry(Globals.REGKEY_PATH, oldRoot);
                using (var window = new MainWnd())
                {
                    window.Show();
                    Assert.Equal(oldRoot + Path.DirectorySeparatorChar, window.Controls["txtProfilePath"].Text);

                    window.Controls["txtProfilePath"].Text = newRoot;
                    using (var answerer = new DialogAnswerer(window))
                    {
                        ((Button)window.Controls["btnChange"]).PerformClick();
                        Assert.Equal(2, answerer.Answered);
                    }

                    Assert.Equal(newRoot + Path.DirectorySeparatorChar, window.Controls["txtProfilePath"].Text);
                }
                Assert.Equal(newRoot, Globals.RootPath);
                Assert.Equal("indicators", File.ReadAllText(Path.Combine(newRoot, Globals.PROF_IND_EXPORT_FILE)));
            }
            finally
            {
                Globals.SafeSetInRegistry(Globals.REGKEY_PATH, stored ?? "");
            }
        }
    }
}
