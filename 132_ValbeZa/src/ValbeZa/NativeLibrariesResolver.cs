/*
 * Supplies assemblies the runtime fails to find, through one handler attached to the
 * AssemblyResolve, ResourceResolve and TypeResolve events of the current domain once Init is
 * called. Each request is parsed as an assembly name and answered, in order, by an already loaded
 * assembly, a library stored as a resource of this assembly, or a .dll in a search folder, and
 * gets null when all three fail. IgnoreList is shared by the last two steps: listed names are
 * skipped as resources, and assemblies listed there have their own folder searched first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;


namespace ValbeZa
{
    internal sealed partial class NativeLibrariesResolver
    {
        private const string X86DirName = "x86";
        private const string X64DirName = "x64";

        private const string DllExt = ".dll";
        private const string ExeExt = ".exe";
        private const string PdbExt = ".pdb";
        private const string ResourcesSuffix = ".resources";
        private const string CompressedAssemblyExt = ".compressed";
        private const string EmbeddedAssemblyPrefix = "costura.";

        private readonly List<string> _directoriesForDllSearch = new List<string>();
        /// <summary>
        /// Holds file names with the .dll extension, compared ignoring case, e.g.
        /// "Microsoft.CodeAnalysis.Features.dll", and is filled by an object initializer before
        /// Init.
        /// </summary>
        internal readonly List<string> IgnoreList = new List<string>();
        /// <summary>
        /// When set, embedded libraries are loaded by passing their simple name to this function
        /// instead of loading the resource bytes.
        /// </summary>
        private Func<string, Assembly> _assemblyLoader;
        /// <summary>
        /// Maps a simple assembly name, compared with case, to its resource key, so each key is
        /// built once per name.
        /// </summary>
        private readonly Dictionary<string, string> _embeddedAssemblyCache = new Dictionary<string, string>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativeLibrariesResolver()
        {
            // The program's folder, then its subfolder for the process bitness.
            var executDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            this._directoriesForDllSearch.Add(executDir);
            // An IntPtr.Size of 4 means a 32-bit process and picks x86, while 8 picks x64.
            this._directoriesForDllSearch.Add(Path.Combine(executDir, IntPtr.Size == 4 ? X86DirName : X64DirName));
        }

        /// <summary>
        /// Embedded libraries are stored under lowercase names with the packing prefix, e.g.
        /// "costura.newtonsoft.json.dll".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string CreateAssemblyKey(AssemblyName assemblyName)
        {
            return EmbeddedAssemblyPrefix + assemblyName.Name.ToLowerInvariant() + DllExt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            // The same handler serves all three events, so a resource or type request is also
            // treated as an assembly name.
            var handler = new ResolveEventHandler(CurrentDomainOnAssemblyResolve);

            AppDomain.CurrentDomain.AssemblyResolve += handler;
            AppDomain.CurrentDomain.ResourceResolve += handler;
            AppDomain.CurrentDomain.TypeResolve += handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAssemblyLoader(Func<string, Assembly> assemblyLoader)
        {
            this._assemblyLoader = assemblyLoader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ReadStreamBytes(Stream stream)
        {
            // Reads the whole stream in one call sized by its Length, so the stream must be
            // seekable.
            var instance = new byte[stream.Length];
            stream.Read(instance, 0, (int)stream.Length);
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Assembly LoadAssemblyByDefaultLogic(string dllPath)
        {
            // A .pdb beside the library is loaded with it so the loaded code has debug symbols,
            // and in both cases the bytes are loaded rather than the file path.
            string pdbPath = Path.ChangeExtension(dllPath, PdbExt);
            if (File.Exists(pdbPath))
            {
                return Assembly.Load(File.ReadAllBytes(dllPath), File.ReadAllBytes(pdbPath));
            }


            return Assembly.Load(File.ReadAllBytes(dllPath));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return ResolveAssembly(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Assembly ResolveAssembly(ResolveEventArgs args)
        {
            var assemblyName = new AssemblyName(args.Name);
            // Returning an assembly already in the domain avoids loading a second copy of the same
            // name and version.
            Assembly loaded = FindLoadedAssembly(assemblyName);
            if (loaded != null)
            {
                return loaded;
            }

            var result = ResolveEmbeddedAssembly(assemblyName);

            if (result == null)
            {
                result = ResolveAssemblyOnDisk(args, assemblyName);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Assembly ResolveEmbeddedAssembly(AssemblyName assemblyName)
        {
            // Names on this list are never taken from resources, and the request falls through to
            // the disk search.
            if (this.IgnoreList.Contains(assemblyName.Name + DllExt, StringComparer.OrdinalIgnoreCase))
            {
                return null;
            }

            string embeddedResourceKey;
            if (!this._embeddedAssemblyCache.TryGetValue(assemblyName.Name, out embeddedResourceKey))
            {
                embeddedResourceKey = CreateAssemblyKey(assemblyName);
                this._embeddedAssemblyCache.Add(assemblyName.Name, embeddedResourceKey);
            }

            var resource = LoadResource(embeddedResourceKey);

            if (resource == null)
            {
                return null;
            }

            // The resource bytes are fetched even when a loader is set, and in that case they only
            // show that the resource exists.
            return this._assemblyLoader == null ? Assembly.Load(resource) : this._assemblyLoader(assemblyName.Name);
        }

        /// <summary>
        /// Get the assembly resource
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] LoadResource(string resourceName)
        {
            // Resources come from the assembly that contains this resolver. A missing resource
            // yields null here; it is not asked for, since asking raises ResourceResolve, which
            // comes back to this resolver.
            Assembly current = Assembly.GetExecutingAssembly();
            if (!current.GetManifestResourceNames().Contains(resourceName))
            {
                return null;
            }
            var stream = current.GetManifestResourceStream(resourceName);
            byte[] data = null;

            using (stream)
            {
                if (stream != null)
                    data = ReadStreamBytes(stream);
            }

            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Assembly ResolveAssemblyOnDisk(ResolveEventArgs args, AssemblyName assemblyName)
        {
            string folderPath;
            string filePath;
            // When the requester is itself an ignored library, its own folder is tried first, e.g.
            // Microsoft.CodeAnalysis.Features.dll asking for X finds X.dll next to it. A load
            // error in this branch propagates out of the handler.
            if (args.RequestingAssembly != null && this.IgnoreList.Contains(Path.GetFileName(args.RequestingAssembly.Location), StringComparer.OrdinalIgnoreCase))
            {
                folderPath = Path.GetDirectoryName(args.RequestingAssembly.Location);
                filePath = $"{folderPath}\\{assemblyName.Name}{DllExt}";
                if (File.Exists(filePath))
                {
                    Trace.WriteLine($"ResolveAssemblyOnDisk: {filePath}");
                    return LoadAssemblyByDefaultLogic(filePath);
                }
            }

            // Folders are tried in the order they were added, the program folder before the
            // bitness subfolder, and a missing folder is skipped.
            for (int i = 0; i < this._directoriesForDllSearch.Count; i++)
            {
                folderPath = this._directoriesForDllSearch[i];
                filePath = $"{folderPath}";
                if (Directory.Exists(filePath))
                {
                    filePath = $"{folderPath}\\{assemblyName.Name}{DllExt}";
                    if (File.Exists(filePath))
                    {
                        // A file that fails to load is passed over and the next folder is tried.
                        try
                        {
                            Trace.WriteLine($"ResolveAssemblyOnDisk: {filePath}");
                            return LoadAssemblyByDefaultLogic(filePath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Assembly FindLoadedAssembly(AssemblyName name)
        {
            Assembly[] domainAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            return Array.Find(domainAssemblies, a =>
            {
                AssemblyName domainAssemblyName = a.GetName();
                return name.Name.Equals(domainAssemblyName.Name, StringComparison.OrdinalIgnoreCase)
                    && (name.Version == null || name.Version.Equals(domainAssemblyName.Version));
            });
        }
    }
}
