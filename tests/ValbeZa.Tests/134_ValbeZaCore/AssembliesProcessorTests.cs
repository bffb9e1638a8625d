using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class AssembliesProcessorTests
    {
        /// <summary>
        /// The core loads plug-in files through its assemblies processor: a file of the installation
        /// loads, one of an imported package is refused while the licence does not hold the package.
        /// </summary>
        [Fact]
        public void PackageAssemblyIsRefusedWithoutItsLicence()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-assemblies-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            var package = Path.Combine(root, "User", "ImportedPackages", "Package");
            Directory.CreateDirectory(package);
            var name = "Package" + Guid.NewGuid().ToString("N");
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, package);
            builder.DefineDynamicModule(name, name + ".dll");
            builder.Save(name + ".dll");

            Assert.Same(typeof(ACore).Assembly, core.AssembliesProcessor.LoadAssembly(typeof(ACore).Assembly.Location));
            Assert.Throws<LicenseException>(() => core.AssembliesProcessor.LoadAssembly(Path.Combine(package, name + ".dll")));
        }
    }
}
