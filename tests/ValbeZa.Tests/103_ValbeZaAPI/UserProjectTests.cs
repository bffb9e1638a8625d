using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class UserProjectTests
    {
        /// <summary>
        /// A user indicator and strategy written into the user project compile through the compiler
        /// program, and the API manager lists and creates them from the new build; an error is
        /// reported with its line and leaves the last build loaded.
        /// </summary>
        [Fact]
        public void BuildCompilesUserScriptsThatTheApiManagerCreatesAndReportsErrorsWithTheirLine()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-userproject-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            var project = scripts.UserProject;

            project.CreateIndicator("MyAverage", "using ValbeZa.Custom;\nnamespace ValbeZa.UserCode\n{\n    public class MyAverage : Indicator\n    {\n        protected override void OnCalculate() { }\n    }\n}\n");
            project.CreateStrategy("MyCross", "using ValbeZa.Custom;\nnamespace ValbeZa.UserCode\n{\n    public class MyCross : Strategy\n    {\n    }\n}\n");
            var result = scripts.Build();

            Assert.DoesNotContain(result.Errors.Cast<CompilerError>(), e => !e.IsWarning);
            Assert.Equal(project.LastSuccessBuildDllPath, result.OutputFile);
            Assert.Equal("MyAverage", core.ApiManager.CreateIndicator("MyAverage").GetType().Name);
            Assert.Equal("MyCross", core.ApiManager.CreateStrategy("MyCross").GetType().Name);

            var built = project.LastSuccessBuildDllPath;
            var file = project.CreateStrategy("MyCross", "using ValbeZa.Custom;\nnamespace ValbeZa.UserCode\n{\n    public class MyCross : Strategy\n    {\n        int x = 1\n    }\n}\n");
            var failed = scripts.Build();

            var error = Assert.Single(failed.Errors.Cast<CompilerError>(), e => !e.IsWarning);
            Assert.Equal(file, error.FileName);
            Assert.Equal(6, error.Line);
            Assert.Equal(built, project.LastSuccessBuildDllPath);
            Assert.NotNull(core.ApiManager.CreateStrategy("MyCross"));

            // The compilation errors window lists the error with its line.
            using (var form = new Form())
            {
                var errors = new CtlCompilationErrorsDetails(core) { Errors = failed.Errors };
                form.Controls.Add(errors);
                form.Show();
                var grid = errors.Controls.OfType<DataGridView>().First(g => g.Name == "alroniaDataGridViewError");
                Assert.Contains("(Line:6, Col:18)", (string)grid.Rows[0].Cells[1].Value);
            }
        }

        /// <summary>
        /// The package references dialog lists the global assembly cache; an assembly picked there (filtered by name)
        /// and kept with OK is a reference of the user project, so a script using it compiles, which it did not before;
        /// removed again, the next compile fails.
        /// </summary>
        [Fact]
        public void AssemblyAddedInThePackageReferencesDialogIsCompiledWith()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-references-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            var project = scripts.UserProject;
            project.CreateIndicator("Encoded", "using ValbeZa.Custom;\nnamespace ValbeZa.UserCode\n{\n    public class Encoded : Indicator\n    {\n        public string Text { get { return System.Web.HttpUtility.HtmlEncode(\"<b>\"); } }\n    }\n}\n");
            Assert.Contains(scripts.Build().Errors.Cast<CompilerError>(), e => !e.IsWarning);

            using (var dialog = new SelectReferenceDialog(project))
            {
                dialog.Show();
                var filter = dialog.gacPanel.Controls.OfType<TextBox>().Single();
                var list = dialog.gacPanel.Controls.OfType<ListView>().Single();
                filter.Text = "system.web";
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Contains("System.Web", i.Text));
                list.Items.Cast<ListViewItem>().First(i => i.Text == "System.Web").Selected = true;
                dialog.btnAdd.PerformClick();
                dialog.btnAdd.PerformClick();
                dialog.btnOk.PerformClick();
            }
            var reference = Assert.Single(project.References);
            Assert.Equal("System.Web.dll", Path.GetFileName(reference));
            Assert.DoesNotContain(scripts.Build().Errors.Cast<CompilerError>(), e => !e.IsWarning);

            using (var dialog = new SelectReferenceDialog(project))
            {
                dialog.Show();
                dialog.lvReferences.Items[0].Selected = true;
                dialog.btnRemove.PerformClick();
                dialog.btnOk.PerformClick();
            }
            Assert.Empty(project.References);
            Assert.Contains(scripts.Build().Errors.Cast<CompilerError>(), e => !e.IsWarning);
        }
    }
}
