/*
 * Resolves assemblies the runtime cannot find by itself, once Init has hooked the current
 * AppDomain's AssemblyResolve event. Init builds two pieces of shared state: a map from short
 * names to embedded resource names, and an ordered list of directories to probe. Each resolve
 * request is handled in a fixed order. Embedded resources come first, then satellite ".resources"
 * requests, then assemblies already loaded, and last a file search on disk. Files found on disk
 * are loaded through a replaceable loader delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace ValbeZa
{
    [Obfuscation(Exclude = true)]
    internal sealed class NativeLibrariesResolver
    {
        private const string X86DirName = "x86";
        private const string X64DirName = "x64";
        private const string DllExt = ".dll";
        private const string ExeExt = ".exe";
        private const string PdbExt = ".pdb";
        private const string ResourcesSuffix = ".resources";
        private const string CompressedAssemblyExt = ".compressed";
        private const string EmbeddedAssemblyPrefix = "costura.";

        /// <summary>
        /// Probe order matters: the first directory containing the file wins.
        /// </summary>
        private readonly List<string> _directoriesForDllSearch = new List<string>();
        /// <summary>
        /// Maps a short name (prefix and extensions removed) to the full manifest resource name.
        /// </summary>
        private readonly Dictionary<string, string> _embeddedAssemblyCache = new Dictionary<string, string>();
        /// <summary>
        /// Names here are DLL file names including the extension. When one of them is missing on
        /// disk, the resolver returns null instead of throwing. The match is case-sensitive.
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
        /// <summary>
        /// Used only for assemblies found on disk; embedded ones are always loaded from bytes.
        /// </summary>
        private Func<string, Assembly> _assemblyLoader;


        /// <summary>
        /// Must run once before any resolve. A second call would re-add the same cache keys, and
        /// Dictionary.Add throws on duplicates when embedded resources exist. It also resets any
        /// loader set earlier, so call SetAssemblyLoader afterwards.
        /// </summary>
        public void Init()
        {
            _assemblyLoader = LoadAssemblyByDefaultLogic;

            var executingAssembly = Assembly.GetExecutingAssembly();
            var executDir = Path.GetDirectoryName(executingAssembly.Location);
            if (string.IsNullOrEmpty(executDir))
            {
                throw new ApplicationException("Cannot determine executable directory");
            }

            var manifest = executingAssembly.GetManifestResourceNames();
            // The cache is filled only if at least one resource carries the embedded prefix. When
            // it is filled, every manifest resource is added, not just prefixed ones.
            if (manifest.Any(r => r.IndexOf(EmbeddedAssemblyPrefix, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                foreach (var resourceName in manifest)
                {
                    // For example, "costura.mylib.dll.compressed" becomes the key "mylib".
                    var name = resourceName.Replace(EmbeddedAssemblyPrefix, string.Empty)
                                           .Replace(DllExt, string.Empty)
                                           .Replace(ExeExt, string.Empty)
                                           .Replace(CompressedAssemblyExt, string.Empty);
                    _embeddedAssemblyCache.Add(name, resourceName);
                }
            }

            _directoriesForDllSearch.Add(executDir);
            // A 4-byte pointer means a 32-bit process, so the x86 subdirectory is probed;
            // otherwise the x64 one.
            _directoriesForDllSearch.Add(Path.Combine(executDir, IntPtr.Size == 4 ? X86DirName : X64DirName));

            // The parent of the executable directory and its matching architecture subdirectory
            // are probed after the executable's own.
            var installDir = Path.GetDirectoryName(executDir);
            if (!string.IsNullOrEmpty(installDir))
            {
                _directoriesForDllSearch.Add(installDir);
                _directoriesForDllSearch.Add(Path.Combine(installDir, IntPtr.Size == 4 ? X86DirName : X64DirName));
            }

            // The handler is attached last, so no resolve can run before the cache and directory
            // list exist.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
        }

        /// <summary>
        /// Rejects null, so ResolveAssemblyOnDisk always has a loader to call.
        /// </summary>
        public void SetAssemblyLoader(Func<string, Assembly> assemblyLoader)
        {
            _assemblyLoader = assemblyLoader ?? throw new ArgumentNullException(nameof(assemblyLoader));
        }

        private static Assembly LoadAssemblyByDefaultLogic(string dllPath)
        {
            return Assembly.LoadFrom(dllPath);
        }

        private Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return ResolveAssembly(args);
        }

        private Assembly ResolveAssembly(ResolveEventArgs args)
        {
            var requestedAssemblyNameString = args?.Name;
            // Returning null for these names lets the runtime fail the request quietly, without
            // probing or throwing.
            if (string.IsNullOrWhiteSpace(requestedAssemblyNameString) ||
                requestedAssemblyNameString.IndexOf("PresentationUI.Aero2", StringComparison.Ordinal) >= 0 ||
                requestedAssemblyNameString.IndexOf("mscorlib.XmlSerializers", StringComparison.Ordinal) >= 0 ||
                requestedAssemblyNameString.IndexOf("Nevron.Presentation.XmlSerializers", StringComparison.Ordinal) >= 0)
            {
                return null;
            }

            var requestedAssemblyName = new AssemblyName(requestedAssemblyNameString);

            var embededDll = ResolveEmbeddedAssembly(requestedAssemblyName);
            if (embededDll != null)
            {
                return embededDll;
            }

            // Reached only when no embedded match exists. A satellite resources request is
            // answered with the requesting assembly, which the event may supply as null.
            if (requestedAssemblyName.Name.EndsWith(ResourcesSuffix, StringComparison.Ordinal))
            {
                return args.RequestingAssembly;
            }

            var loadedAssembly = FindLoadedAssembly(requestedAssemblyName);
            if (loadedAssembly != null)
            {
                return loadedAssembly;
            }
            // Last step: this can throw FileNotFoundException, which then escapes the
            // AssemblyResolve handler.
            return ResolveAssemblyOnDisk(args, requestedAssemblyName);
        }

        private Assembly ResolveEmbeddedAssembly(AssemblyName assemblyName)
        {
            // The key is lowercased, so it can only match cache keys that were stored in
            // lowercase.
            var name = assemblyName.Name.ToLowerInvariant();
            var cultureQualifiedName = string.Empty;
            // For a culture such as "de", a request for "MyLib.resources" tries
            // "de.mylib.resources", then "mylib.resources", then "mylib".
            if (assemblyName.CultureInfo != null && !string.IsNullOrEmpty(assemblyName.CultureInfo.Name))
            {
                cultureQualifiedName = assemblyName.CultureInfo.Name + "." + name;
            }

            string embeddedResourceName;
            if (!_embeddedAssemblyCache.TryGetValue(cultureQualifiedName, out embeddedResourceName) &&
                !_embeddedAssemblyCache.TryGetValue(name, out embeddedResourceName) &&
                name.EndsWith(ResourcesSuffix))
            {
                name = name.Remove(name.Length - ResourcesSuffix.Length);
                _embeddedAssemblyCache.TryGetValue(name, out embeddedResourceName);
            }

            if (string.IsNullOrWhiteSpace(embeddedResourceName))
            {
                return null;
            }

            // Checked before reading the resource, so the same assembly is not loaded from bytes a
            // second time.
            var loadedAssembly = FindLoadedAssembly(assemblyName);
            if (loadedAssembly != null)
            {
                return loadedAssembly;
            }

            var resourceBytes = LoadResource(embeddedResourceName);
            if (resourceBytes == null)
            {
                return null;
            }

            if (embeddedResourceName.IndexOf(DllExt, StringComparison.OrdinalIgnoreCase) >= 0 ||
                embeddedResourceName.IndexOf(ExeExt, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // We know that this is an assembly, so try load debug symbols

                var pdbName = embeddedResourceName.Replace(DllExt, PdbExt)
                                                  .Replace(ExeExt, PdbExt);
                var pdbBytes = LoadResource(pdbName);
                if (pdbBytes != null)
                {
                    return Assembly.Load(resourceBytes, pdbBytes);
                }
            }
            return Assembly.Load(resourceBytes);
        }

        /// <summary>
        /// Returns null when the resource does not exist. Otherwise it returns the full contents,
        /// inflated with Deflate when the name ends with ".compressed".
        /// </summary>
        private static byte[] LoadResource(string resourceName)
        {
            byte[] StreamToByteArray(Stream stream)
            {
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return null;
                }

                // The compression check uses the resource name alone; the bytes themselves are
                // never inspected.
                if (!resourceName.EndsWith(CompressedAssemblyExt))
                {
                    return StreamToByteArray(stream);
                }

                using (var zipped = new DeflateStream(stream, CompressionMode.Decompress))
                {
                    return StreamToByteArray(zipped);
                }
            }
        }

        /// <summary>
        /// Only "&lt;name&gt;.dll" is searched for, never ".exe". Directories are tried in the
        /// order Init added them, and the first existing file wins.
        /// </summary>
        private Assembly ResolveAssemblyOnDisk(ResolveEventArgs args, AssemblyName assemblyName)
        {
            var name = assemblyName.Name + DllExt;
            var found = string.Empty;

            foreach (var searchDir in _directoriesForDllSearch)
            {
                var fileToSearch = Path.Combine(searchDir, name);
                if (File.Exists(fileToSearch))
                {
                    found = fileToSearch;
                    break;
                }
            }

            if (string.IsNullOrEmpty(found))
            {
                // The ignore list is consulted only after every directory has failed, so a present
                // ignored DLL is still loaded.
                if (IgnoreList.Contains(name))
                {
                    return null;
                }

                throw new FileNotFoundException("DLL Resolver. Unable to find '" + args.Name + "'.");
            }

            // The path is handed to the current loader, which by default is Assembly.LoadFrom.
            return _assemblyLoader(found);
        }

        private static Assembly FindLoadedAssembly(AssemblyName name)
        {
            // The simple-name match is ordinal and case-sensitive. When exactly one loaded
            // assembly matches, it is returned whatever its version, culture or key.
            var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies()
                                            .Where(a => a.GetName().Name.Equals(name.Name))
                                            .ToList();

            if (loadedAssemblies.Count > 1)
            {
                return AppDomain.CurrentDomain.GetAssemblies()
                                .FirstOrDefault(a => a.GetName().Equals(name));
            }

            return loadedAssemblies.Count > 0 ? loadedAssemblies[0] : null;
        }
    }
}
