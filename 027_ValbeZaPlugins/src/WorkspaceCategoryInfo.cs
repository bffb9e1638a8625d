using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	/// <summary>
	/// A category of saved workspaces. Its full path can only be set through the constructor,
	/// because the backing field is readonly.
	/// </summary>
	public class WorkspaceCategoryInfo
	{
		/// <summary>
		/// This is a public constant, so other assemblies compile its value into their own code. If
		/// it changes, every dependent assembly must be rebuilt.
		/// </summary>
		public const string CategoriesSeparator = "^^^";

		private string _Name;

		private string _DisplayName;

		private readonly string _FullPath;

		private readonly HashSet<WorkspaceInfo> _Workspaces;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string FullPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public HashSet<WorkspaceInfo> Workspaces
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public string EscapedPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The full path is fixed here and cannot be changed afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WorkspaceCategoryInfo(string fullPath)
		{
		}

		/// <summary>
		/// Equals and GetHashCode are overridden together so that equal categories behave the same
		/// in hash-based collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return null;
		}
	}
}
