using System;
using System.IO;
using Xunit;

namespace ValbeZa.Tests.ScriptConverter
{
    public class ScriptConverterTests
    {
        [Fact]
        public void ConvertsListedSourcesIntoOutputLeavingOutIgnoredFiles()
        {
            // The edition's templates folder, which an installation creates; its file names are
            // left out of the conversion.
            var templates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZendaRiaX", "Templates");
            var createdTemplates = !Directory.Exists(templates);
            Directory.CreateDirectory(templates);
            var template = Path.Combine(templates, "ScriptConverterTestTemplate.cs");
            File.WriteAllText(template, "");

            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                var indicators = Directory.CreateDirectory(Path.Combine(dir, "src", "Indicators")).FullName;
                File.WriteAllText(Path.Combine(indicators, "MyIndicator.cs"), "namespace AlroniaGeneric.Indicators { public class MyIndicator { } }");
                File.WriteAllText(Path.Combine(indicators, "ScriptConverterTestTemplate.cs"), "");
                File.WriteAllText(Path.Combine(indicators, "Old.dll"), "");
                File.WriteAllText(Path.Combine(dir, "sources.txt"), indicators + Environment.NewLine);
                var output = Path.Combine(dir, "out");

                Assert.Equal(0, ProgramRunner.Run("ValbeZa.ScriptConverter.exe",
                    "\"" + output + "\" \"" + Path.Combine(dir, "src") + "\" \"" + Path.Combine(dir, "sources.txt") + "\"", 60000));

                Assert.Equal("namespace ZendaRiaX.Indicators { public class MyIndicator { } }",
                    File.ReadAllText(Path.Combine(output, "Indicators", "MyIndicator.cs")));
                Assert.Single(Directory.GetFiles(output, "*", SearchOption.AllDirectories));
            }
            finally
            {
                File.Delete(template);
                if (createdTemplates)
                    Directory.Delete(Path.GetDirectoryName(templates), true);
            }
        }
    }
}
