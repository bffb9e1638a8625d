using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ValbeZa.Tests.RoslynWrapper
{
    public class RoslynWrapperTests
    {
        [Fact]
        public void CompilesSourceFileToAssemblyAndReportsErrorsWithPositions()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "Good.cs"), "public static class Good\n{ public static int Two() { return 2; } }\n");
            File.WriteAllText(Path.Combine(dir, "Bad.cs"), "class Bad\n{ void F() { int a = 1 } }\n");

            Assert.Equal(0, Run(dir, "Good.cs"));
            Assert.Equal("[]", File.ReadAllText(Path.Combine(dir, "result.json")));
            Assert.Equal(2, System.Reflection.Assembly.Load(File.ReadAllBytes(Path.Combine(dir, "out.dll"))).GetType("Good").GetMethod("Two").Invoke(null, null));

            File.Delete(Path.Combine(dir, "out.dll"));
            Assert.Equal(0, Run(dir, "Bad.cs"));
            var error = Assert.Single(JArray.Parse(File.ReadAllText(Path.Combine(dir, "result.json"))));
            Assert.False((bool)error["IsWarning"]);
            Assert.Equal("CS1002", (string)error["ErrorNumber"]);
            Assert.Equal(2, (int)error["Line"]);
            Assert.Equal(24, (int)error["Column"]);
            Assert.False(File.Exists(Path.Combine(dir, "out.dll")));
        }

        private static int Run(string dir, string source)
        {
            // The program's parameter file (RoslynWrapperInputParameters).
            var parameters = new
            {
                Files2Compile = new[] { Path.Combine(dir, source) },
                TargetDll = Path.Combine(dir, "out.dll"),
                ResultFile = Path.Combine(dir, "result.json"),
                References = new[] { "mscorlib.dll" },
                SuppressedWarnings = new[] { "CS0219" },
            };
            File.WriteAllText(Path.Combine(dir, "in.json"), JsonConvert.SerializeObject(parameters));
            return ProgramRunner.Run("ValbeZa.RoslynWrapper.exe", Path.Combine(dir, "in.json"));
        }
    }
}
