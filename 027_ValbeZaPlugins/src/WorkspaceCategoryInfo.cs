/*
 * Tracks workspace folders as categories, in a static cache keyed by full path, and offers helpers
 * that recognise backup file names. GetWorkspaceCategoryInfo looks a folder up and can add it on
 * first request. IsBackup and StripBackupName both test the same ".backup" marker. The cache takes
 * no lock of its own; BackupLock is the shared object for code that changes paths or categories.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	public class WorkspaceCategoryInfo
	{
		public const string CategoriesSeparator = "^^^";

		/// <summary>
		/// Marks the file name of a workspace backup.
		/// </summary>
		private const string BackupMarker = ".backup";

		/// <summary>
		/// Keys are compared with the default case-sensitive string comparer, so two spellings of
		/// one path, differing only in case, give two categories.
		/// </summary>
		private static readonly Dictionary<string, WorkspaceCategoryInfo> Categories = new Dictionary<string, WorkspaceCategoryInfo>();

		/// <summary>
		/// Guards workspace paths and the categories while they change.
		/// </summary>
		public static readonly object BackupLock = new object();

		/// <summary>
		/// The category of a workspace folder; it is created when asked for and missing.
		/// </summary>
		public static WorkspaceCategoryInfo GetWorkspaceCategoryInfo(string fullPath, bool create)
		{
			WorkspaceCategoryInfo category;
			// A missing path with create false yields null; an existing entry is returned whatever
			// create is.
			if (!Categories.TryGetValue(fullPath, out category) && create)
				Categories[fullPath] = category = new WorkspaceCategoryInfo(fullPath);
			return category;
		}

		public static bool IsBackup(string path)
		{
			// The extension is dropped first: "ws.backup.xml" gives "ws.backup" and so counts as a
			// backup, while "ws.backup" gives "ws" and does not.
			return System.IO.Path.GetFileNameWithoutExtension(path).EndsWith(BackupMarker);
		}

		public static string StripBackupName(string fileName)
		{
			// Works on the string as given: "ws.backup" becomes "ws", but "ws.backup.xml" comes
			// back unchanged, so pass a name without its extension.
			return fileName.EndsWith(BackupMarker) ? fileName.Substring(0, fileName.Length - BackupMarker.Length) : fileName;
		}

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WorkspaceCategoryInfo(string fullPath)
		{
		}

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
