using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class PersonalPluginTests
    {
        private const string PluginSource = @"
[System.ComponentModel.Composition.Export(typeof(ValbeZa.Plugins.IPlugin))]
public class PersonalTestPlugin : ValbeZa.Plugins.PluginBaseImpl
{
    public override System.Guid Id { get { return new System.Guid(""6d1c1f3e-5a0b-4f43-9d55-0c4f3e9a7b21""); } }
    public override string Name { get { return ""PersonalTestPlugin""; } }
    public override void Init(ValbeZa.Plugins.ICore core) { base.Init(core); System.AppDomain.CurrentDomain.SetData(""PersonalTestPlugin"", core); }
}";

        /// <summary>
        /// A plug-in assembly put in the user directory's Plugins folder is found by the core's start
        /// and given the core in its Init.
        /// </summary>
        [Fact]
        public void PersonalPluginIsInitedAtTheStart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-personal-" + Guid.NewGuid().ToString("N"));
            var plugins = Directory.CreateDirectory(Path.Combine(root, "User", "Plugins")).FullName;
            var references = new[] { typeof(object), typeof(Uri), typeof(ExportAttribute), typeof(IPlugin), typeof(System.Drawing.Color), typeof(System.Windows.Forms.Form) }
                .Select(t => MetadataReference.CreateFromFile(t.Assembly.Location));
            var compilation = CSharpCompilation.Create("PersonalTestPlugin", new[] { CSharpSyntaxTree.ParseText(PluginSource) }, references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            var emitted = compilation.Emit(Path.Combine(plugins, "PersonalTestPlugin.dll"));
            Assert.True(emitted.Success, string.Join(Environment.NewLine, emitted.Diagnostics));

            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.Same(core, AppDomain.CurrentDomain.GetData("PersonalTestPlugin"));
        }
    }
}
