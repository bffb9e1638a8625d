/*
 * Loads plug-in assemblies and picks the route by file extension. Files with the protected
 * extension are opened as a stream and go to the protected loader; all other files go through
 * Assembly.LoadFrom. Normal streams are read into memory and loaded from bytes. If an assembly
 * with the same full name is already in the domain, that one is reused; otherwise the new one is
 * checked and made resolvable by name. The check applies only to assemblies located under the
 * ImportedPackages folder of the core's user directory. Their package, the first folder below
 * that, must be held by the licence validator.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Runtime.CompilerServices;
namespace ValbeZa.Core
{
	internal sealed class AssembliesProcessor : IAssembliesProcessor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssembliesProcessor(ICore core)
		{
			this._core = core;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAssemblyFileExt(AssemblyType type)
		{
			return type == AssemblyType.Protected ? ProtectedAssemblyExt : ".dll";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyType GetAssemblyType(string dllPath)
		{
			// Only the last extension is compared, ignoring case: "Chart.AGDLL" is Protected,
			// while "Chart.agdll.bak" is Normal.
			return string.Equals(Path.GetExtension(dllPath), ProtectedAssemblyExt, StringComparison.OrdinalIgnoreCase) ? AssemblyType.Protected : AssemblyType.Normal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly LoadAssembly(string dllPath)
		{
			// The file stream is disposed as soon as the load returns or throws.
			if (GetAssemblyType(dllPath) == AssemblyType.Protected)
				using (var stream = File.OpenRead(dllPath))
					return LoadAssembly(stream, AssemblyType.Protected);

			return LoadFromFile(dllPath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly LoadAssembly(Stream stream, AssemblyType type)
		{
			return type == AssemblyType.Protected ? LoadProtectedAssembly(stream) : LoadPlainAssembly(stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProtectAssembly(string dllPath, string outFilePath)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProtectAssembly(Stream rawDll, Stream outStream)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsAssemblyFromPackage(Assembly assembly)
		{
			// Dynamic assemblies have no file location, so they are ruled out before the path is
			// looked at.
			return !assembly.IsDynamic && IsPackagePath(assembly.Location);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPackageName4Assembly(Assembly assembly)
		{
			// Example: the location "<user dir>\ImportedPackages\Charts\bin\a.dll" leaves
			// "\Charts\bin\a.dll" after the prefix, and trimming and splitting give "Charts".
			if (!IsAssemblyFromPackage(assembly))
				return null;

			// The package's folder is the first one below the packages folder.
			return assembly.Location.Substring(PackagesDirectory.Length).TrimStart(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar)[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsPackagePath(string path)
		{
			// Appending the separator keeps a sibling folder such as "ImportedPackagesOld" from
			// matching, and the packages folder itself from counting as a package.
			return !string.IsNullOrEmpty(path) && Path.GetFullPath(path).StartsWith(PackagesDirectory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveDecryptedAssembly(string sourceAssemblyPath, string targetAssemblyPath, string accessCode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureDirectory(string path)
		{
			var directory = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directory))
				Directory.CreateDirectory(directory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EncryptStream(Stream input, Stream output)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] ReadAllBytes(Stream stream)
		{
			// Copies from the stream's current position to its end; the caller keeps ownership of
			// the stream.
			using (var memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				return memory.ToArray();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] TransformBytes(byte[] data, long seed, bool encrypt)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] CreateKey(int length)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SymmetricAlgorithm CreateAlgorithm()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadProtectedAssembly(Stream stream)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadPlainAssembly(Stream stream)
		{
			return LoadFromBytes(ReadAllBytes(stream));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadFromBytes(byte[] rawAssembly)
		{
			var assembly = Assembly.Load(rawAssembly);
			// The domain already lists the assembly just loaded. A different instance with the
			// same name means an earlier load wins, and is returned without a new check or
			// registration.
			var loaded = FindLoadedAssembly(assembly);
			if (loaded != null && loaded != assembly)
				return loaded;

			ValidateAssembly(assembly);
			// Each byte load adds another resolve handler, and the handler stays for the life of
			// the domain.
			RegisterAssembly(assembly);
			return assembly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadFromFile(string path)
		{
			// A file load is not registered for resolving, because the runtime can find it by its
			// location.
			var assembly = Assembly.LoadFrom(path);
			ValidateAssembly(assembly);
			return assembly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Assembly FindLoadedAssembly(Assembly assembly)
		{
			var matcher = new AssemblyMatcher { Target = assembly };
			return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(matcher.IsSameAssembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterAssembly(Assembly assembly)
		{
			// An assembly loaded from bytes has no location, so the plug-ins that reference it are
			// handed this copy.
			AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => args.Name == assembly.FullName ? assembly : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateAssembly(Assembly assembly)
		{
			// A package's assembly runs only under a licence that holds the package.
			if (IsAssemblyFromPackage(assembly))
			{
				var package = GetPackageName4Assembly(assembly);
				var validator = _core.LicenseValidator;
				// With no validator at all, a package assembly is refused just as an unlicensed
				// one is.
				if (validator == null || !validator.IsPackageWithLicense(package))
					throw new LicenseException(validator?.ActivationKey, "The package " + package + " is not licensed.");
			}
		}

		private readonly ICore _core;

		/// <summary>
		/// The extension of protected plug-in files.
		/// </summary>
		private const string ProtectedAssemblyExt = ".agdll";

		/// <summary>
		/// Packages are imported into this folder of the user directory, one folder each.
		/// </summary>
		private string PackagesDirectory
		{
			// Recomputed on every access from the core's current user directory, as a full path
			// without a trailing separator.
			get { return Path.GetFullPath(Path.Combine(_core.GetUserDirectory(), "ImportedPackages")); }
		}

		private sealed class AssemblyMatcher
		{
			public Assembly Target;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsSameAssembly(Assembly a)
			{
				// Compares full names exactly, so version, culture and public key token must all
				// match.
				return a.FullName == Target.FullName;
			}
		}
	}
}
