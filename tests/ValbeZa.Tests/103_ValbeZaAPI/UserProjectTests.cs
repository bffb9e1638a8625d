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
    }
}
