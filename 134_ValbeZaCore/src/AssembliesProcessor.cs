using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Runtime.CompilerServices;
namespace ValbeZa.Core
{
	/// <summary>
	/// Loads, protects and decrypts plug-in assemblies, distinguishing protected from plain files
	/// and those that came from packages.
	/// </summary>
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
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyType GetAssemblyType(string dllPath)
		{
			return default(AssemblyType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly LoadAssembly(string dllPath)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly LoadAssembly(Stream stream, AssemblyType type)
		{
			return null;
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
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPackageName4Assembly(Assembly assembly)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsPackagePath(string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveDecryptedAssembly(string sourceAssemblyPath, string targetAssemblyPath, string accessCode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureDirectory(string path)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EncryptStream(Stream input, Stream output)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] ReadAllBytes(Stream stream)
		{
			return null;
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
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadFromBytes(byte[] rawAssembly)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly LoadFromFile(string path)
		{
			return null;
		}

		/// <summary>
		/// Static, so it looks at assemblies already loaded into the process rather than at this
		/// instance's state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Assembly FindLoadedAssembly(Assembly assembly)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterAssembly(Assembly assembly)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateAssembly(Assembly assembly)
		{
		}

		private readonly ICore _core;

		/// <summary>
		/// Holds the target assembly for comparisons against other assemblies.
		/// </summary>
		private sealed class AssemblyMatcher
		{
			public Assembly Target;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsSameAssembly(Assembly a)
			{
				return true;
			}
		}
	}
}
