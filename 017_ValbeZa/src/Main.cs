/*
 * Installs an AppDomain assembly-resolve handler and then starts the application host.
 * NativeLibrariesResolver.Init indexes the embedded manifest resources and builds a list of
 * probing directories, then hooks AssemblyResolve. After that, each failed load is tried against
 * embedded resources, then already-loaded assemblies, then the disk directories. Program.Main
 * creates the resolver before touching ValbeZa.BronceCore.dll, takes the first ICoreHost returned
 * for that file, lets the host replace the loader used for disk hits, then calls Load and Run.
 * Failures go to the clipboard and end the process, or reach a message box if they escape the
 * host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValbeZa.CoreHost;
using ValbeZa.Helper;
using ValbeZa.Helper.Clipboard;
using ValbeZa.Plugins;
using ValbeZa.Properties;
using Microsoft.Win32;

namespace ValbeZa
{
    [Obfuscation(Exclude = true)]
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    internal sealed class NativeLibrariesResolver
    {
        private const string X86DirName = "x86";
        private const string X64DirName = "x64";
        private const string DllExt = ".dll";
        private const string ExeExt = ".exe";
        private const string PdbExt = ".pdb";
        private const string ResourcesSuffix = ".resources";
        /// <summary>
        /// Suffix that marks a resource as deflate-compressed; LoadResource decompresses only names
        /// ending with it.
        /// </summary>
        private const string CompressedAssemblyExt = ".compressed";
        private const string EmbeddedAssemblyPrefix = "costura.";

        private readonly List<string> _directoriesForDllSearch = new List<string>();
        /// <summary>
        /// Maps a stripped assembly name to its full manifest resource name, for example
        /// "costura.foo.dll.compressed" stored under key "foo".
        /// </summary>
        private readonly Dictionary<string, string> _embeddedAssemblyCache = new Dictionary<string, string>();
        /// <summary>
        /// Delegate used only for assemblies found on disk; it defaults to Assembly.LoadFrom until
        /// SetAssemblyLoader replaces it.
        /// </summary>
        private Func<string, Assembly> _assemblyLoader;

        /// <summary>
        /// Must run before any dependent assembly is requested, because the handler is only
        /// attached at the end of this method.
        /// </summary>
        public void Init()
        {
            _assemblyLoader = LoadAssemblyByDefaultLogic;

            var currentAssembly = Assembly.GetExecutingAssembly();

            string path = Path.GetDirectoryName(currentAssembly.Location);

            if (string.IsNullOrEmpty(path))
            {
                throw new ApplicationException("Cannot determine executable directory");
            }

            string[] allResourceNames = currentAssembly.GetManifestResourceNames();

            // When any resource carries the prefix, every manifest resource is indexed, including
            // ones without it; two names that strip to the same key make Add throw and abort Init.
            if (allResourceNames.Any(r => r.IndexOf(EmbeddedAssemblyPrefix, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                foreach (string resName in allResourceNames)
                {
                    // Each Replace removes every occurrence, case-sensitively:
                    // "costura.foo.dll.compressed" becomes "foo.dll.compressed", then
                    // "foo.compressed", then "foo".
                    string name = resName.Replace(EmbeddedAssemblyPrefix, string.Empty)
                                         .Replace(DllExt, string.Empty)
                                         .Replace(ExeExt, string.Empty)
                                         .Replace(CompressedAssemblyExt, string.Empty);
                    
                    _embeddedAssemblyCache.Add(name, resName);
                }
            }

            // Probing order is the executable folder, its x86 or x64 subfolder chosen by pointer
            // size (4 bytes means 32-bit), then the parent folder and its matching subfolder; the
            // first existing file wins.
            _directoriesForDllSearch.Add(path);
            _directoriesForDllSearch.Add(Path.Combine(path, IntPtr.Size == 4 ? X86DirName : X64DirName));

            var parentFolder = Path.GetDirectoryName(path);
            
            if (!string.IsNullOrEmpty(parentFolder))
            {
                _directoriesForDllSearch.Add(parentFolder);
                _directoriesForDllSearch.Add(Path.Combine(parentFolder, IntPtr.Size == 4 ? X86DirName : X64DirName));
            }

            // The handler keeps this instance alive, so a loader set later through
            // SetAssemblyLoader applies to every later resolution.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
        }

        public void SetAssemblyLoader(Func<string, Assembly> assemblyLoader)
        {
            _assemblyLoader = assemblyLoader ?? throw new ArgumentNullException(nameof(assemblyLoader));
        }

        /// <summary>
        /// Simple file names whose absence on disk makes the resolver return null instead of
        /// throwing FileNotFoundException.
        /// </summary>
        internal readonly List<string> IgnoreList = new List<string>
        {
            "GF.Api.dll",
            "GF.Api.Impl.dll",
            "GF.Api.Values.dll",
            "GF.Common.dll",
            "GF.SimpleInjector.dll",
            "GF.Api.Internal.dll",
            "GF.Api.Internal.dll",
            "GF.ProtoSharp.dll",
            "GF.Api.Msgs.dll",
            "GF.Api.Msgs.Price.dll",
            "GF.Api.Msgs.Order.dll",
            "GF.Domain.Common.dll",
            "LanguageExt.Core.dll",
            "GF.Net.dll",
            "GF.Collections.dll",
            "GF.Domain.Options.Greeks.dll",
            "System.Data.SQLite.SEE.License.dll"
        };

        private static Assembly LoadAssemblyByDefaultLogic(string dllPath)
        {
            return Assembly.LoadFrom(dllPath);
        }

        private Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return ResolveAssembly(args);
        }

        /// <summary>
        /// Order matters: embedded copies win over disk files, and an already-loaded assembly is
        /// reused before the disk is searched, so the same assembly is not loaded twice.
        /// </summary>
        private Assembly ResolveAssembly(ResolveEventArgs args)
        {
            string argsName = args?.Name;
            // Null or blank names and these three serializer and theme requests are declined at
            // once, so the runtime carries on with its own fallback.
            if (string.IsNullOrWhiteSpace(argsName)
                || argsName.IndexOf("PresentationUI.Aero2", StringComparison.Ordinal) >= 0
                || argsName.IndexOf("mscorlib.XmlSerializers", StringComparison.Ordinal) >= 0
                || argsName.IndexOf("Nevron.Presentation.XmlSerializers", StringComparison.Ordinal) >= 0)
            {
                return null;
            }
            
            var assemblyName = new AssemblyName(argsName);
            var resolvedEmbeddedAssembly = ResolveEmbeddedAssembly(assemblyName);
            if (resolvedEmbeddedAssembly != null)
            {
                return resolvedEmbeddedAssembly;
            }

            // Satellite resource requests with no embedded match are answered with the requesting
            // assembly, which may itself be null.
            if (assemblyName.Name.EndsWith(ResourcesSuffix, StringComparison.Ordinal))
            {
                return args.RequestingAssembly;
            }

            var findLoadedAssembly = FindLoadedAssembly(assemblyName);
            if (findLoadedAssembly != null)
            {
                return findLoadedAssembly;
            }

            var assemblyResolvedOnDisk = ResolveAssemblyOnDisk(args, assemblyName);
            return assemblyResolvedOnDisk;
        }

        /// <summary>
        /// Looks up the culture-qualified key first, such as "de.foo", then the plain name "foo",
        /// and finally, for names ending in ".resources", the name with that suffix removed, so
        /// "foo.resources" falls back to "foo".
        /// </summary>
        private Assembly ResolveEmbeddedAssembly(AssemblyName assemblyName)
        {
            // Lookups use the lowercased name, so only cache keys that are already lowercase can
            // match.
            var nameOfDll = assemblyName.Name.ToLowerInvariant();
            var nameUnderCulture = string.Empty;
            if (assemblyName.CultureInfo != null && !string.IsNullOrEmpty(assemblyName.CultureInfo.Name))
            {
                nameUnderCulture = $"{assemblyName.CultureInfo.Name}.{nameOfDll}"; 
            }
            
            string resName;
            if (!_embeddedAssemblyCache.TryGetValue(nameUnderCulture, out resName)
                && !_embeddedAssemblyCache.TryGetValue(nameOfDll, out resName)
                && nameOfDll.EndsWith(ResourcesSuffix))
            {
                nameOfDll = nameOfDll.Remove(nameOfDll.Length - ResourcesSuffix.Length);
                
                _embeddedAssemblyCache.TryGetValue(nameOfDll, out resName);
            }
            
            if (string.IsNullOrWhiteSpace(resName))
            {
                return null;
            }
            
            // Returns an already-loaded copy instead of loading the bytes a second time.
            var resolvedAssembly = FindLoadedAssembly(assemblyName);
            if (resolvedAssembly != null)
            {
                return resolvedAssembly;
            }
            
            byte[] assemblyData = LoadResource(resName);
            if (assemblyData == null)
            {
                return null;
            }
            
            if (resName.IndexOf(DllExt, StringComparison.OrdinalIgnoreCase) >= 0 ||
                resName.IndexOf(ExeExt, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Symbols are looked for under the same resource name with the extension swapped,
                // so "costura.foo.dll.compressed" pairs with "costura.foo.pdb.compressed"; without
                // them the assembly loads without symbols.
                byte[] pdbData = LoadResource(resName.Replace(DllExt, PdbExt).Replace(ExeExt, PdbExt));
                
                if (pdbData != null)
                {
                    return Assembly.Load(assemblyData, pdbData);
                }
            }
            
            return Assembly.Load(assemblyData);
        }

        /// <summary>
        /// Returns null when the resource does not exist; otherwise the raw bytes, inflated first
        /// when the name ends with the compressed suffix.
        /// </summary>
        private static byte[] LoadResource(string resourceName)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return null;
                }
                
                if (!resourceName.EndsWith(CompressedAssemblyExt))
                {
                    return StreamToByteArray(stream);
                }
                
                using (var deflateStream = new DeflateStream(stream, CompressionMode.Decompress))
                {
                    return StreamToByteArray(deflateStream);
                }
            }
        }

        private static byte[] StreamToByteArray(Stream stream)
        {
            using (var memStream = new MemoryStream())
            {
                stream.CopyTo(memStream);

                return memStream.ToArray();
            }
        }

        /// <summary>
        /// Probes only "&lt;simple name&gt;.dll", never ".exe", in the directory order built by
        /// Init.
        /// </summary>
        private Assembly ResolveAssemblyOnDisk(ResolveEventArgs args, AssemblyName assemblyName)
        {
            var name = assemblyName.Name + DllExt;
            var libFullPathName = string.Empty;

            foreach (var dir in _directoriesForDllSearch)
            {
                var pathOnDisk = Path.Combine(dir, name);

                if (File.Exists(pathOnDisk))
                {
                    libFullPathName = pathOnDisk;
                    break;
                }
            }

            if (string.IsNullOrEmpty(libFullPathName))
            {
                // A missing file that is not on the ignore list throws out of the AssemblyResolve
                // handler, which fails the load that triggered it.
                if(IgnoreList.Contains(name))
                    return null;

                throw new FileNotFoundException($"DLL Resolver. Unable to find '{args.Name}'.");
            }
            
            return _assemblyLoader.Invoke(libFullPathName);
        }

        /// <summary>
        /// Matches on the simple name with an ordinal, case-sensitive comparison.
        /// </summary>
        private static Assembly FindLoadedAssembly(AssemblyName name)
        {
            List<Assembly> loadedAssemblies = AppDomain
                                              .CurrentDomain
                                              .GetAssemblies()
                                              .Where(a => a.GetName().Name.Equals(name.Name))
                                              .ToList();
            
            // With several loaded assemblies of that simple name, only one whose GetName() Equals
            // the requested AssemblyName is returned; otherwise the result is null.
            if (loadedAssemblies.Count > 1)
              return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Equals(name));

            if (loadedAssemblies.Count > 0)
              return loadedAssemblies[0];
            
            return null;
        }
    }
    
    [Obfuscation(Exclude = true)]
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    internal sealed class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            var progArg0 = new Program();
            progArg0.PerformMain(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PerformMain(string[] args)
        {
            try
            {
                PerformSystemHacks();
                
                var host = RetriveCoreHost();
                
                if (host == null)
                {
                    ClipboardHelper.SetText("Core host not found!", true);

                    return;
                }

                try
                {
                    host.Load(args);
                    host.Run();
                }
                catch (CloseApplicationException e)
                {
                    ClipboardHelper.SetText($"CloseApplicationException -> {e}", true);

                    Environment.Exit(0);
                }
                catch (Exception exception)
                {
                    ClipboardHelper.SetText($"host.ex -> {exception}", true);

                    Environment.Exit(1);
                }
            }
            catch (Exception exception)
            {
                // Reached by exceptions thrown outside host.Load and host.Run, for example while
                // locating the host; the error is both copied to the clipboard and shown in a
                // modal box.
                ClipboardHelper.SetText($"PerformMain -> {exception}", true);

                System.Windows.Forms.MessageBox
                     .Show(
                         string.Format(Resources.Str_Program_FatalError, exception),
                         System.Windows.Forms.Application.ProductName,
                         System.Windows.Forms.MessageBoxButtons.OK,
                         System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICoreHost RetriveCoreHost()
        {
            var resolver = new NativeLibrariesResolver();
            
            resolver.Init();
            
            var programPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
            if (programPath == null)
            {
                return null;
            }

            var coreHostPath = Path.Combine(programPath, "ValbeZa.BronceCore.dll");
            
            // Only the first returned host is used; any others are ignored.
            List<ICoreHost> objectsByInterface = GlobalHelper.GetObjectsByInterface<ICoreHost>((ICore)null, coreHostPath);
            
            if (objectsByInterface.Count <= 0)
            {
                return null;
            }
            
            var host = objectsByInterface[0];

            // A null loader from the host keeps the default Assembly.LoadFrom behaviour.
            var assemblyLoader = host.GetAssemblyLoader();
            
            if (assemblyLoader != null)
            {
                resolver.SetAssemblyLoader(assemblyLoader);
            }

            return host;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PerformSystemHacks()
        {
            SystemEvents.PowerModeChanged += (sender, eventArgs) =>
            {
            };
        }
    }
}
