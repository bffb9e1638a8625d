using System;
using System.IO;
using System.Linq;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.TemplateManager
{
    public class TemplateManagerTests
    {
        public class LineTemplate : TemplateItem
        {
            public string Color { get; set; }

            public override object Clone()
            {
                return MemberwiseClone();
            }
        }

        /// <summary>
        /// The core loads the template manager; a template saved under a sub-category is found again,
        /// with its values, by a manager that reads the templates folder afresh; a name with an empty
        /// part is refused.
        /// </summary>
        [Fact]
        public void SavedTemplateIsReadBackFromItsFile()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-templates-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                var templates = core.TemplateManager;
                Assert.NotNull(templates);

                TemplateItem.RegisterType(typeof(LineTemplate));
                templates.RegisterTemplateCategory(CommonTemplateCategories.Chart);
                templates.SaveTemplate(CommonTemplateCategories.Chart, "Trend/Blue", new LineTemplate { Name = "Blue", Color = "#0000FF" });
                Assert.Throws<ArgumentException>(() => templates.SaveTemplate(CommonTemplateCategories.Chart, "Trend//Red", new LineTemplate()));

                var loaded = new ValbeZa.TemplateManager.TemplateManager();
                loaded.Init(core);
                loaded.Load();
                loaded.RegisterTemplateCategory(CommonTemplateCategories.Chart);
                Assert.Equal(new[] { "Trend/Blue" }, loaded.GetTemplates(CommonTemplateCategories.Chart).ToArray());
                var template = Assert.IsType<LineTemplate>(loaded.LoadTemplate(CommonTemplateCategories.Chart, "Trend/Blue"));
                Assert.Equal("#0000FF", template.Color);
                loaded.Unload();
            }
        }
    }
}
